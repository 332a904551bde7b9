using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using beltara.api.gpib;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.View;
using Zalrotor.Scope.Applications.Util;
using Xunit;
using static PWR.Tests.Host;

namespace PWR.Tests
{
    /// <summary>The SOA and magnetics jobs (inductance, magnetic loss, magnetic property, I vs integral V, SOA, SOA X-Y,
    /// the SOA mask editor and overlay) as a user runs them: the start's setup on waveform files, the measurement
    /// selected, configured, Single pressed, the results read from the result panels and the remote variables.</summary>
    [Collection("Scope")]
    public class SoaMagneticsTests
    {
        /// <summary>The dialogs shown, less the probe safety notice the first acquisition brings up.</summary>
        static List<string> Errors()
        {
            lock (Host.Dialogs) return Host.Dialogs.FindAll(d => !d.StartsWith("To avoid potential shock"));
        }

        /// <summary>The value in row r of a results grid of the Results tab's plot panel.</summary>
        static string Shown(string grid, int r)
        {
            string shown = null;
            Host.On(() => shown = (string)((Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid)Field(Field(Host.Window, "m_SOA_BH_HSPlotPanel"), grid))[r, 1].Value);
            return shown;
        }

        static object Pane(string name)
        {
            return Field(Host.Window, name);
        }

        /// <summary>Turns a knob of a configuration pane to the value, as the user does.</summary>
        static void Knob(object pane, string name, double value)
        {
            ((Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl)Field(pane, name)).Model.Value = value;
        }

        // ------------------------------------------------------------------ an inductor

        const double Dt = 1e-7, L = 1e-3, V = 10;
        const int Period = 1000, Points = 10 * Period;    // 10 kHz, 10 periods

        /// <summary>The voltage across the inductor: +10 V the first half period, -10 V the second.</summary>
        static double Square(int k) { return k % Period < Period / 2 ? V : -V; }

        /// <summary>Its current: di/dt = v/L, a triangle of 0.5 A peak to peak about zero (taken at the middle of
        /// each sample interval, so that every period is symmetric).</summary>
        static double Triangle(int k)
        {
            double t = (k % Period + 0.5) * Dt, half = Period / 2 * Dt, peak = V * half / L / 2;
            return k % Period < Period / 2 ? -peak + V / L * t : peak - V / L * (t - half);
        }

        /// <summary>The same inductor with a 100 ohm loss resistor across it: 0.1 A more in phase with the voltage,
        /// so v x i averages V^2/R = 1 W.</summary>
        const double R = 100;
        static double LossyCurrent(int k) { return Triangle(k) + Square(k) / R; }

        [Fact]
        public void InductanceIsTheSlopeOfTheIntegratedVoltageOverTheCurrent()
        {
            Host.Start(Samples(Dt, Points, Square, Triangle));
            Host.Single(Constants.INDUCTANCE, null);

            Assert.Equal(L, Value(Remote("indInductance")), 6);
            Assert.Equal(Remote("indInductance"), Shown("m_objInductanceResultsGrid", 1));
            Assert.Empty(Errors());
        }
    
        [Fact]
        public void MagneticLossIsTheMeanOfVoltageTimesCurrentOverWholeCycles()
        {
            Host.Start(Samples(Dt, Points, Square, LossyCurrent));
            Host.Single(Constants.MAGNETIC_LOSS, null);

            Assert.Equal(V * V / R, Value(Remote("magLossPowerLoss")), 3);
            string shown = null;
            Host.On(() => shown = (string)((Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid)Field(Pane("m_magneticLossResultPanel"), "m_resultTable"))[1, 0].Value);
            Assert.Equal(V * V / R, Value(shown), 3);
            Assert.Empty(Errors());
        }

        [Fact]
        public void MagneticLossWithASecondWindingAddsItsCurrent()
        {
            // The second winding (Ch3, one turn like the first) carries 0.5 A in phase: 10 V x 0.5 A = 5 W more.
            Host.Start(Samples(Dt, Points, Square, LossyCurrent, k => Square(k) / 20));
            Zalrotor.Scope.Applications.PWR.meas.CoreSaturationAlgorithm core = PWR2App.Application.DataController.CoreSaturationConfigInterface;
            try
            {
                Host.Single(Constants.MAGNETIC_LOSS, () =>
                {
                    core.CoreSaturationMagneticLossMWEnabled = true;
                    core.CoreSaturationMagneticLossMWPromptEnabled = false;
                });
                Assert.Equal("Ch3", core.CoreSaturationMagneticLossMWSimCurSrc2);
                Assert.Equal(V * V / R + V * V / 20, Value(Remote("magLossPowerLoss")), 2);
                Assert.Empty(Errors());
            }
            finally
            {
                Host.On(() => core.CoreSaturationMagneticLossMWEnabled = false);
            }
        }

        [Fact]
        public void MagneticLossAddsEachWindingChosenInThePromptOnce()
        {
            // The prompt, answered as the user does: Ch3 (0.5 A in phase, 5 W more) and YES for another winding, then
            // Ch4 (1 A in phase, 10 W more) and NO.
            Host.Start(Samples(Dt, Points, Square, LossyCurrent, k => Square(k) / 20, k => Square(k) / 10));
            Zalrotor.Scope.Applications.PWR.meas.CoreSaturationAlgorithm core = PWR2App.Application.DataController.CoreSaturationConfigInterface;
            int prompts = 0;
            PWRPropertyChangedEventHandler prompt = (sender, e) =>
            {
                if (e.PropertyName != PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_POPUP) return;
                core.CoreSaturationMagneticLossMWPopupSrc = prompts == 0 ? "Ch3" : "Ch4";
                core.CoreSaturationMagneticLossMWPopupYNCANCEL = prompts++ == 0 ? 6 : 7;
            };
            core.PropertyChange += prompt;
            try
            {
                Host.Single(Constants.MAGNETIC_LOSS, () =>
                {
                    core.CoreSaturationMagneticLossMWEnabled = true;
                    core.CoreSaturationMagneticLossMWPromptEnabled = true;
                });
                Assert.Equal(2, prompts);
                Assert.Equal(V * V / R + V * V / 20 + V * V / 10, Value(Remote("magLossPowerLoss")), 2);
                Assert.Empty(Errors());
            }
            finally
            {
                core.PropertyChange -= prompt;
                Host.On(() => core.CoreSaturationMagneticLossMWEnabled = false);
            }
        }

        [Fact]
        public void MagneticPropertyGivesTheBHLoopOfTheCore()
        {
            // 10 turns on a core of 1 cm2 and 10 cm: B = integral(v)/(N A), H = N i / l.
            const int N = 10;
            const double A = 1e-4, Len = 0.1;
            Host.Start(Samples(Dt, Points, Square, LossyCurrent));
            Host.On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.MAGNETIC_PROP);
            object pane = Pane("m_objMagneticPropertyConfigPane");
            Host.On(() =>
            {
                Knob(pane, "m_objPhyCharNumOfTurnsBeltaraDisplay", N);
                Knob(pane, "m_objCrossSectionAreaBeltaraDisplay", A);
                Knob(pane, "m_objMagneticLengthBeltaraDisplay", Len);
            });
            Host.Single(Constants.MAGNETIC_PROP, null);

            // The volt-seconds swing 10 V x 50 us = 0.5 mVs peak to peak: Bpeak = 0.25 mVs / (N A) = 0.25 T.
            Assert.Equal(V * Period / 2 * Dt / 2 / (N * A), Value(Remote("magPropBpeak")), 3);
            // H = 0: the inductor's current is 0.1 A or -0.1 A, its flux L x 0.1 A: Br = 0.1 T and -0.1 T; Br is the
            // one of the larger size (the loop is symmetric, so which one is a matter of a sample).
            Assert.InRange(Value(Remote("magPropBrPlus")), 0.095, 0.105);
            Assert.InRange(Value(Remote("magPropBrMinus")), -0.105, -0.095);
            Assert.Equal(Math.Max(Math.Abs(Value(Remote("magPropBrPlus"))), Math.Abs(Value(Remote("magPropBrMinus")))), Math.Abs(Value(Remote("magPropBr"))));
            // B = 0: the inductor's current is 0, the resistor's 0.1 A: Hc = 10 A/m.
            Assert.InRange(Value(Remote("magPropHc")), 9.5, 10.5);
            // Peak current 0.25 + 0.1 A: Hmax = 35 A/m; the current swings 0.7 A.
            Assert.InRange(Value(Remote("magPropHcmax")), 34.5, 35.5);
            Assert.InRange(Value(Remote("magPropIripple")), 0.69, 0.71);
            // The plot's H axis spans the loop, -35 .. 35 A/m.
            Zalrotor.Scope.Applications.PWR.XYplots.XYData xy = PWR2App.Application.XYPlotController.XYPlotModel.XYData;
            Assert.InRange(xy.XdataMax, 34.5, 35.5);
            Assert.InRange(xy.XdataMin, -35.5, -34.5);
            Assert.Equal(Remote("magPropBpeak"), Shown("m_objInductanceResultsGrid", 1));
            Assert.Equal(Remote("magPropHcmax"), Shown("m_objInductanceResultsGrid", 4));
            Assert.Empty(Errors());
        }

        [Fact]
        public void MagneticPropertyFindsTheCyclesOnAGateSignalAtAnAbsoluteLevel()
        {
            // The edge source is the switch's 0 .. 5 V gate signal on Ch3, its level 2.5 V with 0.5 V of hysteresis.
            Host.Start(Samples(Dt, Points, Square, LossyCurrent, k => Square(k) > 0 ? 5 : 0));
            Zalrotor.Scope.Applications.PWR.meas.CoreSaturationAlgorithm core = PWR2App.Application.DataController.CoreSaturationConfigInterface;
            string units = core.CoreSaturationmagneticPropertyRefUnits;
            try
            {
                Host.Single(Constants.MAGNETIC_PROP, () =>
                {
                    core.CoreSaturationmagneticPropertyEdgeSource = "Ch3";
                    core.CoreSaturationmagneticPropertyRefUnits = Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_ABSOLUTE;
                    core.CoreSaturationmagneticPropertyAbsoluteRefLevel = 2.5;
                    core.CoreSaturationmagneticPropertyAbsoluteHysterisis = 0.5;
                });
                Assert.Empty(Errors());
                Assert.InRange(Value(Remote("magPropIripple")), 0.69, 0.71);
            }
            finally
            {
                Host.On(() =>
                {
                    core.CoreSaturationmagneticPropertyEdgeSource = "Ch1";
                    core.CoreSaturationmagneticPropertyRefUnits = units;
                });
            }
        }

        [Fact]
        public void MagneticPropertyWindingCheckSeesTheStopCursorMoved()
        {
            Host.Start(Samples(Dt, Points, Square, LossyCurrent, k => Square(k) / 20));
            Zalrotor.Scope.Applications.PWR.meas.CoreSaturationAlgorithm core = PWR2App.Application.DataController.CoreSaturationConfigInterface;
            MagneticPropertyAlgorithm magnetic = (MagneticPropertyAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants.MAGNETIC_PROP);
            beltara.tds.proxies.CursorSystemProxy cursors = beltara.tds.proxies.CursorSystemProxy.GetCursorSystemProxy();
            try
            {
                // The primary winding gated to the first half of the record, its acquisition kept as before the prompt.
                cursors.Function = "VBARS";
                cursors.VbarsPosition1AsPercent = 0;
                cursors.VbarsPosition2AsPercent = 50;
                Host.Single(Constants.MAGNETIC_PROP, () => core.CoreSaturationmagneticPropertyCursorGatingEnabled = true);
                magnetic.savetriggerControls("Ch1");
                Assert.True(magnetic.checkTrigger("Ch3"));
                // Between the windings the user moves the stop cursor only: the next winding is refused.
                cursors.VbarsPosition2AsPercent = 60;
                Assert.False(magnetic.checkTrigger("Ch3"));
            }
            finally
            {
                Host.On(() => core.CoreSaturationmagneticPropertyCursorGatingEnabled = false);
            }
        }

        [Fact]
        public void MagneticPropertyKnobsKeepTurnsAndAreaPositive()
        {
            Host.Start(Samples(Dt, Points, Square, LossyCurrent));
            object pane = Pane("m_objMagneticPropertyConfigPane");
            Zalrotor.Scope.Applications.PWR.meas.CoreSaturationAlgorithm core = PWR2App.Application.DataController.CoreSaturationConfigInterface;
            Host.On(() =>
            {
                Knob(pane, "m_objPhyCharNumOfTurnsBeltaraDisplay", 0);
                Knob(pane, "m_objCrossSectionAreaBeltaraDisplay", -1);
            });
            Assert.Equal(1, core.CoreSaturationmagneticPropertyNumberofTurns);
            Assert.Equal(1e-9, core.CoreSaturationmagneticPropertySIXsectionArea, 12);
        }

        [Fact]
        public void MagneticPropertyDefaultSetupGivesTheAbsoluteLevelsTheirOwnDefaults()
        {
            Host.Start(Samples(Dt, Points, Square, LossyCurrent));
            Zalrotor.Scope.Applications.PWR.meas.CoreSaturationAlgorithm core = PWR2App.Application.DataController.CoreSaturationConfigInterface;
            Action check = () =>
            {
                Assert.Equal(DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_REF_LEVEL_ABSOLUTE, core.CoreSaturationmagneticPropertyAbsoluteRefLevel);
                Assert.Equal(DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_HYSTERISIS_ABSOLUTE, core.CoreSaturationmagneticPropertyAbsoluteHysterisis);
            };
            // File > Default Setup, then the default section of a settings file as the settings are recalled from it.
            Host.On(() => Host.Menu("&Default Setup").PerformClick());
            check();
            Host.On(() => { core.CoreSaturationmagneticPropertyAbsoluteRefLevel = 2.5; core.CoreSaturationmagneticPropertyAbsoluteHysterisis = 0.5; });
            Host.On(() => core.recallFromReader(new StreamReader(new MemoryStream(System.Text.Encoding.Default.GetBytes(core.defaultSettingString())))));
            check();
        }

        [Fact]
        public void IVersusIntegralVPlotsTheCurrentAgainstTheVoltSeconds()
        {
            // Started a quarter period in, so that the instrument's integral swings about zero.
            Host.Start(Samples(Dt, Points, k => Square(k + Period / 4), k => Triangle(k + Period / 4)));
            Host.Single(Constants.IvsINTEGRALV, null);

            Zalrotor.Scope.Applications.PWR.XYplots.XYData xy = PWR2App.Application.XYPlotController.XYPlotModel.XYData;
            Assert.Equal(Points, xy.RecordLength);
            Assert.Equal(0.25, xy.XdataMax, 2);
            Assert.Equal(-0.25, xy.XdataMin, 2);
            Assert.Equal(V * Period / 2 * Dt / 2, xy.YdataMax, 5);
            Assert.Equal(-V * Period / 2 * Dt / 2, xy.YdataMin, 5);
            Assert.Empty(Errors());
        }

        [Fact]
        public void InductanceWithTheSameChannelForVoltageAndCurrentShowsError301()
        {
            Host.Start(Samples(Dt, Points, Square, Triangle));
            try
            {
                Host.Single(Constants.INDUCTANCE, () => PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource = "Ch1");
                Host.Wait(() => Errors().Count > 0, 60);
                Assert.Equal("301", Remote("status"));
                Assert.Contains(Errors(), d => d.Contains("301"));
            }
            finally
            {
                Host.On(() => PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource = "Ch2");
            }
        }
    
        // ------------------------------------------------------------------ a switch's safe operating area

        /// <summary>The switch's path in the V-I plane, once per period: from (100 V, 0 A) to (10 V, 10 A) and back.</summary>
        static double Along(int k) { int p = k % Period; return p < Period / 2 ? p / (Period / 2.0) : 2 - p / (Period / 2.0); }
        static double SwitchVoltage(int k) { return 100 - 90 * Along(k); }
        static double SwitchCurrent(int k) { return 10 * Along(k); }

        /// <summary>Draws a mask in the editor as the user does: limits 0..200 V and 0..20 A, one click at
        /// (volts, amps), Apply. Everything above that current up to that voltage, and all beyond it, fails.</summary>
        static void DrawMask(SOAMaskEditorOCW editor, double volts, double amps)
        {
            const int Size = 570;
            Host.On(() =>
            {
                Host.Click((Control)Field(editor, "m_buttonClear"));
                Knob(editor, "m_xMax", 200);
                Knob(editor, "m_yMax", 20);
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, (int)(volts / 200 * Size), Size - (int)(amps / 20 * Size), 0);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field(editor, "m_XYPlotGrid"), new object[] { click });
                Host.Click((Control)Field(editor, "m_applyButton"));
            });
        }

        static string MaskTest()
        {
            AILRemoteVariableDispatcher.RemoteDispatcher.DispatchEventToScope("soaResult", null, null);
            Host.Single(Constants.SOA, null);
            Host.Wait(() => Remote("soaResult") != null, 60);
            string shown = null;
            Host.On(() => shown = ((Label)Field(Pane("m_SOA_BH_HSPlotPanel"), "m_objSOAMaskTestResult")).Text);
            Assert.Equal(Remote("soaResult").ToUpperInvariant(), shown);
            return Remote("soaResult");
        }

        [Fact]
        public void SoaPlotsTheSwitchPathAndTestsItAgainstTheMask()
        {
            Host.Start(Samples(Dt, Points, SwitchVoltage, SwitchCurrent));
            Host.On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.SOA);
            object pane = Pane("m_SOAConfigPane");
            SOAMaskEditorOCW editor = (SOAMaskEditorOCW)Field(pane, "m_objSOAMaskEditor");
            Host.On(() => Host.Click((Control)Field(pane, "m_objEditorButton")));
            Assert.True(editor.Visible);
            try
            {
                Host.On(() => Host.Click((Control)Field(pane, "m_objEnableButton")));
                Assert.Equal("true", Remote("soaMaskEnable"));

                // The path stays below 15 A.
                DrawMask(editor, 150, 15);
                Assert.Equal("Pass", MaskTest());
                Zalrotor.Scope.Applications.PWR.XYplots.XYData xy = PWR2App.Application.XYPlotController.XYPlotModel.XYData;
                Assert.Equal(10, xy.XdataMin, 2);
                Assert.Equal(100, xy.XdataMax, 2);
                Assert.Equal(0, xy.YdataMin, 2);
                Assert.Equal(10, xy.YdataMax, 2);

                // It goes above 5 A below 55 V.
                DrawMask(editor, 150, 5);
                Assert.Equal("Fail", MaskTest());
                Assert.Empty(Errors());
            }
            finally
            {
                Host.On(() => { Host.Click((Control)Field(pane, "m_objEnableButton")); editor.Visible = false; });
            }
        }
    
        [Fact]
        public void SoaSettingsSavedOneAfterAnotherAreEachRecalled()
        {
            Host.Start(Samples(Dt, Points, SwitchVoltage, SwitchCurrent));
            SOAAlgorithm soa = (SOAAlgorithm)PWR2App.Application.Measurement.getAlgorithm(Constants_Fields.MEAS_SOA_SINGLE_SHOT);
            string before = soa.getSOAPlotType(), first = null, second = null;
            try
            {
                Host.On(() =>
                {
                    // As the setup is saved: each section followed by a blank line; the second with another plot type.
                    MemoryStream saved = new MemoryStream();
                    BinaryWriter writer = new BinaryWriter(saved);
                    soa.setSOAPlotType(Zalrotor.Scope.Applications.PWR.interfaces.config.SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT_GATED);
                    soa.saveToStream(writer);
                    writer.Write("\r\n");
                    soa.setSOAPlotType(Zalrotor.Scope.Applications.PWR.interfaces.config.SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT);
                    soa.saveToStream(writer);
                    writer.Write("\r\n");
                    writer.Flush();
                    saved.Position = 0;
                    StreamReader reader = new StreamReader(saved);
                    soa.recallFromReader(reader);
                    reader.ReadLine();
                    first = soa.getSOAPlotType();
                    soa.setSOAPlotType(Zalrotor.Scope.Applications.PWR.interfaces.config.SOAConfigInterface_Fields.SOA_PLOT_SCOPE_FREE_RUN);
                    soa.recallFromReader(reader);
                    second = soa.getSOAPlotType();
                });
                Assert.Equal(Zalrotor.Scope.Applications.PWR.interfaces.config.SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT_GATED, first);
                Assert.Equal(Zalrotor.Scope.Applications.PWR.interfaces.config.SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT, second);
            }
            finally
            {
                Host.On(() => soa.setSOAPlotType(before));
            }
        }

        [Fact]
        public void SoaXYShowsTheVoltageAgainstTheCurrentOnTheInstrumentWhileRunning()
        {
            Host.Start(Samples(Dt, Points, SwitchVoltage, SwitchCurrent));
            Host.On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.SOA_XY);
            Host.On(() => Host.Click(Host.Window.AppSequencerControl.RunBtnHandle));
            Host.Wait(() => Query("DISPLAY:FORMAT?") == "XY", 90);
            Assert.Equal("TEMPERATURE", Query("DISPLAY:COLOR:PALETTE:RECORDVIEW?"));
            Assert.True(PWR2App.Application.Sequencer.isSequencing());
            // The Results tab shows the SOA X-Y panel.
            Control panel = (Control)Pane("m_SOADPOResultPanel");
            Host.Wait(() => panel != null && panel.Parent != null, 90);
            Assert.Equal("NAVIGATION_PANEL3", Host.Window.ActiveNavigationState);

            Host.On(() => Host.Click(Host.Window.AppSequencerControl.RunBtnHandle));
            Host.Wait(() => !PWR2App.Application.Sequencer.isSequencing(), 90);
            // Leaving the measurement puts the display back.
            Host.On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.SOA);
            Assert.Equal("YT", Query("DISPLAY:FORMAT?"));
            Assert.Equal("NORMAL", Query("DISPLAY:COLOR:PALETTE:RECORDVIEW?"));
            Assert.Empty(Errors());
        }

        [Fact]
        public void SoaXYWithAChannelPairTheInstrumentCannotShowShowsError303()
        {
            Host.Start(Samples(Dt, Points, SwitchVoltage, SwitchCurrent, SwitchCurrent));
            Host.On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.SOA_XY);
            try
            {
                // Below 40 (the host's bandwidth feature is 10) only Ch1/Ch2 and Ch3/Ch4 can be shown as XY.
                Host.On(() => PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource = "Ch3");
                Host.On(() => Host.Click(Host.Window.AppSequencerControl.RunBtnHandle));
                Host.Wait(() => Errors().Count > 0 && !PWR2App.Application.Sequencer.isSequencing(), 90);
                Assert.Equal("303", Remote("status"));
                Assert.Contains(Errors(), d => d.Contains("303"));
                Assert.Equal("YT", Query("DISPLAY:FORMAT?"));
            }
            finally
            {
                Host.On(() => PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource = "Ch2");
            }
        }
    
        [Fact]
        public void MaskEditorKeepsEachLimitAboveItsMinimum()
        {
            Host.Start(Samples(Dt, Points, SwitchVoltage, SwitchCurrent));
            SOAMaskEditorOCW editor = (SOAMaskEditorOCW)Field(Pane("m_SOAConfigPane"), "m_objSOAMaskEditor");
            Zalrotor.Scope.Applications.PWR.XYplots.Mask.XYMaskData limits = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData;
            Host.On(() => { Knob(editor, "m_xMin", 10); Knob(editor, "m_xMax", 200); });
            Host.On(() => Knob(editor, "m_xMax", 5));
            Assert.Equal(200, limits.XMax);
            Assert.Equal(200, ((Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl)Field(editor, "m_xMax")).Model.Value);
            Assert.Contains("Max should be greater than Min.", Errors());
            Host.On(() => Knob(editor, "m_xMin", 0));
        }

        /// <summary>A remote client writes the application's variable; the host passes it on.</summary>
        static void RemoteWrite(string variable, string value)
        {
            Host.On(() => ScopeHost.Host.Application.SendGPIBEvent(variable, "", value));
        }

        [Fact]
        public void MaskSavedByNameAndOpenedInTheEditorTestsThePlotAsDrawn()
        {
            Host.Start(Samples(Dt, Points, SwitchVoltage, SwitchCurrent));
            Host.On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.SOA);
            object pane = Pane("m_SOAConfigPane");
            SOAMaskEditorOCW editor = (SOAMaskEditorOCW)Field(pane, "m_objSOAMaskEditor");
            Zalrotor.Scope.Applications.PWR.XYplots.Mask.XYMaskModel mask = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel;
            string file = @"C:\BeltaraApplications\DPOPWR\SOA\Masks\j3mask.msk";
            File.Delete(file);
            try
            {
                DrawMask(editor, 150, 5);
                RemoteWrite("soaMaskTypeFileName", "j3mask");
                RemoteWrite("soaMaskSetup", "soasave");
                Assert.Equal(file, Remote("soaMaskTypeFileName"));
                Assert.Equal("soasave", Remote("soaMaskSetup"));
                // Log flag, point count, then the points: the click, its left-edge start and the four closing corners.
                using (BinaryReader saved = new BinaryReader(File.OpenRead(file)))
                {
                    Assert.False(saved.ReadBoolean());
                    Assert.Equal(6, saved.ReadDouble());
                }

                Host.On(() => Host.Click((Control)Field(editor, "m_buttonClear")));
                Assert.False(mask.XYMaskData.MaskDefined);
                // Open in the editor: the file the open dialog returns (under Mono a path with forward slashes).
                Host.On(() => editor.GetType().GetMethod("RecallMask", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { Path.GetFullPath("C:/BeltaraApplications/DPOPWR/SOA/Masks/j3mask.msk") }));
                Assert.True(mask.XYMaskData.MaskDefined);
                Assert.Equal(6, mask.XYMaskData.FailPolygonLength);
                Assert.Equal(200, mask.XYMaskData.XMax);
                Assert.Equal(20, mask.XYMaskData.YMax);
                // Opened by name, as a remote client does: the editor holds it again, and the run is tested against it.
                Host.On(() => Host.Click((Control)Field(editor, "m_buttonClear")));
                RemoteWrite("soaMaskSetup", "soarecall");
                Assert.True(mask.XYMaskData.MaskDefined);
                Assert.Equal(6, (int)Field(editor, "m_MaskArrayLength"));

                PWR2App.Application.StressMode = false;
                Host.On(() => Host.Click((Control)Field(pane, "m_objEnableButton")));
                Assert.Equal("Fail", MaskTest());
                Host.On(() => Host.Click((Control)Field(pane, "m_objEnableButton")));
            }
            finally
            {
                PWR2App.Application.StressMode = false;
            }
        }
    
        /// <summary>Runs SOA and saves the full-screen plot's data as the Save button does with the file the save
        /// dialog returns; gives the plot's X axis (max, min) and the number of points drawn.</summary>
        static double[] SavePlot(string dir, string path)
        {
            Host.Start(dir);
            Host.Single(Constants.SOA, null);
            SOA_BH_PlotOCW full = (SOA_BH_PlotOCW)Pane("m_SOAPlotPanel");
            Host.On(() => full.SaveData(path));
            using (BinaryReader saved = new BinaryReader(File.OpenRead(path)))
            {
                double xMax = saved.ReadDouble(), xMin = saved.ReadDouble();
                saved.ReadDouble(); saved.ReadDouble(); saved.ReadBoolean(); saved.ReadBoolean();
                int drawn = 0;
                for (int i = 0; i < 570 * 570; i++) if (saved.ReadDouble() > 0) drawn++;
                return new double[] { xMax, xMin, drawn };
            }
        }

        [Fact]
        public void OverlayShowsTheSavedPlotsWithinCommonLimits()
        {
            string dir = Path.Combine(Path.GetTempPath(), "j3-plt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            double[] low = SavePlot(Samples(Dt, Points, SwitchVoltage, SwitchCurrent), Path.Combine(dir, "low.plt"));
            double[] high = SavePlot(Samples(Dt, Points, k => 2 * SwitchVoltage(k), k => SwitchCurrent(k) / 2), Path.Combine(dir, "high.plt"));
            Assert.InRange(low[0], 100, 200);
            Assert.InRange(high[0], 200, 400);
            Assert.True(low[2] > 0 && high[2] > 0);

            Host.On(() => Host.Click((Control)Field(Pane("m_SOAConfigPane"), "m_objSOAOverlayButton")));
            SOAOverlayOCW overlay = Host.Window.SOAOverlayOCW;
            try
            {
                Assert.True(overlay.Visible);
                Host.On(() => Host.Click((Control)Field(overlay, "m_objRecentButton")));
                Zalrotor.Scope.Applications.PWR.XYplots.XYOverlayModel model = PWR2App.Application.XYPlotController.XYPlotModel.XYOverlayController.XYOverlayModel;
                Assert.Contains(Path.Combine(dir, "low.plt"), model.FilePaths.Values.Cast<string>());
                Assert.Contains(Path.Combine(dir, "high.plt"), model.FilePaths.Values.Cast<string>());
                Assert.Equal(high[0], model.LimitsData.XMax);
                Assert.Equal(Math.Min(low[1], high[1]), model.LimitsData.XMin);
                // Each plot is drawn at its own path: low 10 ... 100 V and 0 ... 10 A, high 20 ... 200 V and 0 ... 5 A.
                Zalrotor.Scope.Applications.PWR.XYplots.Mask.XYMaskData view = model.LimitsData;
                foreach (System.Collections.DictionaryEntry plot in model.FilePaths)
                {
                    if ((string)plot.Value == "") continue;
                    double scale = ((string)plot.Value).EndsWith("high.plt") ? 2 : 1;
                    int color = ((System.Drawing.Color[])Field(overlay, "colors"))[(int)plot.Key + 1].ToArgb(), left = 570, right = 0, top = 570, bottom = 0;
                    Host.On(() =>
                    {
                        System.Drawing.Bitmap shown = (System.Drawing.Bitmap)Field(overlay, "m_BmpPlot");
                        for (int x = 0; x < 570; x++) for (int y = 0; y < 570; y++)
                            if (shown.GetPixel(x, y).ToArgb() == color) { left = Math.Min(left, x); right = Math.Max(right, x); top = Math.Min(top, y); bottom = Math.Max(bottom, y); }
                    });
                    Assert.InRange(view.XMin + left * (view.XMax - view.XMin) / 570, 10 * scale - 1, 10 * scale + 1);
                    Assert.InRange(view.XMin + right * (view.XMax - view.XMin) / 570, 100 * scale - 1, 100 * scale + 1);
                    Assert.InRange(view.YMin + (570 - bottom) * (view.YMax - view.YMin) / 570, -0.1, 0.1);
                    Assert.InRange(view.YMin + (570 - top) * (view.YMax - view.YMin) / 570, 10 / scale - 0.1, 10 / scale + 0.1);
                }
                Assert.Empty(Errors());

                // A plot at 1010 ... 1100 V, then the low one, whose maximum is below that one's minimum: the low one's
                // limits are taken, on the X-Max knob too, without a complaint.
                SavePlot(Samples(Dt, Points, k => SwitchVoltage(k) + 1000, SwitchCurrent), Path.Combine(dir, "far.plt"));
                Host.On(() => model.LoadPlots(new[] { Path.Combine(dir, "far.plt") }));
                Assert.True(model.LimitsData.XMin > low[0]);
                Host.On(() => model.LoadPlots(new[] { Path.Combine(dir, "low.plt") }));
                Assert.Empty(Errors());
                Assert.Equal(low[0], model.LimitsData.XMax);
                Assert.Equal(low[0], Field<Zalrotor.Scope.Applications.UI.CommonControls.PWRMPKControl>(overlay, "m_objXmaxBeltaraDisplay").Model.Value, 3);

                // Chosen by hand, a plot file whose extension is in upper case loads as well.
                string upper = Path.Combine(dir, "LOW.PLT");
                File.Copy(Path.Combine(dir, "low.plt"), upper);
                Host.On(() => model.LoadPlots(new[] { upper }));
                Assert.Equal(1, model.PlotSize);
                Assert.Equal(upper, (string)model.FilePaths[0]);
                Assert.EndsWith("LOW", (string)model.FileNames[0]);

                // Opened from the menu it is modal; closed, the application goes on.
                Host.On(() => overlay.Visible = false);
                ScopeHost.Host.MainForm.BeginInvoke((Action)(() => Host.Menu("S&OA Overlay").PerformClick()));
                Host.Wait(() => { bool modal = false; Host.On(() => modal = overlay.Modal); return modal; }, 30);
                Host.On(() => Host.Click((Control)Field(overlay, "m_objOCWCloseButton")));
                Host.On(() => Assert.True(Host.Window.Enabled));
            }
            finally
            {
                Host.On(() => overlay.Visible = false);
            }
        }
    
        /// <summary>Clicks the radio button with that text on a configuration pane's button pad.</summary>
        static void Choose(object pane, string pad, string handler, string text)
        {
            foreach (Control c in ((Control)Field(pane, pad)).Controls)
            {
                Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton button = c as Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton;
                if (button != null && button.ButtonText == text)
                {
                    pane.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pane, new object[] { button, EventArgs.Empty });
                    return;
                }
            }
            Assert.True(false, text);
        }

        [Fact]
        public void SoaWithCursorGatingPlotsThePathBetweenTheCursors()
        {
            Host.Start(Samples(Dt, Points, SwitchVoltage, SwitchCurrent));
            Host.On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.SOA);
            object pane = Pane("m_SOAConfigPane");
            try
            {
                Host.On(() => Choose(pane, "m_objCursorGatingButtonPad", "m_objCursorGatingButtonPad_ButtonClicked", "On"));
                Assert.Equal("Gated", Remote("soaPlotType"));
                // The user puts the cursors on the first quarter period: the switch goes from (100 V, 0 A) to (55 V, 5 A).
                beltara.tds.proxies.CursorSystemProxy cursors = beltara.tds.proxies.CursorSystemProxy.GetCursorSystemProxy();
                cursors.Function = "VBARS";
                cursors.VbarsPosition1AsPercent = 0;
                cursors.VbarsPosition2AsPercent = 100.0 * Period / 4 / Points;
                Host.Single(Constants.SOA, null);

                Zalrotor.Scope.Applications.PWR.XYplots.XYData xy = PWR2App.Application.XYPlotController.XYPlotModel.XYData;
                Assert.InRange(xy.RecordLength, Period / 4 - 1, Period / 4 + 1);
                // The axes span the whole record (10..100 V, 0..10 A); the points plotted are the gated ones.
                Assert.Equal(10, xy.XdataMin, 1);
                double vMin = double.MaxValue, vMax = double.MinValue, iMax = double.MinValue;
                for (int k = 0; k < xy.RecordLength; k++)
                {
                    double v = xy.XOriginalData[k] * xy.VertScaleX - xy.VertOffsetX, i = xy.YOriginalData[k] * xy.VertScaleY - xy.VertOffsetY;
                    vMin = Math.Min(vMin, v); vMax = Math.Max(vMax, v); iMax = Math.Max(iMax, i);
                }
                Assert.InRange(vMin, 54, 56);
                Assert.InRange(vMax, 99, 101);
                Assert.InRange(iMax, 4.9, 5.1);
                // The one message is the prompt to place the cursors, answered with OK.
                Assert.Equal(new[] { "Place the cursors at the appropriate region of the waveform." }, Errors());
            }
            finally
            {
                Host.On(() => Choose(pane, "m_objCursorGatingButtonPad", "m_objCursorGatingButtonPad_ButtonClicked", "Off"));
            }
        }
    }
}
