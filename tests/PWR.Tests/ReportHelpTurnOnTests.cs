using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using beltara.api.gpib;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.View;
using Xunit;
using static PWR.Tests.Host;

namespace PWR.Tests
{
    /// <summary>Turn On Time, the Report tab, About and Help, as a user runs them from the start's setup.</summary>
    [Collection("Scope")]
    public class ReportHelpTurnOnTests
    {
        /// <summary>The start's setup on the waveform files, with no channel deskew left from an earlier job.</summary>
        static void Start(string dir)
        {
            Host.Start(dir);
            foreach (string ch in new string[] { "CH1", "CH2", "CH3", "CH4" }) SimulatedInstrument.Write(ch + ":DESKEW 0");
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
            Host.On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.TURN_ON_TIME);
            Host.On(() =>
            {
                PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
                PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource = lineSource;
                PWR2App.Application.DataController.ACturnOnConfigInterface.ACTurnOnTimeConverterType = "AC-DC";
                object pane = Field<object>(Host.Window, "m_objTurnOnTimeConfigPane");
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
            lock (Host.Dialogs) Host.Dialogs.Clear();
            Host.Single(null, null);
            ACTurnOnTimeResultPanel panel = Field<ACTurnOnTimeResultPanel>(Host.Window, "m_ACTurnOnTimeResultPanel");
            var grid = Field<Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid>(panel, "m_resultsGrid");
            string[] rows = new string[3];
            Host.On(() => { for (int r = 0; r < 3; r++) rows[r] = (string)grid[r + 1, 1].Value; });
            return rows;
        }

        [Fact]
        public void TurnOnTimeShowsEachOutputsTimeFromTheLineBeingApplied()
        {
            // 100 ms at 10 us. Ch4: the 230 V line switched on at 20 ms. Ch1: 12 V output ramping from 30 to
            // 50 ms; Ch2: 5 V output ramping from 30 to 40 ms; Ch3: 15 V output ramping from 40 to 90 ms.
            Start(Waveforms(1e-5, 10000,
                t => Ramp(t, 0.030, 0.050, 12),
                t => Ramp(t, 0.030, 0.040, 5),
                t => Ramp(t, 0.040, 0.090, 15),
                Line));
            // Outputs: Ch1 at 10 V, Ch2 at 6 V (never reached), Ch3 at 12 V (after the 50 ms maximum).
            string[] rows = RunTurnOnTime("Ch4", 100, 0.05, "Ch1", 10.0, "Ch2", 6.0, "Ch3", 12.0);
            lock (Host.Dialogs) Assert.Empty(Host.Dialogs);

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
            Start(Waveforms(1e-5, 10000, Line, t => Ramp(t, 0.030, 0.060, -12)));
            string[] rows = RunTurnOnTime("Ch1", 100, 0.2, "Ch2", -9.0);
            Assert.Equal(0.030 + 0.030 * 9 / 12 - LineReaches(100), Seconds(rows[0]), 4);
            Assert.Equal("Off", rows[1]);
        }

        [Fact]
        public void LineThatNeverReachesTheTriggerLevelCannotTrigger()
        {
            Start(Waveforms(1e-5, 10000, Line, t => Ramp(t, 0.030, 0.060, 12)));
            RunTurnOnTime("Ch1", 400, 0.2, "Ch2", 10.0);
            lock (Host.Dialogs)
            {
                Assert.Single(Host.Dialogs);
                Assert.Contains("Failed to acquire the signal.", Host.Dialogs[0]);
            }
        }

        static string Sines()
        {
            return Waveforms(1e-4, 2000, t => 10 * Math.Sin(2 * Math.PI * 50 * t), t => 2 * Math.Sin(2 * Math.PI * 50 * t));
        }

        static bool PressF1(Control window)
        {
            return (bool)typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { Keys.F1 });
        }

        /// <summary>The help file and topic the host's main window was last asked to show.</summary>
        static string[] HelpAsked()
        {
            return new string[] { ScopeHost.Host.LastHelpFile, ScopeHost.Host.LastHelpContextID };
        }

        const string HelpFile = "C:\\Program Files\\BeltaraApplications\\DPOPWR\\DPOPWR.chm";

        [Fact]
        public void AboutShowsTheVersionAndClosesAndF1ShowsItsTopic()
        {
            Start(Sines());
            // The menu item opens the dialog modally: click it without waiting, then find the dialog.
            ScopeHost.Host.MainForm.BeginInvoke((Action)(() => Host.Menu("About &DPOPWR").PerformClick()));
            PWRAboutDialogOCW about = null;
            Host.Wait(() =>
            {
                Host.On(() => { foreach (Form f in System.Windows.Forms.Application.OpenForms) if (f is PWRAboutDialogOCW && f.Visible) about = (PWRAboutDialogOCW)f; });
                return about != null;
            }, 30);
            string version = null;
            Host.On(() => { version = Field<Label>(about, "m_appName").Text; Assert.True(PressF1(about)); });
            Assert.Equal(BeltaraISWDMgr.getVersion("DPOPWR"), version);
            Assert.Equal(new string[] { HelpFile, "TDSPWR2\\Welcome.htm" }, HelpAsked());

            Host.On(() => Host.Click(Field<Control>(about, "m_okButton")));
            Host.Wait(() => { bool open = true; Host.On(() => open = about.Visible); return !open; }, 10);
            Host.On(() => Assert.True(ScopeHost.Host.MainForm.Enabled, "the host window is left disabled"));
            Assert.Equal(ContextSensitiveHelpController.SELECT, PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType);
        }

        [Fact]
        public void HelpMenuAndF1WithoutTheHelpFileLeaveTheApplicationRunning()
        {
            Start(Sines());
            // The help file is absent: the platform's help viewer says so in its own message, and the application
            // goes on once it is answered.
            Host.On(() => Host.Menu("Help on &Power Analysis").PerformClick());

            // F1 on the Configure tab with Turn On Time selected asks for that measurement's configuration topic,
            // on the Results tab for its results topic.
            Host.On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.TURN_ON_TIME);
            Host.On(() => { Host.Menu("&Configure").PerformClick(); Assert.True(PressF1(Host.Window)); });
            Assert.Equal(new string[] { HelpFile, "AC_Turn_on_Time\\Selecting_and_Configuring_Measurements_AC.htm" }, HelpAsked());
            Host.On(() => { Host.Menu("&Results").PerformClick(); Assert.True(PressF1(Host.Window)); });
            Assert.Equal(new string[] { HelpFile, "AC_Turn_on_Time\\Viewing_Results_AC.htm" }, HelpAsked());

            // A measurement still runs.
            Host.On(() =>
            {
                PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.POWER_QUALITY;
                var sources = PWR2App.Application.DataController.CommonInputsConfigInterface;
                sources.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
                sources.CommonConfigVoltageSource = "Ch1";
                sources.CommonConfigCurrentSource = "Ch2";
            });
            Host.Single(null, null);
            Assert.Equal(10 / Math.Sqrt(2), ((PWRQualityAlgo)PWR2App.Application.Measurement.getAlgorithm(Constants.POWER_QUALITY)).PowerQualityVRms.RealValue, 2);
        }

        [Fact]
        public void LoadReportBeforeAnyReportWasGeneratedGivesTheCodesMessage()
        {
            Start(Sines());
            Host.On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.FREQUENCY);
            var rg = Field<Zalrotor.Scope.Applications.UI.CommonControls.BeltaraReportGenerator>(Field<ReportNavigationBasePane>(Host.Window, "m_ReportNavigationBasePane"), "beltaraReportGenerator1");
            lock (Host.Dialogs) Host.Dialogs.Clear();
            Host.On(() => Host.Click(FindButton(rg, "Load")));
            Host.Wait(() => { lock (Host.Dialogs) return Host.Dialogs.Count > 0; }, 10);
            lock (Host.Dialogs) Assert.StartsWith("Report Generator is not currently installed.", Host.Dialogs[0]);
        }

        static Button FindButton(Control root, string text)
        {
            foreach (Control c in root.Controls)
            {
                Button b = c as Button;
                if (b != null && b.Text == text) return b;
                Button found = FindButton(c, text);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void GenerateReportWritesTheMeasurementsResultsAndLoadShowsThem()
        {
            Start(Waveforms(1e-5, 10000,
                t => Ramp(t, 0.030, 0.050, 12),
                t => Ramp(t, 0.030, 0.040, 5),
                t => Ramp(t, 0.040, 0.090, 15),
                Line));
            string[] rows = RunTurnOnTime("Ch4", 100, 0.05, "Ch1", 10.0, "Ch2", 6.0, "Ch3", 12.0);

            Host.On(() => Host.Menu("Re&port").PerformClick());
            var rg = Field<Zalrotor.Scope.Applications.UI.CommonControls.BeltaraReportGenerator>(Field<ReportNavigationBasePane>(Host.Window, "m_ReportNavigationBasePane"), "beltaraReportGenerator1");
            string template = null;
            DateTime before = DateTime.Now.AddSeconds(-1);
            Host.On(() => { template = rg.GenerateReportHandler.ReportFilePath; Host.Click(FindButton(rg, "Generate")); });
            Assert.EndsWith("Turn_On_Time.rgt", template);

            // The report is the file the generator has just written; the template stays as it was.
            string report = null;
            foreach (string f in Directory.GetFiles("C:/BeltaraApplications/DPOPWR/ReportGenerator", "*", SearchOption.AllDirectories))
                if (File.GetLastWriteTime(f) >= before && (report == null || File.GetLastWriteTime(f) > File.GetLastWriteTime(report))) report = f;
            Assert.NotNull(report);
            Assert.NotEqual(Path.GetFullPath(template.Replace('\\', '/')), Path.GetFullPath(report));
            string text = File.ReadAllText(report);
            Assert.Contains("Ch4\tA\t82", text);
            Assert.Contains("Ch1\tA\t84", text);
            Assert.Contains(rows[0] + "\tA\t169", text);
            Assert.Contains(rows[1] + "\tA\t170", text);
            Assert.Contains(rows[2] + "\tA\t171", text);

            // Load shows the report.
            Host.On(() => Host.Click(FindButton(rg, "Load")));
            bool shown = false;
            Host.On(() =>
            {
                List<Form> open = new List<Form>();
                foreach (Form f in System.Windows.Forms.Application.OpenForms) open.Add(f);
                foreach (Form f in open)
                    foreach (Control c in f.Controls)
                        if (c is TextBox && c.Text.Contains(rows[0] + "\tA\t169")) { shown = true; f.Close(); }
            });
            Assert.True(shown);
            lock (Host.Dialogs) Assert.Empty(Host.Dialogs);
        }

    }
}
