// Stand-in for the oscilloscope itself: one simulated instrument shared by every GpibDevice and MWDM.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace beltara.api.gpib
{
	public static partial class SimulatedInstrument
	{
		public static readonly object SyncRoot = new object();

		/// <summary>A record: Y[i] at T0 + i x Dt.</summary>
		public class Waveform
		{
			public double[] Y; public double Dt; public double T0; public string YUnit; public string XUnit;
			public Waveform(double[] y, double dt, double t0, string yUnit, string xUnit)
			{ Y = y; Dt = dt; T0 = t0; YUnit = yUnit ?? "V"; XUnit = xUnit ?? "s"; }
		}

		private static readonly Dictionary<string, Waveform> stored = new Dictionary<string, Waveform>();
		private static readonly Queue<string> replies = new Queue<string>();
		private static readonly List<byte> output = new List<byte>();

		public static void Load(string dir) { }
		public static void Write(string command) { }
		public static string Query(string query) { return ""; }
		public static string TakeReply() { lock (SyncRoot) return replies.Count > 0 ? replies.Dequeue() : null; }
		public static bool OutputPending { get { lock (SyncRoot) return output.Count > 0; } }
		public static int ReadOutput(sbyte[] buf, int offset, int max) { return 0; }
		public static void WriteBytes(sbyte[] buf, int count) { }
		public static void DeviceClear() { }
		public static Waveform GetWaveform(string source) { return null; }
		public static void Store(string source, Waveform w) { }
		public static void Quantisation(Waveform w, out double scale, out double offset) { scale = 1; offset = 0; }
		public static short ToCount(double value, double scale, double offset) { return (short)Math.Round((value + offset) / scale); }
		public static void FindCrossings(double[] y, double level, double hysteresis, out List<double> rising, out List<double> falling)
		{ rising = new List<double>(); falling = new List<double>(); }
	}
}
