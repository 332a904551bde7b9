using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using beltara.api.gpib;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.View;
using Xunit;

namespace PWR.Tests
{
    /// <summary>Turn On Time, the Report tab, About and Help, as a user runs them from the start's setup.</summary>
    [Collection("Scope")]
    public class ReportHelpTurnOnTests
    {
        /// <summary>The start's setup on its own UI thread as the program runs it; the dialogs the application
        /// opens are answered with OK and their text kept.</summary>
        static class Scope
        {
            static bool answering;
            public static readonly List<string> Dialogs = new List<string>();

            public static void Start(string dir)
            {
                if (ScopeHost.Host.MainForm == null)
                {
                    Thread ui = new Thread(() =>
                    {
                        ScopeHost.Host.Setup(dir);
                        System.Windows.Forms.Application.Run(ScopeHost.Host.MainForm);
                    });
                    ui.SetApartmentState(ApartmentState.STA);
                    ui.IsBackground = true;
                    ui.Start();
                    Wait(() => ScopeHost.Host.MainForm != null && ScopeHost.Host.MainForm.IsHandleCreated, 60);
                }
                else
                {
                    SimulatedInstrument.Load(dir);
                }
                if (!answering)
                {
                    answering = true;
                    Thread answer = new Thread(AnswerDialogs);
                    answer.IsBackground = true;
                    answer.Start();
                }
                if (ScopeHost.Host.Application.GetControlWindow() == null)
                {
                    On(() => Menu("&Power Analysis").PerformClick());
                }
                Assert.NotNull(ScopeHost.Host.Application.GetControlWindow());
                lock (Dialogs) Dialogs.Clear();
            }

            public static PWRAppCW Window { get { return (PWRAppCW)ScopeHost.Host.Application.GetControlWindow(); } }

            public static void On(Action action)
            {
                ScopeHost.Host.MainForm.Invoke(action);
            }

            public static void Wait(Func<bool> done, double seconds)
            {
                DateTime end = DateTime.Now.AddSeconds(seconds);
                while (!done())
                {
                    Assert.True(DateTime.Now < end, "timed out");
                    Thread.Sleep(50);
                }
            }

            /// <summary>Presses Single and waits until the sequence it starts is over.</summary>
            public static void Single()
            {
                lock (Dialogs) Dialogs.Clear();
                On(() => Click(Window.AppSequencerControl.SingleBtnHandle));
                Wait(() => !PWR2App.Application.Sequencer.isSequencing(), 120);
                On(() => { });
            }

            static void AnswerDialogs()
            {
                while (true)
                {
                    Thread.Sleep(100);
                    try
                    {
                        ScopeHost.Host.MainForm.BeginInvoke((Action)(() =>
                        {
                            List<Form> open = new List<Form>();
                            foreach (Form f in System.Windows.Forms.Application.OpenForms) open.Add(f);
                            foreach (Form f in open)
                            {
                                if (f.GetType().Name != "MessageForm" || !f.Visible) continue;
                                StringBuilder text = new StringBuilder();
                                foreach (Control c in f.Controls) if (c is Label) text.Append(c.Text);
                                lock (Dialogs) Dialogs.Add(text.ToString());
                                ((Button)f.AcceptButton).PerformClick();
                            }
                        }));
                    }
                    catch (Exception) { }
                }
            }

            public static MenuItem Menu(string text)
            {
                return Find(ScopeHost.Host.MainForm.Menu.MenuItems, text);
            }

            static MenuItem Find(Menu.MenuItemCollection items, string text)
            {
                foreach (MenuItem item in items)
                {
                    MenuItem found = item.Text == text ? item : Find(item.MenuItems, text);
                    if (found != null) return found;
                }
                return null;
            }

            public static void Click(Control button)
            {
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
            }
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>Writes CHn.csv files ("time,value") sampled at dt into a new folder.</summary>
        static string Waveforms(double dt, int points, params Func<double, double>[] channels)
        {
            string dir = Path.Combine(Path.GetTempPath(), "j6-wfm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            for (int c = 0; c < channels.Length; c++)
            {
                StringBuilder sb = new StringBuilder("time,value\n");
                for (int i = 0; i < points; i++)
                {
                    double t = i * dt;
                    sb.Append(t.ToString("R", CultureInfo.InvariantCulture)).Append(',').Append(channels[c](t).ToString("R", CultureInfo.InvariantCulture)).Append('\n');
                }
                File.WriteAllText(Path.Combine(dir, "CH" + (c + 1) + ".csv"), sb.ToString());
            }
            return dir;
        }

        /// <summary>A ramp from 0 at t0 to top at t1, flat afterwards.</summary>
        static double Ramp(double t, double t0, double t1, double top)
        {
            return t < t0 ? 0 : t > t1 ? top : top * (t - t0) / (t1 - t0);
        }

        /// <summary>The seconds a result message starts with ("25.7ms ...").</summary>
        static double Seconds(string message)
        {
            var m = System.Text.RegularExpressions.Regex.Match(message, @"^(-?[0-9.]+)\s*([munp]?)s");
            Assert.True(m.Success, message);
            double v = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            return v * (m.Groups[2].Value == "m" ? 1e-3 : m.Groups[2].Value == "u" ? 1e-6 : m.Groups[2].Value == "n" ? 1e-9 : m.Groups[2].Value == "p" ? 1e-12 : 1);
        }

        const double LineOn = 0.020, LinePeak = 325, LineHz = 50;

        static double Line(double t)
        {
            return t < LineOn ? 0 : LinePeak * Math.Sin(2 * Math.PI * LineHz * (t - LineOn));
        }

        /// <summary>The time the line's magnitude first reaches the level.</summary>
        static double LineReaches(double level)
        {
            return LineOn + Math.Asin(level / LinePeak) / (2 * Math.PI * LineHz);
        }

        /// <summary>Selects Turn On Time, sets the line source in the source configuration, the trigger level and
        /// maximum turn-on time with the Configure pane's knobs, the outputs (channel, voltage) as its pads and
        /// drop-downs do, presses Single and returns what the Results panel's rows show.</summary>
        static string[] RunTurnOnTime(string lineSource, double trigger, double maxTime, params object[] outputs)
        {
            Scope.On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.TURN_ON_TIME);
            Scope.On(() =>
            {
                PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource = lineSource;
                object pane = Field<object>(Scope.Window, "m_objTurnOnTimeConfigPane");
                Field<Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl>(pane, "m_objTriggerLevelBeltaraDisplay").Model.Value = trigger;
                Field<Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl>(pane, "m_objMaxTurnOnTimeBeltaraDisplay").Model.Value = maxTime;
                var cfg = PWR2App.Application.DataController.ACturnOnConfigInterface;
                for (int i = 0; i < 3; i++)
                {
                    bool on = i * 2 < outputs.Length;
                    string state = on ? Constants_Fields.ON : Constants_Fields.OFF;
                    if (i == 0) { cfg.ACTurnOnTimeOutput1state = state; if (on) { cfg.ACTurnOnTimeOutput1Channel = (string)outputs[0]; cfg.ACTurnOnTimeOutput1Voltage = (double)outputs[1]; } }
                    if (i == 1) { cfg.ACTurnOnTimeOutput2state = state; if (on) { cfg.ACTurnOnTimeOutput2Channel = (string)outputs[2]; cfg.ACTurnOnTimeOutput2Voltage = (double)outputs[3]; } }
                    if (i == 2) { cfg.ACTurnOnTimeOutput3state = state; if (on) { cfg.ACTurnOnTimeOutput3Channel = (string)outputs[4]; cfg.ACTurnOnTimeOutput3Voltage = (double)outputs[5]; } }
                }
            });
            Scope.Single();
            ACTurnOnTimeResultPanel panel = Field<ACTurnOnTimeResultPanel>(Scope.Window, "m_ACTurnOnTimeResultPanel");
            var grid = Field<Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid>(panel, "m_resultsGrid");
            string[] rows = new string[3];
            Scope.On(() => { for (int r = 0; r < 3; r++) rows[r] = (string)grid[r + 1, 1].Value; });
            return rows;
        }

        [Fact]
        public void TurnOnTimeShowsEachOutputsTimeFromTheLineBeingApplied()
        {
            // 100 ms at 10 us. Ch4: the 230 V line switched on at 20 ms. Ch1: 12 V output ramping from 30 to
            // 50 ms; Ch2: 5 V output ramping from 30 to 40 ms; Ch3: 15 V output ramping from 40 to 90 ms.
            Scope.Start(Waveforms(1e-5, 10000,
                t => Ramp(t, 0.030, 0.050, 12),
                t => Ramp(t, 0.030, 0.040, 5),
                t => Ramp(t, 0.040, 0.090, 15),
                Line));
            // Outputs: Ch1 at 10 V, Ch2 at 6 V (never reached), Ch3 at 12 V (after the 50 ms maximum).
            string[] rows = RunTurnOnTime("Ch4", 100, 0.05, "Ch1", 10.0, "Ch2", 6.0, "Ch3", 12.0);
            lock (Scope.Dialogs) Assert.Empty(Scope.Dialogs);

            double line = LineReaches(100);
            Assert.Equal(0.030 + 0.020 * 10 / 12 - line, Seconds(rows[0]), 4);
            Assert.DoesNotContain("exceeds", rows[0]);
            Assert.Equal("Ch2 did not reach 6.00V", rows[1]);
            Assert.Equal(0.040 + 0.050 * 12 / 15 - line, Seconds(rows[2]), 4);
            Assert.Contains("exceeds the maximum turn-on time of 50.0ms", rows[2]);
            Assert.Equal(rows[0], PWR2App.Application.ResultController.AcTurnOnTimeResultsInterface.ACturnonResultMessage1AsString);
        }

        [Fact]
        public void NegativeOutputIsOnWhenItFallsToItsVoltage()
        {
            // Ch1: the line switched on at 20 ms; Ch2: a -12 V rail falling from 30 to 60 ms.
            Scope.Start(Waveforms(1e-5, 10000, Line, t => Ramp(t, 0.030, 0.060, -12)));
            string[] rows = RunTurnOnTime("Ch1", 100, 0.2, "Ch2", -9.0);
            Assert.Equal(0.030 + 0.030 * 9 / 12 - LineReaches(100), Seconds(rows[0]), 4);
            Assert.Equal("Off", rows[1]);
        }

        [Fact]
        public void LineThatNeverReachesTheTriggerLevelCannotTrigger()
        {
            Scope.Start(Waveforms(1e-5, 10000, Line, t => Ramp(t, 0.030, 0.060, 12)));
            RunTurnOnTime("Ch1", 400, 0.2, "Ch2", 10.0);
            lock (Scope.Dialogs)
            {
                Assert.Single(Scope.Dialogs);
                Assert.Contains("Failed to acquire the signal.", Scope.Dialogs[0]);
            }
        }
    }
}
