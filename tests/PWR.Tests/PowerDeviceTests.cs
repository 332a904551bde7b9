using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using beltara.api.gpib;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.View;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.Util;
using Xunit;
using static PWR.Tests.Host;

namespace PWR.Tests
{
    /// <summary>The power device jobs (switching loss, hi-power finder, RDS(on), dv/dt, di/dt) as a user runs them:
    /// the start's setup on waveform files, the measurement selected, configured, Single pressed, the results read
    /// from the result panel and the remote variables.</summary>
    [Collection("Scope")]
    public class PowerDeviceTests
    {
        /// <summary>Equal within 1 % (results are shown with 3 digits).</summary>
        static void Near(double expected, double actual)
        {
            Assert.InRange(actual, expected - 0.01 * Math.Abs(expected), expected + 0.01 * Math.Abs(expected));
        }

        // ------------------------------------------------------------------ switching loss

        const double Dt = 1e-9;
        const int Period = 2000, Ramp = 50, Points = 10000;    // 500 kHz, 50 ns edges, 5 periods
        const double VOff = 100, IOn = 10, ROn = 0.1;

        /// <summary>How far the switch is on at sample k: off, ramp up at 500, on, ramp down at 1500.</summary>
        static double On(int k)
        {
            int p = k % Period;
            return p < 500 ? 0 : p < 500 + Ramp ? (p - 500) / (double)Ramp : p < 1500 ? 1 : p < 1500 + Ramp ? 1 - (p - 1500) / (double)Ramp : 0;
        }

        static double SwitchCurrent(int k) { return IOn * On(k); }
        static double SwitchVoltage(int k) { return VOff * (1 - On(k)) + SwitchCurrent(k) * ROn; }

        /// <summary>100 V off, 10 A through 0.1 ohm on, 50 ns edges at 500 kHz on Ch1 (V) and Ch2 (I).</summary>
        static string SwitchingWaveforms()
        {
            return Samples(Dt, Points, SwitchVoltage, SwitchCurrent);
        }

        static SwitchingLossAdvancedAlgorithm SwitchingLoss
        {
            get { return (SwitchingLossAdvancedAlgorithm)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.SWITCHING_LOSS); }
        }

        [Fact]
        public void SwitchingLossGivesTheEdgeEnergiesAndTheLossOfWholePeriods()
        {
            Host.Start(SwitchingWaveforms());
            Host.Single(Constants.SWITCHING_LOSS, () => SwitchingLoss.SwitchingLossrdsOnValueEnabled = false);

            // One edge: v falls 100 -> 1 V while i rises 0 -> 10 A over 50 ns: 50 ns x 10 A x (100/2 - 99/3) V = 8.5 uJ;
            // the 5 % levels leave out a little of both ends.
            double edge = Ramp * Dt * IOn * (VOff / 2 - (VOff - IOn * ROn) / 3);
            double period = 0;
            for (int k = 0; k < Period; k++) period += SwitchVoltage(k) * SwitchCurrent(k) * Dt;
            SwitchingLossResultPanel panel = (SwitchingLossResultPanel)Field(Host.Window, "m_switchingLossResultPanel");
            Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid grid = (Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid)Field(panel, "m_resultsGrid");
            double tonEnergy = 0, toffLoss = 0;
            string avgLoss = null;
            Host.On(() =>
            {
                tonEnergy = Value((string)grid[1, 5].Value);
                toffLoss = Value((string)grid[2, 2].Value);
                avgLoss = ((TextBox)Field(panel, "m_avgLoss")).Text;
            });
            Assert.InRange(tonEnergy, 0.97 * edge, edge);
            Assert.InRange(toffLoss, 0.97 * edge * 500e3, edge * 500e3);
            // Total: the mean of v x i over whole periods (13.25 W), 26.5 uJ per period.
            Assert.StartsWith("Avg Loss : ", avgLoss);
            Near(period * 500e3, Value(avgLoss.Substring(11)));
            Near(period, Value(Remote("switchLossTotalEnergy")));
            Assert.Equal(Value(SwitchingLoss.Results[2]), Value(Remote("switchLossAvgTonLoss")));
            // An I-Level above 10 % takes the edges from that level on: 25 % leaves out the first quarter of the rise.
            Host.Single(null, () => SwitchingLoss.SwitchingLossPercentageILevel = 25);
            Host.On(() => tonEnergy = Value((string)grid[1, 5].Value));
            Assert.InRange(tonEnergy, 0.8 * edge, 0.9 * edge);
        }

        [Fact]
        public void SwitchingLossWithTheSameChannelForVoltageAndCurrentShowsError301()
        {
            Host.Start(SwitchingWaveforms());
            try
            {
                Host.Single(Constants.SWITCHING_LOSS, () => PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource = "Ch1");
                Host.Wait(() => { lock (Host.Dialogs) return Host.Dialogs.Count > 0; }, 10);
                Assert.Equal("301", Remote("status"));
                lock (Host.Dialogs) Assert.Contains(Host.Dialogs, d => d.Contains("301"));
                Assert.False(PWR2App.Application.Sequencer.isSequencing());
            }
            finally
            {
                Host.On(() => PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource = "Ch2");
            }
        }
    
        [Fact]
        public void SwitchingLossOfAPChannelDeviceInFreeRunKeepsItsEdgeEnergies()
        {
            // The switching waveforms negated, as a P-channel device gives them; Run for two passes or more, Stop.
            Host.Start(Samples(Dt, Points, k => -SwitchVoltage(k), k => -SwitchCurrent(k)));
            List<string> tonLoss = new List<string>();
            Action<string, string, string> sent = (name, old, value) => { if (name == "switchLossAvgTonLoss") lock (tonLoss) tonLoss.Add(value); };
            AILRemoteVariableDispatcher.RemoteDispatcher.VariableChanged += sent;
            try
            {
                Host.On(() =>
                {
                    PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.SWITCHING_LOSS;
                    SwitchingLoss.SwitchingLossrdsOnValueEnabled = false;
                    SwitchingLoss.SwitchingLossPercentageILevel = 5;
                    SwitchingLoss.SwitchingLossNPchannel = "P-Channel";
                    Host.Click(Host.Window.AppSequencerControl.RunBtnHandle);
                });
                Host.Wait(() => { lock (tonLoss) return tonLoss.Count >= 2 || !PWR2App.Application.Sequencer.isSequencing(); }, 60);
                Host.On(() => Host.Click(Host.Window.AppSequencerControl.RunBtnHandle));
                Host.Wait(() => !PWR2App.Application.Sequencer.isSequencing(), 60);
                double edge = Ramp * Dt * IOn * (VOff / 2 - (VOff - IOn * ROn) / 3);
                lock (tonLoss)
                {
                    Assert.True(tonLoss.Count >= 2, string.Join(" | ", tonLoss));
                    foreach (string loss in tonLoss) Assert.InRange(Value(loss), 0.97 * edge * 500e3, edge * 500e3);
                }
            }
            finally
            {
                AILRemoteVariableDispatcher.RemoteDispatcher.VariableChanged -= sent;
                Host.On(() => SwitchingLoss.SwitchingLossNPchannel = "N-Channel");
            }
        }

        [Fact]
        public void SwitchingLossAbsoluteRefLevelIsSentToTheRemote()
        {
            Host.Start(SwitchingWaveforms());
            Host.On(() => SwitchingLoss.SwitchingLossAbsoluteRefLevel = 42);
            Assert.Equal("42", Remote("switchLossAbsRefLevel"));
        }
    
        // ------------------------------------------------------------------ RDS(on)

        [Fact]
        public void RdsOnRunGivesTheOnStateResistanceBetweenTheCursors()
        {
            Host.Start(SwitchingWaveforms());
            DynamicResistanceAlgo rdsOn = (DynamicResistanceAlgo)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm(Constants.RDS_ON);
            Host.On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.RDS_ON);
            // The user puts the cursors on the conduction time of the first period (0.6 us to 1.4 us) when asked to.
            GpibDevice scope = new GpibDevice(null, 0);
            scope.send("CURSOR:VBARS:POSITION1 0.6E-6");
            scope.send("CURSOR:VBARS:POSITION2 1.4E-6");
            Host.On(() => Host.Click(Host.Window.AppSequencerControl.RunBtnHandle));
            Host.Wait(() => rdsOn.ResultsThroughCursor && rdsOn.getDynamicResistanceMaxOfAvgRDSOn().RealValue > 0, 120);
            Host.On(() => Host.Click(Host.Window.AppSequencerControl.RunBtnHandle));
            Host.Wait(() => !PWR2App.Application.Sequencer.isSequencing(), 60);

            RdsOnResultPanel panel = (RdsOnResultPanel)Field(Host.Window, "m_rdsOnResultPanel");
            Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid grid = (Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid)Field(panel, "m_resultTable");
            Host.On(() =>
            {
                for (int row = 1; row <= 2; row++)
                    for (int column = 2; column <= 4; column++)
                        Near(ROn, Value((string)grid[row, column].Value));
            });
            lock (Host.Dialogs) Assert.Contains(Host.Dialogs, d => d.ToLowerInvariant().Contains("cursor"));
        }
    
        // ------------------------------------------------------------------ dv/dt, di/dt

        /// <summary>A slope as shown ("100.0 mV/ns", "-50.00 V/us") in units per second.</summary>
        static double Slope(string shown)
        {
            string per = shown.Substring(shown.LastIndexOf('/') + 1).Trim();
            return Value(shown) / (per == "s" ? 1 : Math.Pow(1000, "pnum".IndexOf(per[0]) - 4));
        }

        /// <summary>Trapezoid of 2 us: 0 V, rising 10 V in 100 ns from 0.5 us, 10 V, falling in 200 ns from 1.5 us,
        /// 5 periods at 1 ns on Ch1; the same shape of 2 A on Ch2.</summary>
        static double Trapezoid(int k)
        {
            int p = k % Period;
            return p < 500 ? 0 : p < 600 ? (p - 500) / 100.0 : p < 1500 ? 1 : p < 1700 ? 1 - (p - 1500) / 200.0 : 0;
        }

        static string TrapezoidWaveforms()
        {
            return Samples(Dt, Points, k => 10 * Trapezoid(k), k => 2 * Trapezoid(k));
        }

        /// <summary>Sets the result panel's edge number and high/low levels (in %) and presses its Update.</summary>
        static void Update(NavigationBaseResult panel, int edge, double high, double low)
        {
            Host.On(() =>
            {
                ((PWRMPKControl)Field(panel.Pane, "m_beltaraDisplayEdgeNumber")).Model.Value = edge;
                ((PWRMPKControl)Field(panel.Pane, "m_beltaraDisplayRefLevel")).Model.Value = high;
                ((PWRMPKControl)Field(panel.Pane, "m_beltaraDisplayHysteresis")).Model.Value = low;
                Host.Click((Control)Field(panel.Pane, "m_update"));
            });
        }

        /// <summary>A result panel of the application window and the slope its table shows.</summary>
        class NavigationBaseResult
        {
            public readonly Control Pane;
            public NavigationBaseResult(string field) { Pane = (Control)Field(Host.Window, field); }
            public double Shown
            {
                get
                {
                    string text = null;
                    Host.On(() => text = (string)((Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid)Field(Pane, "m_resultTable"))[1, 0].Value);
                    return Slope(text);
                }
            }
        }

        [Fact]
        public void DvDtGivesTheSlopeOfTheChosenEdgeBetweenTheLevels()
        {
            Host.Start(TrapezoidWaveforms());
            Host.Single(Constants.DV_DT, null);
            NavigationBaseResult panel = new NavigationBaseResult("m_dvdtResultPanel");
            // Edge 1 rises 10 V in 100 ns: 8 V from 10 % to 90 % in 80 ns.
            Near(1e8, panel.Shown);
            // Edge 2 falls 10 V in 200 ns: 6 V from 80 % to 20 % in 120 ns.
            Update(panel, 2, 80, 20);
            Near(-5e7, panel.Shown);
        }

        [Fact]
        public void DvDtWithTheLowLevelAboveTheHighLevelShowsError452()
        {
            Host.Start(TrapezoidWaveforms());
            Host.Single(Constants.DV_DT, null);
            NavigationBaseResult panel = new NavigationBaseResult("m_dvdtResultPanel");
            lock (Host.Dialogs) Host.Dialogs.Clear();
            Update(panel, 1, 30, 40);
            Host.Wait(() => { lock (Host.Dialogs) return Host.Dialogs.Count > 0; }, 10);
            lock (Host.Dialogs) Assert.Contains(Host.Dialogs, d => d.Contains("Low level cannot be greater than high level"));
            Near(1e8, panel.Shown);
        }

        [Fact]
        public void DiDtGivesTheSlopeOfTheCurrentEdge()
        {
            Host.Start(TrapezoidWaveforms());
            Host.Single(Constants.DI_DT, null);
            NavigationBaseResult panel = new NavigationBaseResult("m_didtResultPanel");
            // Edge 1 rises 2 A in 100 ns: 1.6 A from 10 % to 90 % in 80 ns.
            Near(2e7, panel.Shown);
            // Edge 2 falls 2 A in 200 ns: 1.2 A from 80 % to 20 % in 120 ns.
            Update(panel, 2, 80, 20);
            Near(-1e7, panel.Shown);

            // The reference level type set to Absolute elsewhere (not by this panel's drop-down): the level
            // displays take the ampere limits and units.
            CTRAlgorithm ctr = (CTRAlgorithm)PWR2App.Application.ResultController.CTRResultsInterface;
            try
            {
                Host.On(() => ctr.setCTRRefLevelType("Absolute"));
                Host.On(() =>
                {
                    PWRMPKControl level = (PWRMPKControl)Field(panel.Pane, "m_beltaraDisplayRefLevel");
                    Assert.Equal("A", level.Model.Units);
                    Assert.Equal(5990, level.Model.MaximumValue);
                });
            }
            finally
            {
                Host.On(() => ctr.setCTRRefLevelType("Percentage"));
            }
        }

        // ------------------------------------------------------------------ hi-power finder

        static readonly double[] CycleCurrent = { 10, 12, 8, 14, 6 };

        /// <summary>Peak of v x i on an edge: i = I s, v = 100 - (100 - I R) s, highest at s = 50 / (100 - I R).</summary>
        static double EdgePeak(double current)
        {
            return current * VOff * VOff / (4 * (VOff - current * ROn));
        }

        [Fact]
        public void HiPowerFinderListsTheSwitchingPeaksByPowerAndSearchesARange()
        {
            // The switching waveforms with 10, 12, 8, 14 and 6 A in the five periods.
            Host.Start(Samples(Dt, Points, k => VOff * (1 - On(k)) + CycleCurrent[k / Period] * On(k) * ROn, k => CycleCurrent[k / Period] * On(k)));
            Host.Single(Constants.HI_POWER_FINDER, null);
            Control panel = (Control)Field(Host.Window, "m_highPowerFinderResultPanel");
            Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid peaks = (Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid)Field(panel, "m_peakValueGrid");
            Func<double[]> rows = () =>
            {
                List<double> shown = new List<double>();
                Host.On(() => { for (int i = 0; i < peaks.RowsCount; i++) shown.Add(Value((string)peaks[i, 0].Value)); });
                return shown.ToArray();
            };
            Host.Wait(() => rows().Length > 0, 30);
            // Every edge but the last one (which has no next edge), highest first: 14, 14, 12, 12, 10, 10, 8, 8, 6 A.
            double[] expected = { 14, 14, 12, 12, 10, 10, 8, 8, 6 };
            double[] found = rows();
            Assert.Equal(expected.Length, found.Length);
            for (int i = 0; i < expected.Length; i++) Near(EdgePeak(expected[i]), found[i]);
            // Next, Next: the cursor goes from the 14 A turn-on peak to the 14 A turn-off peak and then to the 12 A
            // turn-on peak (6.525 us, 7.525 us, 2.525 us).
            GpibDevice scope = new GpibDevice(null, 0);
            Func<double> cursor = () => double.Parse(scope.getReplyForQuery("CURSOR:VBARS:POSITION1?"), CultureInfo.InvariantCulture);
            Assert.InRange(cursor(), 6.523e-6, 6.527e-6);
            Host.On(() => Host.Click((Control)Field(panel, "m_next")));
            Assert.InRange(cursor(), 7.523e-6, 7.527e-6);
            Host.On(() => Host.Click((Control)Field(panel, "m_next")));
            Assert.InRange(cursor(), 2.523e-6, 2.527e-6);
            // Zoom: the zoom window is centred on the peak at 2.525 us (25.25 % of the record).
            Host.On(() =>
            {
                CheckBox zoom = (CheckBox)Field(panel, "m_zoomCheck");
                Host.Click(zoom);
                Assert.True(zoom.Checked);
            });
            Assert.Equal("1", scope.getReplyForQuery("ZOOM:STATE?"));
            Assert.Equal(25.25, double.Parse(scope.getReplyForQuery("ZOOM:HORIZONTAL:POSITION?"), CultureInfo.InvariantCulture), 2);
            // The same on a PC whose culture writes a decimal comma (de-DE): zoom off and on again places the cursor and
            // the zoom window as before.
            Host.On(() =>
            {
                CultureInfo own = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    CheckBox zoom = (CheckBox)Field(panel, "m_zoomCheck");
                    Host.Click(zoom);
                    Host.Click(zoom);
                    Assert.True(zoom.Checked);
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = own;
                }
            });
            Assert.InRange(cursor(), 2.523e-6, 2.527e-6);
            Assert.Equal(25.25, double.Parse(scope.getReplyForQuery("ZOOM:HORIZONTAL:POSITION?"), CultureInfo.InvariantCulture), 2);

            // Next Pair: the turn-on and turn-off peaks of the 12 A period; on time 1 us, energy between them.
            Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid pair = (Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid)Field(panel, "m_cursorGrid");
            string onTime = null, energy = null;
            Host.On(() =>
            {
                Host.Click((Control)Field(panel, "m_nextPair"));
                onTime = (string)pair[1, 2].Value;
                energy = (string)pair[2, 2].Value;
            });
            double between = 0;
            for (int k = 2525; k <= 3525; k++) between += (VOff * (1 - On(k)) + 12 * On(k) * ROn) * 12 * On(k) * Dt;
            Near(1e-6, Value(onTime));
            Near(between, Value(energy));

            // Range 200 W to 260 W, Update: the 10 A and 8 A peaks.
            Host.On(() =>
            {
                ((PWRMPKControl)Field(panel, "m_rangeStart")).Model.Value = 200;
                ((PWRMPKControl)Field(panel, "m_rangeEnd")).Model.Value = 260;
                Host.Click((Control)Field(panel, "m_update"));
            });
            found = rows();
            Assert.Equal(4, found.Length);
            Near(EdgePeak(10), found[1]);
            Near(EdgePeak(8), found[2]);
            // The cursor goes to the first row, the 10 A turn-on peak (0.525 us); Next to the 10 A turn-off peak (1.525 us).
            Assert.InRange(cursor(), 0.523e-6, 0.527e-6);
            Host.On(() => Host.Click((Control)Field(panel, "m_next")));
            Assert.InRange(cursor(), 1.523e-6, 1.527e-6);

            // A click on the grid that leaves no row selected enables Prev; Prev then leaves the cursor where it is.
            double before = cursor();
            Host.On(() =>
            {
                peaks.Selection.Clear();
                Host.Click(peaks);
                Host.Click((Control)Field(panel, "m_prev"));
            });
            Assert.Equal(before, cursor());
        }
    }
}
