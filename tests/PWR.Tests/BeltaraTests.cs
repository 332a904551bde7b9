using System;
using System.IO;
using System.Text;
using beltara.api.gpib;
using beltara.api.tds.waveform;
using beltara.apps.dso.algo.wam;
using beltara.apps.dso.algo.wam.interfaces;
using beltara.apps.dso.algo.wam.util;
using beltara.apps.dso.proxies;
using beltara.dso.meas.utilities;
using beltara.dso.spectral.meas;
using beltara.gpib.debug;
using beltara.tds.proxies;
using beltara.util;
using Xunit;

namespace PWR.Tests
{
    /// <summary>The instrument framework of 002 (beltara) as the model's measurements drive it: the edge finding
    /// (WAM) and the windowed FFT of the spectral analysis.</summary>
    public class BeltaraTests
    {
        const int Points = 1000;
        const double Dt = 1e-6;
        const double VoltsPerLevel = 0.001;

        /// <summary>A record of 1000 samples at 1 us, 1 mV per digitizing level.</summary>
        static StaticAllocatedShortWaveform Record(Func<int, double> volts)
        {
            StaticAllocatedShortWaveform wfm = new StaticAllocatedShortWaveform(Points);
            wfm.HorizontalScale = Dt;
            wfm.HorizontalOffset = 0;
            wfm.VerticalScale = VoltsPerLevel;
            wfm.VerticalOffset = 0;
            for (int i = 0; i < Points; i++)
            {
                wfm.data[i] = (short)Math.Round(volts(i) / VoltsPerLevel);
            }
            return wfm;
        }

        /// <summary>What the measurements do before each search (ModulationAnalysisAlgorithm.initializeWAM):
        /// no carry-over, all WAMs reset, then channel, record and a hysteresis of 10 % of the peak-to-peak.</summary>
        static void Prepare(ConstructionWAMInterface wam, sbyte channel, Waveform wfm)
        {
            WfmChunkInfo.getWfmChunkInfo(channel).CarryoverFlag = false;
            WAMController.resetAll();
            wam.setChannel(channel);
            wam.Waveform = wfm;
            wam.isHysteresisInVolt(false);
            wam.Hysteresis = 10;
        }

        [Fact]
        public void SingleEdgeFindingGivesTheEdgesOfASquareWave()
        {
            // -1 V from 0, +1 V from 250, -1 V from 500, +1 V from 750.
            StaticAllocatedShortWaveform wfm = Record(i => (i / 250) % 2 == 0 ? -1.0 : 1.0);
            ConstructionWAMInterface wam = WAMController.getConstructionWAMController(WAMConstants_Fields.SEFA);
            Prepare(wam, WAMConstants_Fields.CH1, wfm);
            double[] times = new double[10];
            int[] indices = new int[10];
            wam.setEdgeBuffer(times);
            wam.EdgeIndexBuffer = indices;
            wam.isEdgeIndexrequired(true);
            wam.setRefLevelID(WAMConstants_Fields.MID_EDGE);
            wam.setRefLevel(50);
            wam.setSlope(WAMConstants_Fields.BOTH_SLOPE);

            WAMController.ExecuteWAMController.executeEdgeFinding();

            ResultWAMInterface result = WAMController.ResultWAMController;
            Assert.Equal(3, result.NumEdgesInBufferOne);
            Assert.Equal(WAMConstants_Fields.RISE_SLOPE, result.FirstEdgeOneType);
            Assert.Equal(new[] { 250, 500, 750 }, new[] { indices[0], indices[1], indices[2] });
            // Each edge is timed where the step crosses the far side of the hysteresis band (0 V +- 0.1 V):
            // 55 % of the way from the sample before the step to the step.
            for (int e = 0; e < 3; e++)
            {
                Assert.InRange(times[e], (249.55 + 250 * e - 0.001) * Dt, (249.55 + 250 * e + 0.001) * Dt);
            }

            // The next chunk, straight after the first, as the chunked measurements feed it (carry-over kept, counts
            // reset): it starts with a fall at its first sample, right after the samples carried over.
            StaticAllocatedShortWaveform second = Record(i => (i / 250) % 2 == 0 ? -1.0 : 1.0);
            second.HorizontalOffset = Points * Dt;
            result.resetForChunk();
            wam.Waveform = second;
            WAMController.ExecuteWAMController.executeEdgeFinding();

            Assert.Equal(4, result.NumEdgesInBufferOne);
            Assert.Equal(WAMConstants_Fields.FALL_SLOPE, result.FirstEdgeOneType);
            Assert.Equal(new[] { 0, 250, 500, 750 }, new[] { indices[0], indices[1], indices[2], indices[3] });
            // The fall is timed from the last carried sample, one sample before the chunk.
            for (int e = 0; e < 4; e++)
            {
                Assert.InRange(times[e], (999.55 + 250 * e - 0.001) * Dt, (999.55 + 250 * e + 0.001) * Dt);
            }
        }

        /// <summary>An edge finder on Ch2 over -1 V, rising over 10 samples from 200, +1 V, falling from 500, -1 V,
        /// rising again from 800.</summary>
        static WAMController ThreeEdgeFinder()
        {
            StaticAllocatedShortWaveform wfm = Record(i =>
                i < 200 ? -1.0 : i < 210 ? -1.0 + 0.2 * (i - 200) :
                i < 500 ? 1.0 : i < 510 ? 1.0 - 0.2 * (i - 500) :
                i < 800 ? -1.0 : i < 810 ? -1.0 + 0.2 * (i - 800) : 1.0);
            WAMController wam = new WAMController(WAMConstants_Fields.TEFA);
            Prepare(wam, WAMConstants_Fields.CH2, wfm);
            return wam;
        }

        [Fact]
        public void TripleEdgeFindingGivesTheEdgesAtThreeLevels()
        {
            WAMController wam = ThreeEdgeFinder();
            double[] low = new double[10], mid = new double[10], high = new double[10];
            wam.setEdgeBuffer(low, mid, high);
            wam.setRefLevelID(WAMConstants_Fields.LOW_EDGE, WAMConstants_Fields.MID_EDGE, WAMConstants_Fields.HIGH_EDGE);
            wam.setRefLevel(10, 50, 90);
            wam.setSlope(WAMConstants_Fields.BOTH_SLOPE, WAMConstants_Fields.BOTH_SLOPE, WAMConstants_Fields.BOTH_SLOPE);

            wam.executeEdgeFinding();

            Assert.Equal(3, wam.NumEdgesInBufferOne);
            Assert.Equal(3, wam.NumEdgesInBufferTwo);
            Assert.Equal(3, wam.NumEdgesInBufferThree);
            foreach (int e in new[] { 0, 2 })
            {
                // Rising edges: on the ramp, the low level first.
                double start = (e == 0 ? 200 : 800) * Dt, stop = start + 10 * Dt;
                Assert.InRange(low[e], start, stop);
                Assert.True(low[e] < mid[e] && mid[e] < high[e]);
                Assert.InRange(high[e], start, stop);
            }
            // The falling edge: on the ramp down, the high level first.
            Assert.InRange(high[1], 500 * Dt, 510 * Dt);
            Assert.True(high[1] < mid[1] && mid[1] < low[1]);
            Assert.InRange(low[1], 500 * Dt, 510 * Dt);

            // The next chunk, straight after the first, which ended at +1 V: a step down to -1 V at its first
            // sample, then a ramp up from 200.
            StaticAllocatedShortWaveform second = Record(i => i < 200 ? -1.0 : i < 210 ? -1.0 + 0.2 * (i - 200) : 1.0);
            second.HorizontalOffset = Points * Dt;
            wam.resetForChunk();
            wam.Waveform = second;
            wam.executeEdgeFinding();

            Assert.Equal(2, wam.NumEdgesInBufferOne);
            Assert.Equal(2, wam.NumEdgesInBufferTwo);
            Assert.Equal(2, wam.NumEdgesInBufferThree);
            // The step down, timed from the last carried sample: between it and the first sample, the high level
            // first.
            Assert.InRange(high[0], 999 * Dt, 1000 * Dt);
            Assert.True(high[0] < mid[0] && mid[0] < low[0]);
            Assert.InRange(low[0], 999 * Dt, 1000 * Dt);
            Assert.InRange(mid[1], 1200 * Dt, 1210 * Dt);
        }

        [Fact]
        public void TripleEdgeFindingKeepsEachLevelWithItsIDInAnyOrder()
        {
            // The same record: rising from 200, falling from 500, rising from 800. The middle level
            // first, searched both ways; the low level rising only; the high level falling only.
            WAMController wam = ThreeEdgeFinder();
            double[] mid = new double[10], low = new double[10], high = new double[10];
            wam.setEdgeBuffer(mid, low, high);
            wam.setRefLevelID(WAMConstants_Fields.MID_EDGE, WAMConstants_Fields.LOW_EDGE, WAMConstants_Fields.HIGH_EDGE);
            wam.setRefLevel(50, 10, 90);
            wam.setSlope(WAMConstants_Fields.BOTH_SLOPE, WAMConstants_Fields.RISE_SLOPE, WAMConstants_Fields.FALL_SLOPE);

            wam.executeEdgeFinding();

            Assert.Equal(3, wam.NumEdgesInBufferOne);
            Assert.Equal(2, wam.NumEdgesInBufferTwo);
            Assert.Equal(1, wam.NumEdgesInBufferThree);
            Assert.True(low[0] < mid[0] && mid[0] < 210 * Dt && low[1] < mid[2] && mid[2] < 810 * Dt);
            Assert.True(500 * Dt < high[0] && high[0] < mid[1] && mid[1] < 510 * Dt);
        }

        /// <summary>The window as FftHandler sets it up.</summary>
        static WindowSelector Window(string type)
        {
            WindowSelector window = new WindowSelector("Rectangular", Points);
            window.setRectangle(new WindowRectangular("aRectWindow", Points));
            window.setGaussian(new WindowGaussian("aGaussWindow", Points));
            window.setPickerd(new WindowPickerd("aBeltaraWindow", Points));
            window.setCosineSeries(new WindowCosineSeries("aCosWindow", Points));
            window.Length = Points;
            Array.Clear(window.Data, 0, Points);
            window.Type = "";
            window.Type = type;
            return window;
        }

        /// <summary>The FFT as FftHandler sets it up.</summary>
        static FftZeroFillMixedRadix Fft()
        {
            FftZeroFillMixedRadix fft = new FftZeroFillMixedRadix("Myalgo", Points, 100, 2, 10);
            fft.setFftLength(Points);
            fft.SampleRate = 1 / Dt;
            return fft;
        }

        [Fact]
        public void WindowedFftPeaksAtTheSineFrequency()
        {
            // 0.5 V at 50 kHz, sampled at 1 MS/s: 50 periods in the record.
            StaticAllocatedShortWaveform wfm = Record(i => 0.5 * Math.Sin(2 * Math.PI * 50e3 * i * Dt));

            // Set up as FftHandler does, run as SpectralAnalysisAlgorithm does.
            FftZeroFillMixedRadix fft = Fft();
            WindowSelector window = Window("Hanning");
            fft.execute(wfm, window);
            AssertPeak(fft, 50e3, 0.5);

            // The same sine handed over as samples in volts, on an FFT that has not run on a waveform before.
            double[] volts = new double[Points];
            for (int i = 0; i < Points; i++)
            {
                volts[i] = 0.5 * Math.Sin(2 * Math.PI * 50e3 * i * Dt);
            }
            fft = Fft();
            fft.execute(volts, Window("Hanning"));
            AssertPeak(fft, 50e3, 0.5);

            // 1000 samples asking for at least 1300 points: zero-filled to the next length of 2s and 5s (1600), the
            // peak lower by 1000 / 1600.
            fft = new FftZeroFillMixedRadix("Myalgo", 2 * Points, 100, 2, 10);
            fft.setFftLength(1300);
            fft.SampleRate = 1 / Dt;
            WindowSelector rectangular = new WindowSelector("Rectangular", 2 * Points);
            rectangular.setRectangle(new WindowRectangular("aRectWindow", 2 * Points));
            fft.execute(volts, rectangular);
            AssertPeak(fft, 50e3, 0.5 * Points / fft.getFftLength());
        }

        [Fact]
        public void WindowsDoNotDependOnWhatTheirDataHeldBefore()
        {
            // Flat top chosen after another window has filled the shared data: the same as computed afresh.
            WindowSelector window = Window("Hanning");
            window.execute();
            window.Type = "Flattop2";
            window.execute();
            float[] fresh = new WindowCosineSeries("Flattop2", Points).execute(Points, new float[Points]);
            for (int i = 0; i < Points; i++)
            {
                Assert.Equal(fresh[i], window.Data[i], 4);
            }

            // A Gaussian window of odd length: symmetric, rising to its middle, whatever the data held.
            float[] gauss = new float[5];
            for (int i = 0; i < gauss.Length; i++)
            {
                gauss[i] = 7f;
            }
            new WindowGaussian("aGaussWindow", 5).execute(5, gauss);
            Assert.Equal(gauss[0], gauss[4]);
            Assert.Equal(gauss[1], gauss[3]);
            Assert.True(0 < gauss[0] && gauss[0] < gauss[1] && gauss[1] < gauss[2]);
        }

        [Fact]
        public void ProxiesReadBackWhatTheInstrumentHolds()
        {
            GpibDevice scope = new GpibDevice(null, 0);
            // The instrument reports intensities as real numbers.
            scope.send("DISPLAY:INTENSITY:WAVEFORM 62.5");
            Assert.Equal(62, new DisplaySystemProxy(scope).getIntensity("WAVEFORM"));

            VideoTriggerProxy video = new VideoTriggerProxy(scope);
            video.setLine("A", 5);
            Assert.Equal(5, video.getLine("A"));

            // An unquoted reply that starts with a sign or a dot is taken as it is.
            Assert.Equal("-1.5", video.stripQuotes("-1.5"));
            Assert.Equal(".5", video.stripQuotes(".5"));
            Assert.Equal("V", video.stripQuotes("\"V\""));
        }

        [Fact]
        public void GpibCommanderShowsTheReplyToASentQuery()
        {
            GpibDevice scope = new GpibDevice(null, 0);
            scope.send("DISPLAY:INTENSITY:WAVEFORM 62.5");
            using (GpibCommander commander = new GpibCommander(scope))
            {
                commander.Controls.Find("JTextField1", true)[0].Text = "DISPLAY:INTENSITY:WAVEFORM?";
                commander.actionPerformed(commander.Controls.Find("SendButton", true)[0], EventArgs.Empty);
                Assert.Equal(scope.getReplyForQuery("DISPLAY:INTENSITY:WAVEFORM?"), commander.Controls.Find("ReplyArea", true)[0].Text.Trim());
            }
        }

        [Fact]
        public void FilterOrderFollowsItsDefaultSlope()
        {
            if (ScopeProxyRegistry.Registry == null)
            {
                ScopeProxyRegistry.createTDSProxies();
            }
            Assert.Equal(8, new FilterIIRBesselThompson("Filter1", "Lowpass", 1e6, "48 dB/oct", "CH1").FilterOrder);
        }

        [Fact]
        public void RecallLeavesAnotherSectionForItsOwner()
        {
            if (ScopeProxyRegistry.Registry == null)
            {
                ScopeProxyRegistry.createTDSProxies();
            }
            // The next lines of the setup belong to Filter2: neither Filter1 nor the scaling takes them.
            byte[] setup = Encoding.Default.GetBytes("[Filter2]\r\nState=On\r\n");
            using (StreamReader reader = new StreamReader(new MemoryStream(setup), Encoding.Default))
            {
                new FilterIIRBesselThompson("Filter1", "Lowpass", 1e6, "48 dB/oct", "CH1").recallFromReader(reader);
                new VerticalScalingStrategy(null).recallFromReader(reader);
                Assert.Equal("[Filter2]", reader.ReadLine());
                Assert.Equal("State=On", reader.ReadLine());
            }
        }

        static void AssertPeak(FftZeroFillMixedRadix fft, double frequency, double amplitude)
        {
            int peak = 0;
            double peakVolts = 0;
            for (int i = 1; i <= Points / 2; i++)
            {
                double volts = 2.0 * Math.Sqrt(fft.getRealX()[i] * fft.getRealX()[i] + fft.getImagX()[i] * fft.getImagX()[i]);
                if (volts > peakVolts)
                {
                    peak = i;
                    peakVolts = volts;
                }
            }
            Assert.Equal(frequency, peak * fft.FrequencyInterval, 6);
            Assert.InRange(peakVolts, amplitude - 0.01, amplitude + 0.01);
        }
    }
}
