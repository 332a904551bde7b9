/*
 * Runs each input analysis job on waveforms built here from known sines and checks the results the
 * application computes against values worked out from those sines. Each test calls Host.Start with
 * generated channel data, then Single selects the measurement, applies an optional configure
 * action, presses Single and waits for a new Ready event from the sequencer. The results are then
 * read from the data and result controllers and from remote variables. The static sequences
 * counter and counting flag are shared by every test, and the collection attribute makes xUnit run
 * these tests one at a time. Tests that change the standard, limit or impedance tables, scale or
 * instrument settings put them back in finally blocks, because later tests read the same shared
 * objects.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using beltara.api.gpib;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.currentharmonics;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.View;
using Zalrotor.Scope.Applications.PWR.SpectralPlot;
using Zalrotor.Scope.Applications.Util;
using Xunit;
using static PWR.Tests.Host;

namespace PWR.Tests
{
    /// <summary>The input analysis jobs (power quality, current harmonics, total power quality, line and switching
    /// ripple, spectral analysis) as a user runs them: the start's setup on waveform files, the measurement selected,
    /// configured, Single pressed, the results read from the model the result panels show and from the remote
    /// variables.</summary>
    [Collection("Scope")]
    public class InputAnalysisTests
    {
        /// <summary>
        /// All the line-power waveforms use this frequency. One cycle is 20 ms, so 2000 samples at
        /// 1e-4 s hold 10 whole cycles.
        /// </summary>
        const double LineHz = 50;

        /// <summary>
        /// Counts property events that arrive while the sequencer's active state is Ready. One run
        /// may add more than one event, so callers only compare it against the value read before a
        /// click and never expect an exact step.
        /// </summary>
        static int sequences;
        /// <summary>
        /// Makes sure the handler is attached only once in the process, on the sequencer instance
        /// in place at the first call.
        /// </summary>
        static bool counting;

        /// <summary>Selects the measurement as the Select tab's button does, configures it as its pane does,
        /// presses Single once it is enabled, waits until the sequencer is back at Ready and returns the dialogs
        /// shown meanwhile.</summary>
        static string Single(string measurement, Action configure)
        {
            // The first call subscribes to the sequencer's property events. Interlocked keeps each
            // increment atomic while the test thread reads the count.
            if (!counting)
            {
                counting = true;
                Sequencer sequencer = PWR2App.Application.Sequencer.SequencerInstance;
                sequencer.PropertyEventHandler += (o, e) => { if (sequencer.GetActiveStateName() == Sequencer.m_ready) Interlocked.Increment(ref sequences); };
            }
            // Emptied under the same lock that guards the list, so the text returned at the end
            // holds only dialogs shown during this run.
            lock (Host.Dialogs) Host.Dialogs.Clear();
            Host.On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = measurement);
            // Configuration runs after the measurement is selected and before Single is pressed,
            // so the values it sets are in place when the run starts.
            if (configure != null) Host.On(configure);
            Control single = Host.Window.AppSequencerControl.SingleBtnHandle;
            bool enabled = false;
            // Polls until the button reports Enabled, with a limit of 10 passed to Wait. The run
            // is only started once the button can take the click.
            Host.Wait(() => { Host.On(() => enabled = single.Enabled); return enabled; }, 10);
            // Read just before the click, so Ready events from earlier runs cannot end the wait
            // below.
            int before = sequences;
            Host.On(() => Click(single));
            // Ends when at least one Ready event has arrived since the click. For example, if
            // before is 4, the wait stops once the counter reaches 5. The limit passed is 180.
            Host.Wait(() => sequences > before, 180);
            // A further half second before the dialogs are collected, so messages raised just
            // after the return to Ready can be included.
            Thread.Sleep(500);
            // Dialog texts are joined by newlines, and the result is the empty string when none
            // were shown. Tests search it with Contains.
            lock (Host.Dialogs) return string.Join("\n", Host.Dialogs);
        }

        /// <summary>The first control of the named type in the tree.</summary>
        static Control FindOfType(Control c, string typeName)
        {
            // Depth-first search in pre-order that compares only the short type name. It returns
            // the first match and returns null when the tree has none.
            if (c.GetType().Name == typeName) return c;
            foreach (Control child in c.Controls)
            {
                Control found = FindOfType(child, typeName);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void PowerQualityGivesRmsPowerAndFactorsOfTheWaveforms()
        {
            // 10 V at 50 Hz on Ch1; on Ch2 2 A in phase with 0.6 A 3rd and 0.4 A 5th harmonic; 10 cycles at 10 kHz.
            Host.Start(Waveforms(1e-4, 2000,
                t => Sine(10, LineHz, t),
                t => Sine(2, LineHz, t) + Sine(0.6, 3 * LineHz, t) + Sine(0.4, 5 * LineHz, t)));
            Single(Constants_Fields.MEAS_POWER_QUALITY, null);

            PWRQualityAlgo pq = PWR2App.Application.DataController.PowerQualityConfigInterface;
            // For sines at different harmonics the mean square is the sum of the squares over 2.
            // Vrms = 10/√2 ≈ 7.071, and Irms = √(4.52/2) = √2.26 ≈ 1.503.
            double vrms = 10 / Math.Sqrt(2), irms = Math.Sqrt((4 + 0.36 + 0.16) / 2), ipeak = 0;
            // The harmonics' peaks do not line up with the fundamental's, so the current peak is
            // taken from the same 2000 sample times the waveform file holds.
            for (int i = 0; i < 2000; i++)
            {
                double t = i * 1e-4;
                ipeak = Math.Max(ipeak, Sine(2, LineHz, t) + Sine(0.6, 3 * LineHz, t) + Sine(0.4, 5 * LineHz, t));
            }
            Assert.Equal(vrms, pq.PowerQualityVRms.RealValue, 2);
            Assert.Equal(irms, pq.PowerQualityIRms.RealValue, 2);
            // Only the in-phase fundamental carries power against a 50 Hz voltage over whole
            // cycles: 10 × 2 / 2 = 10 W. The 3rd and 5th average to zero.
            Assert.Equal(10.0, pq.PowerQualityTruePower.RealValue, 2);
            // 7.071 × 1.503 ≈ 10.63 VA, so the power factor checked next is about 0.941.
            Assert.Equal(vrms * irms, pq.PowerQualityApparentPower.RealValue, 2);
            Assert.Equal(10.0 / (vrms * irms), pq.PowerQualityPowerFactor.RealValue, 3);
            // A pure sine's peak over its rms is √2.
            Assert.Equal(Math.Sqrt(2), pq.PowerQualityVoltageCrestFactor.RealValue, 2);
            Assert.Equal(ipeak / irms, pq.PowerQualityCurrentCrestFactor.RealValue, 2);
            Assert.Equal(LineHz, pq.PowerQualityCycleFrequency.RealValue, 1);
            // The remote variables hold formatted text with two decimals and the unit appended.
            Assert.Equal("10.00W", Remote("pwrQualityTruePwr"));
            Assert.Equal("50.00Hz", Remote("pwrQualityFreq"));
        }

        [Fact]
        public void PowerQualityOnLessThanACycleGivesTheSampleRateError()
        {
            // 15 ms of a 50 Hz line: the instrument measures no frequency, so no sample rate is fast enough.
            Host.Start(Waveforms(1e-4, 150, t => Sine(10, LineHz, t), t => Sine(2, LineHz, t)));
            string messages = Single(Constants_Fields.MEAS_POWER_QUALITY, null);
            Assert.Contains("E203", messages);
        }

        [Fact]
        public void LineRippleIsThePeakToPeakOfTheSupply()
        {
            // 12 V with 100 mV at 100 Hz and 20 mV at 100 kHz, both cosines: 240 mV peak to peak.
            Host.Start(Waveforms(1e-6, 20000, t => 12 + 0.1 * Math.Cos(2 * Math.PI * 100 * t) + 0.02 * Math.Cos(2 * Math.PI * 1e5 * t)));
            Single(Constants.LINE_RIPPLE, null);

            // The line ripple value is read from the ripple line config interface, and the
            // comparison is to 3 decimals (1 mV).
            Assert.Equal(0.24, PWR2App.Application.DataController.RippleLineConfigInterface.RippleLinePKTPKResultvalue.RealValue, 3);
            Assert.Equal("240.0mV", Remote("lineRipplePKPKRipple"));
        }

        [Fact]
        public void SpectralAnalysisFindsTheSinesOfTheSignal()
        {
            // 1 V at 10 kHz, 0.5 V at 30 kHz, 0.25 V at 70 kHz; 10 ms at 1 MS/s (100 Hz bins).
            Host.Start(Waveforms(1e-6, 10000, t => Sine(1, 10e3, t) + Sine(0.5, 30e3, t) + Sine(0.25, 70e3, t)));
            SpectralAnalysisAlgorithm sa = PWR2App.Application.DataController.SpectralAnalysisConfigInterface;
            string messages = Single(Constants.SPECTRAL_ANALYSIS, () =>
            {
                // The 1 kHz to 100 kHz window holds all three tones.
                sa.SpectralAnalysisStartFrequency = 1000;
                sa.SpectralAnalysisStopFrequency = 100000;
            });

            double[][] peaks = sa.SpectralAnalysisPeakArray;
            // The collected dialog text becomes the failure message, so an error dialog explains a
            // null peak array.
            Assert.True(peaks != null, messages);
            // Each peak entry holds the amplitude at index 0 and the frequency at index 1. The
            // entries come in descending amplitude, which is the order the assertions expect.
            Assert.Equal(new[] { 10e3, 30e3, 70e3 }, new[] { peaks[0][1], peaks[1][1], peaks[2][1] });
            Assert.Equal(1.0, peaks[0][0], 2);
            Assert.Equal(0.5, peaks[1][0], 2);
            Assert.Equal(0.25, peaks[2][0], 2);

            // The Results tab's marker starts on the highest peak; Next moves it to the next one.
            Control panel = FindOfType(Host.Window, "SpectralAnalysisHSPlotPanel");
            // The marker grid and the Next button are private fields of the panel, read by
            // reflection through Field.
            BeltaraGrid marker = (BeltaraGrid)Field(panel, "m_objMarkerValueGrid");
            string before = null, after = null;
            Host.On(() =>
            {
                // Column 1 of the grid holds the marker's frequency in row 0 and its amplitude in
                // row 1. Both readings and the click happen inside one Host.On call.
                before = marker[1, 0].Value + " " + marker[1, 1].Value;
                Click((Control)Field(panel, "m_objNextButton"));
                after = marker[1, 0].Value + " " + marker[1, 1].Value;
            });
            Assert.Equal("10.000k Hz 1.0000 V", before);
            Assert.Equal("30.000k Hz 500.00m V", after);
        }

        [Fact]
        public void SpectralAnalysisInDbuGivesTheRmsLevelAtTheTopOfTheRange()
        {
            // The Results tab's scale drop-down set to dBu after peak, kept for the next run, then to RMS and dBu again:
            // 1 V peak at 10 kHz is 0.707 V rms, 117 dB above 1 uV, the top of the range.
            Host.Start(Waveforms(1e-6, 10000, t => Sine(1, 10e3, t)));
            SpectralAnalysisAlgorithm sa = PWR2App.Application.DataController.SpectralAnalysisConfigInterface;
            // The scale in place before the test, put back in the finally block so later spectral
            // tests see their usual units.
            string scale = sa.SpectralAnalysisAmplitudeScale;
            // Sets both the algorithm's scale and the plot model's vertical scale, as the Results
            // tab's drop-down does.
            Action<string> choose = s => Host.On(() => { sa.SpectralAnalysisAmplitudeScale = s; PSPlotModel.PSModel.VerticalScale = s; });
            Action run = () => Single(Constants.SPECTRAL_ANALYSIS, () =>
            {
                sa.SpectralAnalysisStartFrequency = 1000;
                sa.SpectralAnalysisStopFrequency = 100000;
            });
            // 1 V peak is 0.7071 V rms, which is 707107 µV. 20 × log10(707107) ≈ 116.99 dB.
            double dbu = 20 * Math.Log10(1 / Math.Sqrt(2) / 1e-6);
            run();
            try
            {
                choose(SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBu);
                // No run takes place between the scale change and this check, so the stored peaks
                // themselves must have been converted to dBu.
                Assert.Equal(dbu, sa.SpectralAnalysisPeakArray[0][0], 2);
                run();
                // The second run keeps dBu and gives the same level, showing the scale chosen
                // before the run is used by the run.
                Assert.Equal(dbu, sa.SpectralAnalysisPeakArray[0][0], 2);
                // The top of the amplitude range equals the highest peak's level.
                Assert.Equal(dbu, sa.SpectralAnalysisAmplitudeMax, 2);
                choose(SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_RMS);
                // Going through RMS and back to dBu must give the same number, not a value
                // converted twice.
                choose(SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBu);
                Assert.Equal(dbu, sa.SpectralAnalysisPeakArray[0][0], 2);
            }
            finally
            {
                choose(scale);
            }
        }

        [Fact]
        public void SpectralAnalysisWithRippleSetupPutsTheTriggerInAuto()
        {
            Host.Start(Waveforms(1e-6, 10000, t => Sine(1, 10e3, t)));
            // Forces the trigger into Normal before the run, so the Auto read afterwards can only
            // have been set by the run's ripple setup.
            new GpibDevice(null, 0).send("TRIGGER:MAIN:MODE NORMAL");
            SpectralAnalysisAlgorithm sa = PWR2App.Application.DataController.SpectralAnalysisConfigInterface;
            Single(Constants.SPECTRAL_ANALYSIS, () =>
            {
                sa.SpectralAnalysisStartFrequency = 1000;
                sa.SpectralAnalysisStopFrequency = 100000;
                sa.SpectralAnalysisRippleAutoSetupReq = true;
            });
            // The request flag is cleared again so later spectral runs do not repeat the ripple
            // setup.
            Host.On(() => sa.SpectralAnalysisRippleAutoSetupReq = false);
            // StartsWith allows the reply to carry more text after the mode name.
            Assert.StartsWith("AUTO", Query("TRIGGER:MAIN:MODE?"));
        }

        [Fact]
        public void SpectralAnalysisRefusesAStartFrequencyAboveTheStop()
        {
            Host.Start(Waveforms(1e-6, 10000, t => Sine(1, 10e3, t)));
            SpectralAnalysisAlgorithm sa = PWR2App.Application.DataController.SpectralAnalysisConfigInterface;
            string messages = Single(Constants.SPECTRAL_ANALYSIS, () =>
            {
                // The stop frequency is set first, and then a start of 20 kHz is set above the 5
                // kHz stop.
                sa.SpectralAnalysisStopFrequency = 5000;
                sa.SpectralAnalysisStartFrequency = 20000;
            });
            Assert.Contains("E504", messages);
        }

        [Fact]
        public void SpectralAnalysisRbwUpdateOnAnUnreadableReplyIsReportedAndLeavesTheTableUncomputed()
        {
            Host.Start(Waveforms(1e-6, 10000, t => Sine(1, 10e3, t)));
            SpectralAnalysisAlgorithm sa = PWR2App.Application.DataController.SpectralAnalysisConfigInterface;
            Host.On(() =>
            {
                // Selects the measurement and sets its frequencies without pressing Single, so
                // only the Update button below reads the record length.
                PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.SPECTRAL_ANALYSIS;
                sa.SpectralAnalysisStopFrequency = 100000;
                sa.SpectralAnalysisStartFrequency = 1000;
            });
            // The current reply is saved so the finally block can restore it for later tests.
            string resolution = Query("HORIZONTAL:RESOLUTION?");
            new GpibDevice(null, 0).send("HORIZONTAL:RESOLUTION none");
            try
            {
                // The Update button of the configuration pane, with the record length reply not a number.
                Host.On(() => Click((Control)Field(Field(Host.Window, "m_objSpectralAnalysisConfigPane"), "m_objUpdateButton")));
                // The remote error status must leave "0" once the unreadable reply is met.
                Assert.NotEqual("0", Remote(RGPIBPropertyNames_Fields.RGPIB_ERROR_STATUS));
                // The private flag is read by reflection and must still be false, showing no
                // resolution bandwidth table was computed from the bad reply.
                Assert.False(Field<bool>(sa, "isRBWComputed"));
            }
            finally
            {
                new GpibDevice(null, 0).send("HORIZONTAL:RESOLUTION " + resolution);
            }
        }

        /// <summary>230 V at 50 Hz on Ch1; on Ch2 2 A in phase with 0.6 A 3rd and 0.4 A 5th harmonic; 20 us samples
        /// (10 ms/div), as the IEC measurement sets the instrument.</summary>
        static string LineWithHarmonics(int points)
        {
            // 230·√2 V peak is 230 V rms. 2e-5 s is 50 kS/s, so 5000 points are 100 ms (5 cycles)
            // and 900 points are 18 ms.
            return Waveforms(2e-5, points,
                t => Sine(230 * Math.Sqrt(2), LineHz, t),
                t => Sine(2, LineHz, t) + Sine(0.6, 3 * LineHz, t) + Sine(0.4, 5 * LineHz, t));
        }

        static double DbMicroAmps(double peakAmps)
        {
            // Converts a peak current to dB above 1 µA rms. For example, 2 A peak is 1.414 A,
            // which is 1.414e6 µA, giving about 123.0 dB. 0.6 A peak gives about 112.6 dB.
            return 20 * Math.Log10(peakAmps / Math.Sqrt(2) * 1e6);
        }

        [Fact]
        public void CurrentHarmonicsGivesTheHarmonicsLimitsAndDistortion()
        {
            Host.Start(LineWithHarmonics(5000));
            // The Configure pane's standard changed to MIL 1399 and back: its Line Frequency pad shows that standard's two frequencies.
            Control pad = Field<Control>(Host.Window, "m_CurrentHarmonicsConfigPane").Controls.Find("m_objLineFrequencyButtonPad", true)[0];
            CurrentHarmonicsConfigInputs inputs = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface;
            string mil = null, iec = null;
            // The radio buttons' texts are joined with "|" in the pad's control order.
            Func<string> frequencies = () => string.Join("|", pad.Controls.Cast<Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton>().Select(b => b.ButtonText));
            Host.On(() =>
            {
                // Both standard changes happen in one call, which leaves the standard at IEC for
                // the run below.
                inputs.CurrentHarmonicsStandard = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL;
                mil = frequencies();
                inputs.CurrentHarmonicsStandard = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC;
                iec = frequencies();
            });
            Assert.Equal("60Hz |400Hz", mil);
            Assert.Equal("50Hz|60Hz", iec);
            Single(Constants.CURRENT_HARMONICS, null);

            CurrentHarmonicsResultsInterface ch = PWR2App.Application.ResultController.CurrentHarmonicsResultsInterface;
            // The arrays are indexed from the fundamental, so harmonic n is at index n−1.
            double[] measured = ch.CurrentHarmonicsMeasuredValuesAsArray, limits = ch.CurrentHarmonicsLimitValuesAsArray;
            Assert.Equal(DbMicroAmps(2), measured[0], 1);
            Assert.Equal(DbMicroAmps(0.6), measured[2], 1);
            Assert.Equal(DbMicroAmps(0.4), measured[4], 1);
            // Below 20 dB means under 10 µA rms, which is treated here as no 2nd or 4th harmonic.
            Assert.True(measured[1] < 20 && measured[3] < 20, "no even harmonics");
            // IEC 61000-3-2 class A: 2nd 1.08 A, 3rd 2.30 A, 5th 1.14 A (rms).
            Assert.Equal(DbMicroAmps(1.08 * Math.Sqrt(2)), limits[1], 1);
            Assert.Equal(DbMicroAmps(2.30 * Math.Sqrt(2)), limits[2], 1);
            Assert.Equal(DbMicroAmps(1.14 * Math.Sqrt(2)), limits[4], 1);
            // The margin is the limit minus the measured level, both in dB.
            Assert.Equal(limits[2] - measured[2], ch.CurrentHarmonicsMarginValuesAsArray[2], 6);
            Assert.Equal("Pass", ch.CurrentHarmonicsPASSFAILStatusArray[2]);
            // THD = √(0.6² + 0.4²)/2 × 100 = √0.52/2 × 100 ≈ 36.06 %.
            Assert.Equal(100 * Math.Sqrt(0.36 + 0.16) / 2, ch.CurrentHarmonicsTotalHarmonicDistortion, 1);
            // The power is 230 V × 1.414 A ≈ 325.3 W, from the in-phase fundamental only.
            Assert.Equal(230 * Math.Sqrt(2), ch.CurrentHarmonicsTruePower, 0);
        }

        /// <summary>Current harmonics to the IEC amendment 14 standard for the equipment class, with the user's power and
        /// fundamental current, on 230 V and by default 2 A peak in phase (325 W, 1.41 A) at 25 kS/s for the standard's 15
        /// windows of ten cycles, by default unfiltered; returns the results (dBuA) and puts the IEC standard, class A, the
        /// filter and the table back.</summary>
        static CurrentHarmonicsIECA14ResultsInterface Amendment14(string equipClass, double power, double fundamental, bool filter = false, Func<double, double> current = null)
        {
            // 4e-5 s is 25 kS/s, and 80000 points are 3.2 s, or 160 cycles. That covers the 150
            // cycles of 15 ten-cycle windows.
            Host.Start(Waveforms(4e-5, 80000, t => Sine(230 * Math.Sqrt(2), LineHz, t), current ?? (t => Sine(2, LineHz, t))));
            CurrentHarmonicsConfigInputs inputs = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface;
            // A copy of the limit table, because selecting an amendment table for a class replaces
            // its values.
            double[] original = (double[])inputs.CurrentHarmonicsSelectedHarmonicTableStructure.LimitDataArray.Clone();
            try
            {
                Single(Constants.CURRENT_HARMONICS, () =>
                {
                    // The standard is set first, then the class and that class's table, then the
                    // user's power, fundamental and filter, all before Single is pressed.
                    inputs.CurrentHarmonicsStandard = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14;
                    inputs.CurrentHarmonicsAmendment14ClassType = equipClass;
                    inputs.setCurrentHarmonicsAmendment14SelectedHarmonicTabletoIECStandard(equipClass);
                    inputs.CurrentHarmonicsAmendment14InputPower = power;
                    inputs.CurrentHarmonicsAmendment14FundamentalCurrent = fundamental;
                    inputs.CurrentHarmonicsAmendment14FilterEnabled = filter;
                });
                // The finally block runs before the caller reads the returned results. It changes
                // configuration only and does not start another run.
                return PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface;
            }
            finally
            {
                Host.On(() =>
                {
                    // The filter goes back to on, class A's table is reloaded, the standard
                    // returns to IEC and the saved limits are written back last.
                    inputs.CurrentHarmonicsAmendment14FilterEnabled = true;
                    inputs.CurrentHarmonicsAmendment14ClassType = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A;
                    inputs.setCurrentHarmonicsAmendment14SelectedHarmonicTabletoIECStandard(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A);
                    inputs.CurrentHarmonicsStandard = CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC;
                    inputs.CurrentHarmonicsUpdateAmpereValuesInSelectedHarmonicTable(original);
                });
            }
        }

        [Fact]
        public void CurrentHarmonicsAmendment14ClassCScalesTheLimitsByTheFundamentalCurrent()
        {
            // The measured 1.41 A is within 10% of the user's 1.5 A: the 2nd harmonic limit is 2% of 1.5 A.
            double[] limits = Amendment14(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C, 325, 1.5).CurrentHarmonicsLimitValuesAsArray;
            // 1.5 × 0.9 = 1.35 ≤ 1.414, so the user's current is used: 0.02 × 1.5 = 0.03 A rms,
            // converted to peak for DbMicroAmps.
            Assert.Equal(DbMicroAmps(0.02 * 1.5 * Math.Sqrt(2)), limits[1], 1);
        }

        [Fact]
        public void CurrentHarmonicsAmendment14ClassDTakesTheMeasuredPowerOutsideTheTolerance()
        {
            // 325 W measured, 200 W given: the 3rd harmonic limit is 3.4 mA/W of the measured power.
            double[] limits = Amendment14(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D, 200, Math.Sqrt(2)).CurrentHarmonicsLimitValuesAsArray;
            // 230 × 2 equals the measured 230√2 W times √2, so this is 0.0034 A/W × 325.3 W ≈
            // 1.106 A rms expressed as a peak.
            Assert.Equal(DbMicroAmps(0.0034 * 230 * 2), limits[2], 1);
        }

        [Fact]
        public void CurrentHarmonicsAmendment14FilteredIsTheMeanOfTheFourteenSmoothedWindows()
        {
            // The filter smooths windows 2 to 15 (new = (old*7.012 + window)/8.012 from 0); the result is their mean.
            double sum = 0, smoothed = 0;
            // Smooths a constant window value of 1 fourteen times starting from 0 (0.1248, 0.2340,
            // …) and sums the results. sum/14 is then the mean scale applied to the 2 A peak
            // fundamental.
            for (int k = 0; k < 14; k++) sum += smoothed = (smoothed * 7.012 + 1) / 8.012;
            double[] measured = Amendment14(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A, 325, Math.Sqrt(2), true).CurrentHarmonicsMeasuredValuesAsArray;
            // The measured level must lie within ±0.05 dB of that mean.
            Assert.InRange(measured[0] - DbMicroAmps(2 * sum / 14), -0.05, 0.05);
        }

        [Fact]
        public void CurrentHarmonicsAmendment14FailsTheTestOnAHarmonicAboveItsLimit()
        {
            // A 4 A peak 3rd harmonic (2.83 A) is above class A's 2.30 A; there is nothing from the 21st up.
            CurrentHarmonicsIECA14ResultsInterface ch = Amendment14(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A, 325, Math.Sqrt(2),
                current: t => Sine(2, LineHz, t) + Sine(4, 3 * LineHz, t));
            Assert.Equal("Fail", ch.CurrentHarmonicsPASSFAILStatusArray[2]);
            // With nothing from the 21st harmonic up, the partial current stays within its limit,
            // so the overall Fail comes from the 3rd harmonic alone.
            Assert.True(ch.CurrentHarmonicsA14PartialHarmonicCurrent <= ch.CurrentHarmonicsA14PartialHarmonicLimit);
            Assert.Equal("Fail", ch.CurrentHarmonicsA14TestResult);
        }

        [Fact]
        public void CurrentHarmonicsAmendment14FailsThePartialOddHarmonicsAboveTheirLimit()
        {
            // A 0.5 A peak 21st harmonic (0.35 A) is above class A's partial odd limit over the 21st to 39th (0.25 A).
            CurrentHarmonicsIECA14ResultsInterface ch = Amendment14(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A, 325, Math.Sqrt(2),
                current: t => Sine(2, LineHz, t) + Sine(0.5, 21 * LineHz, t));
            Assert.True(ch.CurrentHarmonicsA14PartialHarmonicCurrent > ch.CurrentHarmonicsA14PartialHarmonicLimit);
            Assert.Equal("Fail", ch.CurrentHarmonicsA14PartialHarmonicResult);
        }

        [Fact]
        public void CurrentHarmonicsOnLessThanACycleGivesError204()
        {
            // 18 ms of the 50 Hz line.
            Host.Start(LineWithHarmonics(900));
            // 900 samples at 2e-5 s are 18 ms, short of one 20 ms cycle.
            Assert.Contains("E204", Single(Constants.CURRENT_HARMONICS, null));
        }

        [Fact]
        public void TotalPowerQualityOnLessThanACycleGivesError204()
        {
            // 18 ms of the 50 Hz line: the power quality part, at the fixed line frequency, finds no whole cycle.
            Host.Start(LineWithHarmonics(900));
            Assert.Contains("E204", Single(Constants.TOTAL_POWER_QUALITY, null));
        }

        [Fact]
        public void SwitchingRippleIsThePeakToPeakOfTheSupply()
        {
            // The same waveform as the line ripple test, so the peak to peak value is again 0.24
            // V.
            Host.Start(Waveforms(1e-6, 20000, t => 12 + 0.1 * Math.Cos(2 * Math.PI * 100 * t) + 0.02 * Math.Cos(2 * Math.PI * 1e5 * t)));
            Single(Constants.SWITCHING_RIPPLE, null);

            // This result comes from the switching ripple interface through a getter method, not a
            // property.
            Assert.Equal(0.24, PWR2App.Application.DataController.RippleConfigInterface.getRipplePKTPKResultvalue().RealValue, 3);
            Assert.Equal("240.0mV", Remote("switchRipplePKPKRipple"));
        }

        [Fact]
        public void TotalPowerQualityGivesPowerQualityAndHarmonics()
        {
            Host.Start(LineWithHarmonics(5000));
            Single(Constants.TOTAL_POWER_QUALITY, null);

            PowerQualityResultsInterface pq = PWR2App.Application.ResultController.TotalPowerQualityPowerQualityResultsInterface;
            // Irms ≈ 1.503 A and THD ≈ 36.06 %, as in the single-job tests.
            double irms = Math.Sqrt((4 + 0.36 + 0.16) / 2), thd = 100 * Math.Sqrt(0.36 + 0.16) / 2;
            Assert.Equal(230, pq.PowerQualityVRms.RealValue, 1);
            Assert.Equal(irms, pq.PowerQualityIRms.RealValue, 3);
            Assert.Equal(230 * Math.Sqrt(2), pq.PowerQualityTruePower.RealValue, 0);
            Assert.Equal(LineHz, pq.PowerQualityCycleFrequency.RealValue, 1);
            CurrentHarmonicsResultsInterface ch = PWR2App.Application.ResultController.TotalPowerQualityCurrentHarmonicsResultsInterface;
            Assert.Equal(thd, ch.CurrentHarmonicsTotalHarmonicDistortion, 1);
            Assert.Equal(DbMicroAmps(0.6), ch.CurrentHarmonicsMeasuredValuesAsArray[2], 1);
            // The remote value carries a % sign, which is trimmed before parsing with the
            // invariant culture.
            Assert.Equal(thd, double.Parse(Remote("tpqITHD").TrimEnd('%'), CultureInfo.InvariantCulture), 1);
            // 230√2 ≈ 325.27 W, shown as text with one decimal and no unit.
            Assert.Equal("325.3", Remote("tpqTruePwr"));
        }

        [Fact]
        public void CurrentHarmonicsUsesTheLimitTableAsEditedForTheNextRun()
        {
            // The harmonic table editor's OK: the 3rd harmonic limit lowered to 0.3 A, below the 0.42 A measured.
            Host.Start(LineWithHarmonics(5000));
            CurrentHarmonicsConfigInputs inputs = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface;
            double[] original = (double[])inputs.CurrentHarmonicsSelectedHarmonicTableStructure.LimitDataArray.Clone();
            double[] edited = (double[])original.Clone();
            // The limit is 0.3 A rms, while the measured 3rd harmonic is 0.6/√2 ≈ 0.424 A.
            edited[2] = 0.3;
            try
            {
                Host.On(() => inputs.CurrentHarmonicsUpdateAmpereValuesInSelectedHarmonicTable(edited));
                Single(Constants.CURRENT_HARMONICS, null);

                CurrentHarmonicsResultsInterface ch = PWR2App.Application.ResultController.CurrentHarmonicsResultsInterface;
                Assert.Equal(DbMicroAmps(0.3 * Math.Sqrt(2)), ch.CurrentHarmonicsLimitValuesAsArray[2], 1);
                Assert.Equal("Fail", ch.CurrentHarmonicsPASSFAILStatusArray[2]);
                // The 5th harmonic (0.283 A rms) stays under its unedited 1.14 A limit, so only
                // the edited row fails.
                Assert.Equal("Pass", ch.CurrentHarmonicsPASSFAILStatusArray[4]);
            }
            finally
            {
                Host.On(() => inputs.CurrentHarmonicsUpdateAmpereValuesInSelectedHarmonicTable(original));
            }
        }

        [Fact]
        public void EditedLimitAndImpedanceTablesAreKeptWhenTheApplicationStartsAgain()
        {
            // The harmonic and impedance table editors' OK, then the tables' store made afresh as the next start of
            // the application makes it: the tables read back are the edited ones.
            Host.Start(LineWithHarmonics(5000));
            CurrentHarmonicsConfigInputs inputs = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface;
            double[] limits = (double[])inputs.CurrentHarmonicsSelectedHarmonicTableStructure.LimitDataArray.Clone();
            double[] impedances = (double[])inputs.CurrentHarmonicsSelectedIProbeTableStructure.ImpedanceDataArray.Clone();
            double[] editedLimits = (double[])limits.Clone();
            editedLimits[2] = 0.3;
            double[] editedImpedances = (double[])impedances.Clone();
            editedImpedances[2] = 2;
            try
            {
                Host.On(() =>
                {
                    inputs.CurrentHarmonicsUpdateAmpereValuesInSelectedHarmonicTable(editedLimits);
                    inputs.CurrentHarmonicsUpdateImpedenceValuesInSelectedIprobeTable(editedImpedances);
                    // These constructors run right after the edits. The values read back
                    // afterwards must therefore be the edited ones and not the defaults.
                    new CHLimitTableSaveRecallUtil();
                    new CHImpedanceTableSaveRecallUtil();
                });
                Assert.Equal(0.3, inputs.CurrentHarmonicsSelectedHarmonicTableStructure.LimitDataArray[2]);
                Assert.Equal(2.0, inputs.CurrentHarmonicsSelectedIProbeTableStructure.ImpedanceDataArray[2]);
            }
            finally
            {
                Host.On(() =>
                {
                    // Only the model's tables are written back here.
                    inputs.CurrentHarmonicsUpdateAmpereValuesInSelectedHarmonicTable(limits);
                    inputs.CurrentHarmonicsUpdateImpedenceValuesInSelectedIprobeTable(impedances);
                });
            }
        }

        [Fact]
        public void CurrentHarmonicsTableEditorsEscapeRestoreTheTables()
        {
            // The Configure pane's harmonic table editor: the 3rd harmonic's row clicked, its limit turned down
            // with the knob (each turn goes to the model at once), then Escape: the table is as before.
            Host.Start(LineWithHarmonics(5000));
            Host.On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.CURRENT_HARMONICS);
            CurrentHarmonicsConfigInputs inputs = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface;
            double[] original = (double[])inputs.CurrentHarmonicsSelectedHarmonicTableStructure.LimitDataArray.Clone();
            try
            {
                Host.On(() =>
                {
                    Control pane = Field<Control>(Window, "m_CurrentHarmonicsConfigPane");
                    Form editor = Field<Form>(pane, "m_objHarmonicTableEditorOCW");
                    // Opens the editor through the pane's private method, as the Configure pane's
                    // button would.
                    typeof(Zalrotor.Scope.Applications.PWR.View.Configuration.AbstractInputAnalysisConfigPane).GetMethod("InvokeHarmonicTableEditor", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, null);
                    Control grid = Field<Control>(editor, "m_objEditTable");
                    // A left mouse-down at (10, 70) in the edit grid selects the row the existing
                    // comment calls the 3rd harmonic's.
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 3 * 20 + 10, 0) });
                    // Sets the knob's model to half the original limit.
                    Field<Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl>(editor, "m_objAmperesBeltaraDisplay").Model.Value = original[2] / 2;
                    // The model has already changed before Escape, so the final check shows Escape
                    // restores the table rather than the edit being held back.
                    Assert.NotEqual(original[2], inputs.CurrentHarmonicsSelectedHarmonicTableStructure.LimitDataArray[2]);
                    typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { Keys.Escape });
                    Assert.False(editor.Visible);
                });
                // Assert.Equal on the arrays compares them element by element.
                Assert.Equal(original, inputs.CurrentHarmonicsSelectedHarmonicTableStructure.LimitDataArray);
            }
            finally
            {
                Host.On(() => inputs.CurrentHarmonicsUpdateAmpereValuesInSelectedHarmonicTable(original));
            }

            // The same with the impedance table editor: the 3rd harmonic's ratio turned up, then Escape.
            double[] ratios = (double[])inputs.CurrentHarmonicsSelectedIProbeTableStructure.ImpedanceDataArray.Clone();
            try
            {
                Host.On(() =>
                {
                    Control pane = Field<Control>(Window, "m_CurrentHarmonicsConfigPane");
                    Form editor = Field<Form>(pane, "m_objImpedanceTableEditorOCW");
                    typeof(Zalrotor.Scope.Applications.PWR.View.Configuration.AbstractInputAnalysisConfigPane).GetMethod("InvokeImpedanceTableEditor", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, null);
                    Control grid = Field<Control>(editor, "m_objEditTable");
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 3 * 20 + 10, 0) });
                    // The knob is set to twice the row's ratio.
                    Field<Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl>(editor, "m_objRatioBeltaraDisplay").Model.Value = ratios[2] * 2;
                    Assert.NotEqual(ratios[2], inputs.CurrentHarmonicsSelectedIProbeTableStructure.ImpedanceDataArray[2]);
                    typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { Keys.Escape });
                    Assert.False(editor.Visible);
                });
                Assert.Equal(ratios, inputs.CurrentHarmonicsSelectedIProbeTableStructure.ImpedanceDataArray);
            }
            finally
            {
                Host.On(() => inputs.CurrentHarmonicsUpdateImpedenceValuesInSelectedIprobeTable(ratios));
            }
        }

        [Fact]
        public void CurrentHarmonicsResultsAreSavedAsCsv()
        {
            Host.Start(LineWithHarmonics(5000));
            Single(Constants.CURRENT_HARMONICS, null);
            // A new directory under the temp path with a GUID in its name, so no earlier file can
            // be there.
            string file = Path.Combine(Path.GetTempPath(), "j2-csv-" + Guid.NewGuid().ToString("N"), "harmonics.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(file));

            // What the results window's Save does with the file chosen in its dialog.
            Assert.Contains("Results logged successfully.", Host.Show(() => PWR2App.Application.CHResultLogger.logResults(Constants_Fields.MEAS_CURRENT_HARMONICS, file, null)));
            // The row starting "3," is the 3rd harmonic's. Column 1 is the measured value, column
            // 2 the limit and column 4 the status. If no such row exists, Split is called on null
            // and the test fails.
            string[] third = Array.Find(File.ReadAllLines(file), l => l.StartsWith("3,")).Split(',');
            Assert.Equal(DbMicroAmps(0.6), double.Parse(third[1], CultureInfo.InvariantCulture), 1);
            Assert.Equal(DbMicroAmps(2.30 * Math.Sqrt(2)), double.Parse(third[2], CultureInfo.InvariantCulture), 1);
            Assert.Equal("Pass", third[4]);

            // Saved again over a longer file, named "harmonics.CSV": the file is written afresh, nothing of the old one stays.
            File.AppendAllText(file, new string('~', 100000));
            // On a case-insensitive file system "harmonics.CSV" names the same file, so the check
            // below reads the rewritten file.
            Assert.Contains("Results logged successfully.", Host.Show(() => PWR2App.Application.CHResultLogger.logResults(Constants_Fields.MEAS_CURRENT_HARMONICS, Path.ChangeExtension(file, ".CSV"), null)));
            // No ~ remains, so the file was truncated and not overwritten in place.
            Assert.DoesNotContain("~", File.ReadAllText(file));
            Assert.Equal("Pass", Array.Find(File.ReadAllLines(file), l => l.StartsWith("3,")).Split(',')[4]);
        }

        [Fact]
        public void CurrentHarmonicsScalesTheHarmonicsByTheEditedImpedanceTable()
        {
            // "Use Impedance Table" on, the impedance table editor's OK with a ratio of 2 at the 3rd harmonic.
            Host.Start(LineWithHarmonics(5000));
            CurrentHarmonicsConfigInputs inputs = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface;
            double[] original = (double[])inputs.CurrentHarmonicsSelectedIProbeTableStructure.ImpedanceDataArray.Clone();
            double[] edited = (double[])original.Clone();
            // Ratio 2 on the 3rd harmonic's row (index 2).
            edited[2] = 2;
            try
            {
                Host.On(() =>
                {
                    inputs.CurrentHarmonicsIProbeTableEnabled = true;
                    inputs.CurrentHarmonicsUpdateImpedenceValuesInSelectedIprobeTable(edited);
                });
                Single(Constants.CURRENT_HARMONICS, null);

                double[] measured = PWR2App.Application.ResultController.CurrentHarmonicsResultsInterface.CurrentHarmonicsMeasuredValuesAsArray;
                // The 3rd harmonic's 0.6 A peak doubled by the edited ratio.
                Assert.Equal(DbMicroAmps(2 * 0.6), measured[2], 1);
                // The 5th keeps its unedited ratio from the saved table.
                Assert.Equal(DbMicroAmps(original[4] * 0.4), measured[4], 1);
            }
            finally
            {
                Host.On(() =>
                {
                    inputs.CurrentHarmonicsUpdateImpedenceValuesInSelectedIprobeTable(original);
                    // The table is switched off after its values are restored, as it was before
                    // the test.
                    inputs.CurrentHarmonicsIProbeTableEnabled = false;
                });
            }
        }
    }
}
