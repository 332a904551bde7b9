using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using beltara.api.gpib;
using Xunit;
using static PWR.Tests.Host;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.View;
using Zalrotor.Scope.Applications.PWR.deskew;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.Util;

namespace PWR.Tests
{
    /// <summary>The modulation analysis jobs (period, pulse width, duty cycle, frequency) and deskew as a user runs
    /// them: the start's setup on waveform files, the measurement selected and configured, Single pressed, the trend
    /// read back from the Ref it was exported to.</summary>
    [Collection("Scope")]
    public class ModulationDeskewTests
    {
        const double Dt = 10e-9;
        const int Points = 10000;

        /// <summary>Writes CHn.csv files ("time,value", 10 ns samples, 100 us) into a new folder.</summary>
        static string Waveforms(params Func<int, double>[] channels)
        {
            return Samples(Dt, Points, channels);
        }

        static readonly List<string> Notices = new List<string>();
        static bool noticing;

        /// <summary>The start's setup with the control window opened from the menu (see Host.Start); the notices the
        /// model gives the window to show (error texts, deskew done) are kept.</summary>
        static void Start(string dir)
        {
            Host.Start(dir);
            if (!noticing)
            {
                noticing = true;
                ErrorNotifier.Notifier.NotifierPropertyChange += (s, e) =>
                {
                    lock (Notices) Notices.Add(e.PropertyName == ErrorNotifier.ErrorPropertyChange ? (string)e.NewValue : e.PropertyName);
                };
            }
            // A user at the window: not the remote (stress) mode an earlier remote-variable test may have left on.
            On(() => PWR2App.Application.StressMode = false);
            lock (Notices) Notices.Clear();
        }

        /// <summary>PWM on Ch1, 0 V / 1 V: 10 us period with 3 us pulses (30 %) for the first 50 us, then 20 us period
        /// with 12 us pulses (60 %). Rising edges at 2, 12, 22, 32, 42, 52, 72, 92 us; falling at 5, 15, 25, 35, 45, 64,
        /// 84 us.</summary>
        static double Pwm(int i)
        {
            return i < 5000 ? (i % 1000 >= 200 && i % 1000 < 500 ? 1.0 : 0.0) : ((i - 5000) % 2000 >= 200 && (i - 5000) % 2000 < 1400 ? 1.0 : 0.0);
        }

        /// <summary>A 0 V to 1 V edge over 200 ns starting at 30 us, delayed by the given samples of 10 ns.</summary>
        static Func<int, double> Edge(int delay)
        {
            return i => Math.Max(0.0, Math.Min(1.0, (i - 3000 - delay) / 20.0));
        }

        /// <summary>The value the Ref (or channel, with its deskew) holds at time t, read back from the instrument.</summary>
        static double RefAt(string reference, double t)
        {
            SimulatedInstrument.Waveform w = SimulatedInstrument.GetWaveform(reference);
            Assert.NotNull(w);
            return w.Y[(int)Math.Round((t - w.T0) / w.Dt)];
        }

        static void Near(double expected, double actual)
        {
            Assert.InRange(actual, expected - 0.002 * Math.Abs(expected), expected + 0.002 * Math.Abs(expected));
        }

        /// <summary>The text of the Results tab's modulation pane.</summary>
        static string ResultText()
        {
            object pane = Field(Window, "m_modulationResultPanel");
            return ((Control)Field(pane, "beltaraLabel2")).Text;
        }

        /// <summary>The notices so far: error messages and the names of the other notices.</summary>
        static List<string> Shown()
        {
            lock (Notices) return new List<string>(Notices);
        }

        static void LiveCh1()
        {
            PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType = "Live";
            PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource = "Ch1";
        }

        // ------------------------------------------------------------------ modulation analysis

        [Fact]
        public void PeriodTrendIsExportedToTheRef()
        {
            Start(Waveforms(Pwm));
            Single("Period", () =>
            {
                LiveCh1();
                ClockPeriodModulationAlgo period = PWR2App.Application.DataController.ClockPeriodConfigInterface;
                period.ClockPeriodRefLevelType = "Percentage";
                period.ClockPeriodEdge = "Rise";
                period.ClockPeriodRefDestination = "Ref1";
            });
            Assert.Empty(Shown());
            Near(10e-6, RefAt("REF1", 20e-6));
            Near(20e-6, RefAt("REF1", 80e-6));
            Assert.Equal("Please see Ref1 for post analysis.", ResultText());
        }

        [Fact]
        public void PulseWidthTrendIsExportedToTheRef()
        {
            Start(Waveforms(Pwm));
            Single("Pulse Width", () =>
            {
                LiveCh1();
                PulseWidthModulationAlgo width = PWR2App.Application.DataController.PulseWidthConfigInterface;
                width.PulseWidthRefLevelType = "Percentage";
                width.PulseWidthPolarity = "Positive";
                width.PulseWidthRefDestination = "Ref2";
            });
            Assert.Empty(Shown());
            Near(3e-6, RefAt("REF2", 23.5e-6));
            Near(12e-6, RefAt("REF2", 78e-6));
            // Between the last 3 us and the first 12 us result the trend ramps from one to the other.
            Assert.InRange(RefAt("REF2", 48.5e-6), 7e-6, 8e-6);
            Assert.Equal("Please see Ref2 for post analysis.", ResultText());
        }

        [Fact]
        public void DutyCycleTrendIsExportedToTheRef()
        {
            Start(Waveforms(Pwm));
            Single("Duty Cycle", () =>
            {
                LiveCh1();
                DutyCycleModulationAlgo duty = PWR2App.Application.DataController.DutyCycleConfigInterface;
                duty.DutyCycleRefLevelType = "Percentage";
                duty.DutyCyclePolarity = "Positive";
                duty.DutyCycleEdge = "Rise";
                duty.DutyCycleRefDestination = "Ref3";
            });
            Assert.Empty(Shown());
            Near(30, RefAt("REF3", 20e-6));
            Near(60, RefAt("REF3", 70e-6));
            Assert.Equal("Please see Ref3 for post analysis.", ResultText());
        }

        [Fact]
        public void FrequencyTrendIsExportedToTheRef()
        {
            Start(Waveforms(Pwm));
            Single("Frequency", () =>
            {
                LiveCh1();
                FrequencyModulationAlgo frequency = PWR2App.Application.DataController.FrequencyConfigInterface;
                frequency.FrequencyRefLevelType = "Percentage";
                frequency.FrequencyEdge = "Rise";
                frequency.FrequencyRefDestination = "Ref4";
            });
            Assert.Empty(Shown());
            Near(100e3, RefAt("REF4", 30e-6));
            Near(50e3, RefAt("REF4", 80e-6));
            Assert.Equal("Please see Ref4 for post analysis.", ResultText());
        }

        [Fact]
        public void NegativePulseWidthsIncludeTheLastPulse()
        {
            // The low pulses start on the second edge; all seven complete ones count, the last from 84 to 92 us.
            Start(Waveforms(Pwm));
            Single("Pulse Width", () =>
            {
                LiveCh1();
                PulseWidthModulationAlgo width = PWR2App.Application.DataController.PulseWidthConfigInterface;
                width.PulseWidthRefLevelType = "Percentage";
                width.PulseWidthPolarity = "Negative";
                width.PulseWidthRefDestination = "Ref2";
            });
            System.Collections.ArrayList widths = PWR2App.Application.DataController.PulseWidthConfigInterface.Results;
            Assert.Equal(7, widths.Count);
            Near(7e-6, (double)widths[0]);
            Near(8e-6, (double)widths[6]);
            Near(8e-6, RefAt("REF2", 88e-6));
        }

        [Fact]
        public void RefLevelOutsideTheWaveformGivesE252()
        {
            Start(Waveforms(Pwm));
            Single("Period", () =>
            {
                LiveCh1();
                ClockPeriodModulationAlgo period = PWR2App.Application.DataController.ClockPeriodConfigInterface;
                period.ClockPeriodRefLevelType = "Absolute";
                period.ClockPeriodAbsoluteMidReflevel = 5;
                period.ClockPeriodAbsoluteHysteresisReflevel = 0.1;
            });
            Wait(() => Shown().Count > 0, 10);
            Assert.StartsWith("Error: E252", Shown()[0]);
            Assert.Contains("The Ref Level value is outside the voltage range of the waveform.", Shown()[0]);
            On(() => PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodRefLevelType = "Percentage");
        }

        [Fact]
        public void OneEdgeGivesE251()
        {
            Start(Waveforms(Edge(0)));
            Single("Frequency", () =>
            {
                LiveCh1();
                PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyRefLevelType = "Percentage";
            });
            Wait(() => Shown().Count > 0, 10);
            Assert.StartsWith("Error: E251", Shown()[0]);
            Assert.Contains("Insufficient edges for the Modulation Analysis measurement.", Shown()[0]);
        }

        [Fact]
        public void FrequencyKnobKeepsThePercentLevelWhenTheAbsoluteLevelChanges()
        {
            // An absolute level set (as a recalled setup does) while the level type is percentage.
            Start(Waveforms(Pwm));
            FrequencyModulationAlgo frequency = PWR2App.Application.DataController.FrequencyConfigInterface;
            var knob = Field<Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl>(Field(Window, "m_FrequencyConfigPane"), "m_refLevelBeltaraDisplay");
            double mid = 0, shown = 0;
            On(() =>
            {
                double percent = frequency.FrequencyMidReflevel, absolute = frequency.FrequencyAbsoluteMidReflevel;
                frequency.FrequencyRefLevelType = "Percentage";
                frequency.FrequencyMidReflevel = 40;
                frequency.FrequencyAbsoluteMidReflevel = 2.5;
                mid = frequency.FrequencyMidReflevel;
                shown = knob.Model.Value;
                frequency.FrequencyAbsoluteMidReflevel = absolute;
                frequency.FrequencyMidReflevel = percent;
            });
            Assert.Equal(40, mid);
            Assert.Equal(40, shown);
        }

        // ------------------------------------------------------------------ deskew

        /// <summary>Opens Deskew from the menu as the user does, configures it and presses Single.</summary>
        static void Deskew(Action configure)
        {
            On(() => Menu("&Deskew").PerformClick());
            Assert.Equal("Deskew", PWR2App.Application.PWRMeasurementController.MeasurementName);
            On(() =>
            {
                configure();
                Click(Window.AppSequencerControl.SingleBtnHandle);
            });
            Thread.Sleep(200);
            Wait(() => !PWR2App.Application.Sequencer.isSequencing(), 120);
            On(() => { });
        }

        [Fact]
        public void StaticDeskewAppliesTheProbeDelayDifference()
        {
            // The probe table the model writes on a PC: P6139A 6.3 ns, TCPA300 w/ TCP303 53.0 ns; Ch2's slower probe shows
            // the edge about 50 ns later.
            Start(Waveforms(Edge(0), Edge(5)));
            StaticDeskewModel model = PWR2App.Application.StaticDeskewModel;
            Assert.Contains("TCPA300 w/ TCP303", model.ProbeTypeList);
            // The pane's probe drop-down shows the probe the model applies.
            Zalrotor.Scope.UI.CommonControls.BeltaraDropDown toProbe = (Zalrotor.Scope.UI.CommonControls.BeltaraDropDown)Field(Field(Window, "m_objDeskewConfigPane"), "m_staticToProbeDropDown");
            Assert.Equal(model.SelectedToProbeType, toProbe.Items[toProbe.SelectedIndex]);
            Deskew(() =>
            {
                PWR2App.Application.DataController.DeskewConfigInterface.DeskewType = "Static";
                model.SelectedFromSource = "Ch1";
                model.SelectedToSource = "Ch2";
                model.SelectedFromProbeType = "P6139A";
                model.SelectedToProbeType = "TCPA300 w/ TCP303";
            });
            Wait(() => Shown().Count > 0, 10);
            Assert.Equal(ErrorNotifier.DeskewPropertyChange, Shown()[0]);
            Assert.Equal(-46.7e-9, double.Parse(Query("CH1:DESKEW?"), CultureInfo.InvariantCulture), 12);
            Assert.Equal(0.0, double.Parse(Query("CH2:DESKEW?"), CultureInfo.InvariantCulture));
            // The channels now line up (within a sample): Ch1 is shown 46.7 ns later.
            Assert.Equal(RefAt("CH2", 30.1e-6), RefAt("CH1", 30.1e-6), 2);
        }

        [Fact]
        public void RealTimeDeskewAppliesTheMeasuredSkewAndBackReturns()
        {
            // Ch2 is Ch1's edge 50 ns later; Deskew is chosen from the Results tab, where a run leaves the user.
            Start(Waveforms(Edge(0), Edge(5)));
            On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = "Period");
            On(() => Menu("&Results").PerformClick());
            Deskew(() =>
            {
                DeskewConfigInputs rt = PWR2App.Application.DataController.DeskewConfigInterface;
                rt.DeskewType = "Real Time";
                rt.SourceType = "External";
                rt.FromSource = "Ch1";
                rt.ToSource = "Ch2";
                rt.NumEdges = 1;
            });
            Wait(() => Shown().Contains(ErrorNotifier.DeskewPropertyChange), 10);
            Assert.Equal(-50e-9, double.Parse(Query("CH1:DESKEW?"), CultureInfo.InvariantCulture), 12);
            Assert.Equal(0.0, double.Parse(Query("CH2:DESKEW?"), CultureInfo.InvariantCulture));
            Assert.Equal(RefAt("CH2", 30.1e-6), RefAt("CH1", 30.1e-6), 2);

            object pane = Field(Window, "m_objDeskewConfigPane");
            On(() => Click((Control)Field(pane, "m_backButton")));
            Assert.Equal("Period", PWR2App.Application.PWRMeasurementController.MeasurementName);
        }

        [Fact]
        public void DeskewScopeSetupsTriggerOnTheToSource()
        {
            // The instrument set-ups the deskew job makes for its internal source (hound-dog, stingray, 7000 series),
            // Ch1 to Ch2: each triggers on the to-source and leaves the trigger mode as it was.
            Start(Waveforms(Edge(0), Edge(5)));
            GpibDevice device = new GpibDevice(null, 0);
            string saved = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "deskew-" + Guid.NewGuid().ToString("N") + ".set");
            device.send("SAVE:SETUP \"" + saved + "\"");
            try
            {
                DeskewConfigInputs inputs = PWR2App.Application.DataController.DeskewConfigInterface;
                On(() =>
                {
                    inputs.FromSource = "Ch1";
                    inputs.ToSource = "Ch2";
                });
                DeskewScopeSetup setup = new DeskewScopeSetup(inputs);
                foreach (Action run in new Action[] { setup.hounddogsetup, setup.StingraySetup, setup.tds7000setup })
                {
                    device.send("TRIGGER:A:EDGE:SOURCE CH1");
                    run();
                    Assert.Equal("CH2", Query("TRIGGER:A:EDGE:SOURCE?"));
                    Assert.Equal("AUTO", Query("TRIGGER:A:MODE?"));
                }
            }
            finally
            {
                device.send("RECALL:SETUP \"" + saved + "\"");
            }
        }

        [Fact]
        public void SameSourceGivesE301AndLevelsAbove100PercentGiveE605()
        {
            Start(Waveforms(Edge(0), Edge(5)));
            Deskew(() =>
            {
                DeskewConfigInputs rt = PWR2App.Application.DataController.DeskewConfigInterface;
                rt.DeskewType = "Real Time";
                rt.SourceType = "External";
                rt.FromSource = "Ch2";
                rt.ToSource = "Ch2";
            });
            Wait(() => Shown().Exists(d => d.StartsWith("Error: E301")), 10);
            Assert.Contains("Conflict in selection of sources.", Shown().Find(d => d.StartsWith("Error: E301")));
            Assert.Equal(Sequencer.m_ready, PWR2App.Application.Sequencer.SequencerInstance.GetActiveStateName());
            On(() => PWR2App.Application.DataController.DeskewConfigInterface.FromSource = "Ch1");

            // A reference level and hysteresis that add up to more than 100 %: E605.
            Deskew(() =>
            {
                DeskewConfigInputs rt = PWR2App.Application.DataController.DeskewConfigInterface;
                rt.NumEdges = 1;
                rt.FromRefLevel = 95;
                rt.FromHysteresisLevel = 10;
            });
            Wait(() => Shown().Exists(d => d.StartsWith("Error: E605")), 10);
            Assert.Equal(2, Shown().FindAll(d => d.StartsWith("Error: ")).Count);
            On(() =>
            {
                DeskewConfigInputs rt = PWR2App.Application.DataController.DeskewConfigInterface;
                rt.FromHysteresisLevel = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_DESKEW_FROM_HYSTERESIS;
                rt.FromRefLevel = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_DESKEW_FROM_REFERENCE_LEVEL;
            });
        }
    }
}
