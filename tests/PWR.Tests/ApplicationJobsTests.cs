/*
 * Runs the application's user-level jobs end to end through the shared Host harness. Each test
 * calls Start with a waveform directory, usually from FourSines, and changes settings inside
 * Host.On. It then presses sequencer buttons or writes remote variables and asserts on results,
 * remote variables, instrument replies and saved files. Press, WaitFor and SentBack stay in step
 * with the application by attaching handlers to the static remote dispatcher's VariableChanged
 * event, and each handler is detached in a finally block so it cannot fire during a later test.
 * All tests share the static PWR2App.Application, so Start first puts back the settings earlier
 * tests may have changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using beltara.api.gpib;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.View;
using Zalrotor.Scope.Applications.Util;
using Zalrotor.Scope.UI.CommonControls;
using Xunit;

namespace PWR.Tests
{
    /// <summary>The application-wide jobs as a user runs them through the start's setup: the source configuration,
    /// Recalc / Single / Run / Stop, save and recall of the setup, and remote control through remote variables.</summary>
    [Collection("Scope")]
    public class ApplicationJobsTests
    {
        /// <summary>
        /// With FourSines' 2000 samples at 1e-4 s, the record lasts 0.2 s, which is 10 periods of
        /// 50 Hz.
        /// </summary>
        const double LineHz = 50;

        /// <summary>The shared harness's start, then what other tests may have left put back: Power Quality on live
        /// Ch1 (V) and Ch2 (I) with a current probe, its math on Math1/Math2, no channel deskew, messages shown (a
        /// remote write leaves them off).</summary>
        static void Start(string dir)
        {
            // Starts the harness on the given waveform directory before any setting is touched,
            // since every later call goes through it.
            Host.Start(dir);
            GpibDevice scope = new GpibDevice(null, 0);
            // Sets deskew to zero on all four channels so a shift left by an earlier test cannot
            // move current against voltage and change the power results.
            for (int ch = 1; ch <= 4; ch++) scope.send("CH" + ch + ":DESKEW 0");
            Host.On(() =>
            {
                var ci = PWR2App.Application.DataController.CommonInputsConfigInterface;
                ci.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
                PWR2App.Application.PWRMeasurementController.MeasurementName = Constants_Fields.MEAS_POWER_QUALITY;
                ci.CommonConfigVoltageSource = "Ch1";
                ci.CommonConfigCurrentSource = "Ch2";
                ci.CommonConfigIProbeType = Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE;
                PowerQuality.PowerQualityPowerWaveformDestination = "Math1";
                PowerQuality.PowerQualityEnergyWaveformDestination = "Math2";
                PWR2App.Application.StressMode = false;
            });
            // Uses the same lock that every reader of Host.Dialogs takes, so dialogs raised before
            // this test cannot satisfy its later checks.
            lock (Host.Dialogs) Host.Dialogs.Clear();
        }

        /// <summary>Presses a sequencer button and waits until the sequence it starts is over.</summary>
        static void Press(Func<Control> button)
        {
            // Same as the two-argument form, with nothing to do while the sequence runs.
            Press(button, () => { });
        }

        /// <summary>Presses a sequencer button, does the rest while the sequence runs and waits until the window
        /// has seen the sequencer back at Ready (it then reports sequencerState Stop).</summary>
        static void Press(Func<Control> button, Action whileRunning)
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            // Only a change of sequencerState to "Stop" releases the wait; changes to any other
            // variable are ignored.
            Action<string, string, string> onVariable = (name, old, value) => { if (name == "sequencerState" && value == "Stop") ready.Set(); };
            // The handler is attached before the click, so a sequence that ends quickly still sets
            // the event and the wait does not time out.
            AILRemoteVariableDispatcher.RemoteDispatcher.VariableChanged += onVariable;
            try
            {
                // The button is passed as a function, so the control is looked up inside Host.On
                // at the moment of the click.
                Host.On(() => Host.Click(button()));
                // Runs on the test thread between the click and the wait; the Run test uses it to
                // press Stop while passes are still coming.
                whileRunning();
                WaitFor(ready);
                // The empty call returns only after Host.On has handled it, so the press ends once
                // the window has also seen the end of the sequence.
                Host.On(() => { });
            }
            finally
            {
                AILRemoteVariableDispatcher.RemoteDispatcher.VariableChanged -= onVariable;
            }
        }

        static void WaitFor(WaitHandle done)
        {
            // Waits up to 120000 ms, which is two minutes.
            if (done.WaitOne(120000)) return;
            var seq = PWR2App.Application.Sequencer;
            // On a timeout the test fails with the sequencer's active state, any stored exception,
            // the remote sequencerState and the open dialogs joined by " | ". The dialogs are read
            // under their lock.
            lock (Host.Dialogs) Assert.True(false, "sequence did not end; state " + seq.SequencerInstance.GetActiveStateName() + ", exception " + seq.Exception
                + ", sequencerState " + Remote("sequencerState") + ", dialogs " + string.Join(" | ", Host.Dialogs));
        }

        static string Remote(string variable)
        {
            return ScopeHost.Host.RemoteVariable(variable);
        }

        static PWRQualityAlgo PowerQuality
        {
            // The cast throws if the algorithm registered under the Power Quality name is of
            // another type.
            get { return (PWRQualityAlgo)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants_Fields.MEAS_POWER_QUALITY); }
        }

        /// <summary>10 V on Ch1, 2 A in phase on Ch2, 5 V on Ch3, 1 A on Ch4; 50 Hz, 10 cycles at 10 kHz.</summary>
        static string FourSines()
        {
            // 1e-4 s per sample is 10 kHz. In-phase peaks of 10 V and 2 A give 10·2/2 = 10 W true
            // power; 5 V and 1 A give 2.5 W.
            return Host.Waveforms(1e-4, 2000, t => Host.Sine(10, LineHz, t), t => Host.Sine(2, LineHz, t), t => Host.Sine(5, LineHz, t), t => Host.Sine(1, LineHz, t));
        }

        [Fact]
        public void SourcesChosenInTheSourceConfigurationAreTheOnesMeasured()
        {
            Start(FourSines());
            // Sets the measurement again, although Start already chose it, so this test does not
            // depend on Start for the measurement.
            Host.On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = Constants_Fields.MEAS_POWER_QUALITY);
            Press(() => Host.Window.AppSequencerControl.SingleBtnHandle);
            // Ch1 at 10 V peak gives 10/√2 ≈ 7.071 V rms, checked to 2 decimals; the true power of
            // 10 W is checked to 1 decimal.
            Assert.Equal(10 / Math.Sqrt(2), PowerQuality.PowerQualityVRms.RealValue, 2);
            Assert.Equal(10.0, PowerQuality.PowerQualityTruePower.RealValue, 1);

            // Voltage on Ch3, current on Ch4, chosen in the source configuration window the sources cell opens.
            Host.On(() =>
            {
                // Opens the source window from cell (1, 1) of the measurement/sources table, the
                // same cell whose text is checked after OK.
                Host.Window.ShowSourceConfigOCW(1, 1);
                Form sources = (Form)Host.Field(Host.Window, "m_sourceConfigurationOCW");
                Assert.True(sources.Visible);
                ((BeltaraInputSelector)Host.Field(sources, "m_voltageInputSelector")).CurrentButton = "Ch3";
                ((BeltaraInputSelector)Host.Field(sources, "m_currentInputSelector")).CurrentButton = "Ch4";
                // The current comes through a 0.5 ohm shunt, chosen in the I-probe settings; OK and the probe types lie
                // within the window's panel.
                Host.Click((Control)Host.Field(sources, "m_iProbeSettingsButton"));
                // Both buttons must lie inside their parent's client rectangle; on failure the
                // message names the button and gives its bounds.
                foreach (Control button in new[] { Host.Field<Control>(sources, "m_okButton"), Host.Field<Control>(sources, "m_shuntButton") })
                    Assert.True(button.Parent.ClientRectangle.Contains(button.Bounds), button.Name + " at " + button.Bounds);
                Host.Click((Control)Host.Field(sources, "m_shuntButton"));
                // The shunt impedance is set on the configuration interface itself, not through a
                // control in the window.
                PWR2App.Application.DataController.CommonInputsConfigInterface.CurrentShuntTransferImpedance = 0.5;
                // Calls the window's private OK handler by reflection with a null sender, which is
                // how the choices are committed; afterwards the window must be hidden.
                sources.GetType().GetMethod("OKButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sources, new object[] { null, EventArgs.Empty });
                Assert.False(sources.Visible);
            });
            // The remote variables report the sources chosen in the window.
            Assert.Equal("Ch3", Remote(RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_VOLTAGE_SOURCE));
            Assert.Equal("Ch4", Remote(RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_CURRENT_SOURCE));
            // The table cell shows the same descriptive source text that the configuration builds.
            Host.On(() => Assert.Equal(PWR2App.Application.DataController.CommonInputsConfigInterface.ConstructDescriptiveSourceNames(), Host.Window.m_measSourcesTable[1, 1].Value));
            Assert.Contains("Ch3", PWR2App.Application.DataController.CommonInputsConfigInterface.ConstructDescriptiveSourceNames());
            Press(() => Host.Window.AppSequencerControl.SingleBtnHandle);
            // Ch3 at 5 V peak gives 3.536 V rms, Ch4 at 1 A peak gives 0.707 A rms, and true power
            // is 5·1/2 = 2.5 W.
            Assert.Equal(5 / Math.Sqrt(2), PowerQuality.PowerQualityVRms.RealValue, 2);
            Assert.Equal(1 / Math.Sqrt(2), PowerQuality.PowerQualityIRms.RealValue, 2);
            Assert.Equal(2.5, PowerQuality.PowerQualityTruePower.RealValue, 1);
            // The probe setting reached the instrument: attenuation 1/0.5, units A on the current channel.
            GpibDevice scope = new GpibDevice(null, 0);
            // The reply is parsed with the invariant culture so its decimal point is read the same
            // on any machine. A 0.5 ohm shunt gives 1/0.5 = 2.
            Assert.Equal(2.0, double.Parse(scope.getReplyForQuery("CH4:PROBEFUNC:EXTATTEN?"), CultureInfo.InvariantCulture));
            // The instrument returns string settings in double quotes, so the quotes are part of
            // the expected reply.
            Assert.Equal("\"A\"", scope.getReplyForQuery("CH4:PROBEFUNC:EXTUNITS?"));
            Assert.Equal("\"V\"", scope.getReplyForQuery("CH3:PROBEFUNC:EXTUNITS?"));
            // Puts the probe type back to the current probe so that later tests do not run with
            // the shunt.
            Host.On(() => PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType = Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE);
        }

        [Fact]
        public void ProbeRangeNotInTheRangeTableKeepsTheStoredRange()
        {
            Start(FourSines());
            var ci = PWR2App.Application.DataController.CommonInputsConfigInterface;
            // Both calls share one Host.On, so nothing runs between them. The second range is not
            // in the table, and the stored range stays at 1A, value 1.0.
            Host.On(() => { ci.setAM503SProbeRange("1A"); ci.setAM503SProbeRange("7A"); });
            Assert.Equal("1A", ci.AM503SProbeRangeAsString);
            Assert.Equal(1.0, ci.AM503SRange);
        }

        [Fact]
        public void SavedSetupComesBackAfterTheDefaultSetup()
        {
            Start(FourSines());
            // A fresh folder named with a GUID in "N" form (32 hex digits) keeps this setup apart
            // from any other run; "bench" is the base name of the files.
            string setup = Path.Combine(Path.GetTempPath(), "j5-setup-" + Guid.NewGuid().ToString("N"), "bench");
            Directory.CreateDirectory(Path.GetDirectoryName(setup));
            var ci = PWR2App.Application.DataController.CommonInputsConfigInterface;
            Host.On(() =>
            {
                PWR2App.Application.PWRMeasurementController.MeasurementName = Constants_Fields.MEAS_POWER_QUALITY;
                ci.CommonConfigVoltageSource = "Ch3";
                ci.CommonConfigCurrentSource = "Ch4";
                ci.CommonConfigIProbeType = Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT;
                ci.CurrentShuntTransferImpedance = 0.25;
                PowerQuality.PowerQualityPowerWaveformDestination = "Math3";
                PowerQuality.PowerQualityEnergyWaveformDestination = "Math4";
                // Free-run mode is saved along with the settings and must come back after the
                // default setup has returned the mode to "Single".
                PWR2App.Application.Sequencer.setSequencingMode(Sequencer.m_freeRun);
                ScopeHost.Host.SaveSetup(setup + ".set");
            });
            // Saving the .set path also writes an XML file named from the base path, an underscore
            // and the application's name.
            Assert.True(File.Exists(setup + "_" + PWR2App.Application.Name + ".xml"));

            // The & in the menu text marks the item's keyboard mnemonic, so it is part of the text
            // to match.
            Host.On(() => Host.Menu("&Default Setup").PerformClick());
            Assert.Equal(Constants.SWITCHING_LOSS, PWR2App.Application.PWRMeasurementController.MeasurementName);
            Assert.Equal("Ch1", ci.CommonConfigVoltageSource);
            Assert.Equal("Ch2", ci.CommonConfigCurrentSource);
            Assert.Equal(Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE, ci.CommonConfigIProbeType);
            Assert.Equal("Math1", PowerQuality.PowerQualityPowerWaveformDestination);
            Assert.Equal("Single", PWR2App.Application.Sequencer.getSequencingMode());

            // Ref sources in between, then the saved (live) setup again.
            Host.On(() => ci.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_REF);
            // RecallSetup returns null when the recall succeeds; with a missing file it returns an
            // error text, as the missing-setup test shows.
            Host.On(() => Assert.Null(ScopeHost.Host.RecallSetup(setup + ".set")));
            // The source type switched to Ref just before the recall returns to the saved Live.
            Assert.Equal(Constants_Fields.SOURCE_TYPE_LIVE, ci.CommonConfigSourceType);
            Assert.Equal(Constants_Fields.MEAS_POWER_QUALITY, PWR2App.Application.PWRMeasurementController.MeasurementName);
            Assert.Equal("Ch3", ci.CommonConfigVoltageSource);
            Assert.Equal("Ch4", ci.CommonConfigCurrentSource);
            Assert.Equal(Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT, ci.CommonConfigIProbeType);
            Assert.Equal(0.25, ci.CurrentShuntTransferImpedance);
            Assert.Equal("Math3", PowerQuality.PowerQualityPowerWaveformDestination);
            Assert.Equal("Math4", PowerQuality.PowerQualityEnergyWaveformDestination);
            Assert.Equal(Sequencer.m_freeRun, PWR2App.Application.Sequencer.getSequencingMode());
            // Visible in the window: the measurement/sources table and the measurement's configuration pane.
            Host.On(() =>
            {
                // The configuration panes are kept in a hashtable keyed by measurement name; the
                // drop-down of the Power Quality pane must show the recalled Math3.
                object pane = ((System.Collections.Hashtable)Host.Field(Host.Window, "m_configHashtable"))[Constants_Fields.MEAS_POWER_QUALITY];
                BeltaraDropDown power = (BeltaraDropDown)Host.Field(pane, "m_objPowerWfmDestDropDown");
                Assert.Equal("Math3", power.Items[power.SelectedIndex]);
                // Cell (1, 0) holds the measurement's descriptive name and cell (1, 1) the source
                // text.
                Assert.Equal(PWR2App.Application.PWRMeasurementController.GetDescriptiveMeasurementName(Constants_Fields.MEAS_POWER_QUALITY), Host.Window.m_measSourcesTable[1, 0].Value);
                Assert.Equal(ci.ConstructDescriptiveSourceNames(), Host.Window.m_measSourcesTable[1, 1].Value);
            });

            // The recalled probe setting is applied at the next run.
            Press(() => Host.Window.AppSequencerControl.SingleBtnHandle);
            // The recalled 0.25 ohm shunt reaches the instrument only with the run: 1/0.25 gives
            // an attenuation of 4. The power is still 5·1/2 = 2.5 W.
            Assert.Equal(4.0, double.Parse(new GpibDevice(null, 0).getReplyForQuery("CH4:PROBEFUNC:EXTATTEN?"), CultureInfo.InvariantCulture));
            Assert.Equal(2.5, PowerQuality.PowerQualityTruePower.RealValue, 1);
            // Start does not reset the sequencing mode or the shunt, so the default setup keeps
            // free-run and the 0.25 ohm shunt out of later tests.
            Host.On(() => ScopeHost.Host.DefaultSetup());
        }

        [Fact]
        public void SetupLackingAPreferenceStillRecallsTheOtherSettings()
        {
            // A setup whose preferences lack one key, as an older file may: the settings saved after them come back.
            Start(FourSines());
            // Same GUID-named folder scheme as the previous test, with base name "older".
            string setup = Path.Combine(Path.GetTempPath(), "j5-setup-" + Guid.NewGuid().ToString("N"), "older");
            Directory.CreateDirectory(Path.GetDirectoryName(setup));
            var ci = PWR2App.Application.DataController.CommonInputsConfigInterface;
            Host.On(() =>
            {
                ci.CommonConfigVoltageSource = "Ch3";
                ScopeHost.Host.SaveSetup(setup + ".set");
            });
            string file = setup + "_" + PWR2App.Application.Name + ".xml";
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            document.Load(file);
            // The XPath picks the Value with that Key inside the Preferences section. The test
            // first asserts that it exists, so removing it really makes the file lack the key.
            System.Xml.XmlNode key = document.SelectSingleNode("//Section[@Name='Preferences']/Value[@Key='SOA Default Frame Mode']");
            Assert.NotNull(key);
            key.ParentNode.RemoveChild(key);
            document.Save(file);

            // Sets Ch1 before the recall, so reading Ch3 afterwards can only come from the edited
            // file.
            Host.On(() => ci.CommonConfigVoltageSource = "Ch1");
            Host.On(() => Assert.Null(ScopeHost.Host.RecallSetup(setup + ".set")));
            Assert.Equal("Ch3", ci.CommonConfigVoltageSource);
            Host.On(() => ScopeHost.Host.DefaultSetup());
        }

        /// <summary>A remote client writes the application's variable through the host.</summary>
        static void SetRemote(string variable, string value)
        {
            // Every remote write goes through Host.On like the other setting changes.
            Host.On(() => ScopeHost.Host.SetRemoteVariable(variable, value));
        }

        /// <summary>Writes the variable remotely and returns what the application sent back for it ("old -> new").</summary>
        static string SentBack(string variable, string value)
        {
            List<string> sent = new List<string>();
            // Records every change of this one variable as "old -> new". For a refused write, old
            // is the written text and new is the value put back.
            Action<string, string, string> onVariable = (name, old, v) => { if (name == variable) sent.Add(old + " -> " + v); };
            AILRemoteVariableDispatcher.RemoteDispatcher.VariableChanged += onVariable;
            try
            {
                // The handler is attached only while the write runs, so only changes raised before
                // SetRemote returns are captured.
                SetRemote(variable, value);
            }
            finally
            {
                AILRemoteVariableDispatcher.RemoteDispatcher.VariableChanged -= onVariable;
            }
            // Several changes are joined with "; ". If there is no change, the result is an empty
            // string.
            return string.Join("; ", sent);
        }

        [Fact]
        public void RemoteClientSelectsConfiguresAndRunsAMeasurement()
        {
            Start(FourSines());
            // Lower-case names are accepted; the stored measurement name is the application's own
            // constant.
            SetRemote(RGPIBPropertyNames_Fields.RGPIB_MEAS_SELECT, "line ripple");
            Assert.Equal(Constants.LINE_RIPPLE, PWR2App.Application.PWRMeasurementController.MeasurementName);
            SetRemote(RGPIBPropertyNames_Fields.RGPIB_MEAS_SELECT, "power quality");
            Assert.Equal(Constants_Fields.MEAS_POWER_QUALITY, PWR2App.Application.PWRMeasurementController.MeasurementName);
            SetRemote(RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_VOLTAGE_SOURCE, "ch3");
            SetRemote(RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_CURRENT_SOURCE, "ch4");
            SetRemote(RGPIBPropertyNames_Fields.RGPIB_PQ_POWER_WAVEFORM_DESTINATION, "math3");
            // The remote tokens "ch3", "ch4" and "math3" come back stored as "Ch3", "Ch4" and
            // "Math3".
            Assert.Equal("Ch3", PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource);
            Assert.Equal("Ch4", PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource);
            Assert.Equal("Math3", PowerQuality.PowerQualityPowerWaveformDestination);

            // Same wait as in Press, but this run is started by writing sequencerState instead of
            // clicking a button.
            ManualResetEvent stopped = new ManualResetEvent(false);
            Action<string, string, string> onState = (name, old, value) => { if (name == "sequencerState" && value == "Stop") stopped.Set(); };
            AILRemoteVariableDispatcher.RemoteDispatcher.VariableChanged += onState;
            try
            {
                SetRemote("sequencerState", "single");
                WaitFor(stopped);
            }
            finally
            {
                AILRemoteVariableDispatcher.RemoteDispatcher.VariableChanged -= onState;
            }
            // 5 V and 1 A peak: 3.536 V rms and 2.5 W, as the remote variables carry them.
            Assert.Equal("3.536V", Remote(RGPIBPropertyNames_Fields.RGPIB_PQ_VRMS));
            Assert.Equal(2.5, PowerQuality.PowerQualityTruePower.RealValue, 1);
            Assert.Equal("Math3", Remote(RGPIBPropertyNames_Fields.RGPIB_PQ_POWER_WAVEFORM_DESTINATION));

            // An unknown measurement is refused: the old value goes back.
            string selected = Remote(RGPIBPropertyNames_Fields.RGPIB_MEAS_SELECT);
            // "flux capacitance" is not a measurement, so the change sent back runs from that text
            // to the value selected before.
            Assert.Equal("flux capacitance -> " + selected, SentBack(RGPIBPropertyNames_Fields.RGPIB_MEAS_SELECT, "flux capacitance"));
            Assert.Equal(selected, Remote(RGPIBPropertyNames_Fields.RGPIB_MEAS_SELECT));
            Assert.Equal(Constants_Fields.MEAS_POWER_QUALITY, PWR2App.Application.PWRMeasurementController.MeasurementName);
        }

        [Fact]
        public void RemoteRippleSettingsComeBackAsTheTokensTheClientWrites()
        {
            Start(FourSines());
            // The client writes the short tokens ("20", "High"); the application sends the same tokens back, not the
            // window's names for them ("20MHz", "Hi Res").
            foreach (string[] v in new[] {
                new[] { RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_BANDWIDTH, "Full", "20" },
                new[] { RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_ACQUISATION_MODE, "Sample", "High" },
                new[] { RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_BANDWIDTH, "Full", "20" },
                new[] { RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_ACQUISATION_MODE, "Sample", "High" } })
            {
                // Each row holds a variable and two tokens. Each token is written in turn and must
                // read back unchanged.
                SetRemote(v[0], v[1]);
                Assert.Equal(v[1], Remote(v[0]));
                SetRemote(v[0], v[2]);
                Assert.Equal(v[2], Remote(v[0]));
            }
            // After the loop the line bandwidth was last written as "20", which the configuration
            // holds as its 20 MHz constant.
            Assert.Equal(Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_20MHZ,
                PWR2App.Application.DataController.RippleLineConfigInterface.RippleLineBandWidthLimit);
        }

        /// <summary>Writes the algorithm's section as the text setup file has it (saveToStream) and reads it back
        /// (recallFromReader).</summary>
        static void SaveAndRecall(Action<BinaryWriter> save, Action<StreamReader> recall)
        {
            // The algorithm writes binary into memory, and the same bytes are read back as text.
            MemoryStream saved = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(saved);
            save(writer);
            // Flushes so all written bytes are in the stream before it is rewound and read.
            writer.Flush();
            saved.Position = 0;
            recall(new StreamReader(saved));
        }

        [Fact]
        public void TextSetupRecallKeepsTheModulationGatingOn()
        {
            Start(FourSines());
            var dc = PWR2App.Application.DataController;
            Host.On(() =>
            {
                // For each of the four algorithms: turn gating on, save and recall, check the
                // recalled state, then turn gating off again so later tests start with it off.
                ClockPeriodModulationAlgo period = dc.ClockPeriodConfigInterface;
                period.IsClockPeriodGatedEnabled = true;
                SaveAndRecall(period.saveToStream, period.recallFromReader);
                // The property written (IsClockPeriodGatedEnabled) and the one read
                // (ClockPeriodGatedEnabled) differ, so the check sees the recalled state through
                // the read property. The same holds for the three below.
                Assert.True(period.ClockPeriodGatedEnabled);
                period.IsClockPeriodGatedEnabled = false;

                DutyCycleModulationAlgo duty = dc.DutyCycleConfigInterface;
                duty.IsDutyCycleGatedEnabled = true;
                SaveAndRecall(duty.saveToStream, duty.recallFromReader);
                Assert.True(duty.DutyCycleGatedEnabled);
                duty.IsDutyCycleGatedEnabled = false;

                FrequencyModulationAlgo frequency = dc.FrequencyConfigInterface;
                frequency.IsFrequencyGatedEnabled = true;
                SaveAndRecall(frequency.saveToStream, frequency.recallFromReader);
                Assert.True(frequency.FrequencyGatedEnabled);
                frequency.IsFrequencyGatedEnabled = false;

                PulseWidthModulationAlgo width = dc.PulseWidthConfigInterface;
                width.IsPulseWidthModulationGatedEnabled = true;
                SaveAndRecall(width.saveToStream, width.recallFromReader);
                Assert.True(width.PulseWidthModulationGatedEnabled);
                width.IsPulseWidthModulationGatedEnabled = false;
            });
        }

        [Fact]
        public void TextSetupFileHoldsOnlyTheTextLinesItsRecallReads()
        {
            Start(FourSines());
            string dir = Path.Combine(Path.GetTempPath(), "j5-ini-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Host.On(() =>
            {
                var dispatcher = PWR2App.Application.SaveRecallDispatcher;
                // The PcBased mode is remembered and restored after the save, so only this save
                // writes to the temporary folder.
                bool pcBased = dispatcher.PcBased;
                dispatcher.PcBased = true;
                dispatcher.SaveDirectory = dir;
                dispatcher.SaveName = "bench";
                dispatcher.saveState();
                dispatcher.PcBased = pcBased;
            });
            // The file is read with Encoding.Default. Its first line must be the "[Application]"
            // section header.
            string[] lines = File.ReadAllLines(Path.Combine(dir, "bench.ini"), System.Text.Encoding.Default);
            Assert.Equal("[Application]", lines[0]);
            // No line may hold a control character (\p{Cc}) or U+FFFD, the character a decoder
            // puts in for bytes it cannot read.
            Assert.All(lines, line => Assert.DoesNotMatch(@"[\p{Cc}\uFFFD]", line));
        }

        [Fact]
        public void RecallingASetupThatDoesNotExistKeepsTheSettings()
        {
            Start(FourSines());
            // Ch3 differs from the Ch1 that Start sets, so keeping it shows the failed recall left
            // the settings alone.
            Host.On(() => PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource = "Ch3");
            string missing = Path.Combine(Path.GetTempPath(), "j5-no-such-setup-" + Guid.NewGuid().ToString("N") + ".set");
            string error = null;
            Host.On(() => error = ScopeHost.Host.RecallSetup(missing));
            // The error text names the missing setup by its file name without the extension.
            Assert.Contains(Path.GetFileNameWithoutExtension(missing), error);
            Assert.Equal(Constants_Fields.MEAS_POWER_QUALITY, PWR2App.Application.PWRMeasurementController.MeasurementName);
            Assert.Equal("Ch3", PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource);
            Host.On(() => Assert.True(Host.Window.Visible));
        }

        [Fact]
        public void RemoteFileNamesLandInTheApplicationsFolders()
        {
            Start(FourSines());
            // The default mask folder is written with backslashes; they are turned into the
            // platform's separator before the file name is added.
            string mask = Path.Combine(DefaultValues_Fields.DEFAULT_SOA_MASK_DIRECTORY.Replace('\\', Path.DirectorySeparatorChar), "j5mask.msk");
            // Deleting the mask first means its existence at the end shows the remote save wrote
            // it.
            File.Delete(mask);
            SetRemote(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_FILENAME, "j5mask");
            // A name that would leave the folder is refused: the old value goes back.
            Assert.Equal("../j5mask -> j5mask", SentBack(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_FILENAME, "../j5mask"));
            // The mask is saved under the name accepted before, with the .msk extension.
            SetRemote(RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_SETUP, "soasave");
            Assert.True(File.Exists(mask), mask);
        }

        static string NumAcq()
        {
            // The acquisition count is kept as the instrument's reply text and parsed only where a
            // sum is needed.
            return new GpibDevice(null, 0).getReplyForQuery("ACQUIRE:NUMACQ?");
        }

        [Fact]
        public void RecalcReusesTheAcquiredDataRunRepeatsUntilStop()
        {
            Start(FourSines());
            Host.On(() =>
            {
                PWR2App.Application.PWRMeasurementController.MeasurementName = Constants_Fields.MEAS_POWER_QUALITY;
                PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource = "Ch1";
                PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource = "Ch2";
            });
            Press(() => Host.Window.AppSequencerControl.SingleBtnHandle);
            // The count after Single is the base the Recalc and Run checks compare against.
            string acquired = NumAcq();
            Assert.Equal(10.0, PowerQuality.PowerQualityTruePower.RealValue, 1);

            // Recalc: same result from the same record, no acquisition.
            Press(() => Host.Window.AppSequencerControl.RecalcBtnHandle);
            // Recalc leaves the count unchanged and still gives 10 W, so it reuses the acquired
            // record.
            Assert.Equal(acquired, NumAcq());
            Assert.Equal(10.0, PowerQuality.PowerQualityTruePower.RealValue, 1);

            // Run: results keep coming (one pwrQualityVRMS per pass) until Stop.
            int passes = 0;
            // Interlocked keeps the count exact if the dispatcher raises changes on another
            // thread.
            Action<string, string, string> onResult = (name, old, value) => { if (name == RGPIBPropertyNames_Fields.RGPIB_PQ_VRMS) Interlocked.Increment(ref passes); };
            AILRemoteVariableDispatcher.RemoteDispatcher.VariableChanged += onResult;
            try
            {
                Press(() => Host.Window.AppSequencerControl.RunBtnHandle, () =>
                {
                    // Waits for two results before stopping. While the sequence runs, the Run
                    // button reads "Stop", and clicking it ends the sequence.
                    Host.Wait(() => passes >= 2, 120);
                    Assert.True(PWR2App.Application.Sequencer.isSequencing());
                    Host.On(() => Assert.Equal("Stop", Host.Window.AppSequencerControl.RunBtnHandle.ButtonText));
                    Host.On(() => Host.Click(Host.Window.AppSequencerControl.RunBtnHandle));
                });
            }
            finally
            {
                AILRemoteVariableDispatcher.RemoteDispatcher.VariableChanged -= onResult;
            }
            int stoppedAt = passes;
            // No new result may arrive in the 1.5 s after the sequence has stopped.
            Thread.Sleep(1500);
            Assert.Equal(stoppedAt, passes);
            // At least two passes each acquired once more than the single run.
            Assert.True(int.Parse(NumAcq()) >= int.Parse(acquired) + 2);
            // Polls the button text through Host.On until it reads "Run" again.
            Host.Wait(() => { string text = null; Host.On(() => text = Host.Window.AppSequencerControl.RunBtnHandle.ButtonText); return text == "Run"; }, 10);
            Assert.Equal(10.0, PowerQuality.PowerQualityTruePower.RealValue, 1);
        }

        [Fact]
        public void RefSourceIsRefusedWhileTheSourceTypeIsLive()
        {
            Start(FourSines());
            var ci = PWR2App.Application.DataController.CommonInputsConfigInterface;
            Host.On(() => ci.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE);
            // Ch3 is set first, so the refused Ref1 must leave Ch3 in place.
            Host.On(() => ci.GateSource = "Ch3");
            Host.On(() => ci.GateSource = "Ref1");
            Assert.Equal("Ch3", ci.GateSource);
            // The gate source is reported through the switching loss edge source variable.
            Assert.Equal("Ch3", Remote(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_EDGE_SOURCE));
        }

        [Fact]
        public void MathVoltageSourceDefinedOnARefStopsTheRunWithError115()
        {
            string dir = FourSines();
            // Ref1 gets a copy of the Ch1 data before Start, so the math source has a defined
            // reference.
            File.Copy(Path.Combine(dir, "CH1.csv"), Path.Combine(dir, "REF1.csv"));
            Start(dir);
            Host.On(() =>
            {
                PWR2App.Application.PWRMeasurementController.MeasurementName = Constants_Fields.MEAS_POWER_QUALITY;
                var ci = PWR2App.Application.DataController.CommonInputsConfigInterface;
                ci.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
                ci.CommonConfigCurrentSource = "Ch2";
                var math = PWR2App.Application.MathDefinitionModel;
                math.MathSource = "Math3";
                // The math is defined on Ref1 while the source type is Live. Using it as the
                // voltage source must stop the run with error 115.
                math.UserDefinition = "Ref1*2";
                Assert.True(math.MathDefined);
                ci.CommonConfigVoltageSource = "Math3";
            });
            // Cleared again after the settings, so only dialogs raised by the run are searched.
            lock (Host.Dialogs) Host.Dialogs.Clear();
            Press(() => Host.Window.AppSequencerControl.SingleBtnHandle);
            // The dialog may appear after the sequence reports Stop, so the test polls for it.
            Host.Wait(() => { lock (Host.Dialogs) return Host.Dialogs.Exists(d => d.StartsWith("Error: E115")); }, 10);
            Assert.Equal("115", Remote(RGPIBPropertyNames_Fields.RGPIB_ERROR_STATUS));
            // Puts the voltage source back to Ch1 so later tests do not use the math on Ref1.
            Host.On(() => PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource = "Ch1");
        }
    }
}
