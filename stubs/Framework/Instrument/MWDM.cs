// Stand-in for the host's waveform data manager (Zalrotor.Scope.Applications.WDM.MWDM / MHeaderData): it hands
// out the simulated instrument's waveforms (SimulatedInstrument.cs) as 16-bit samples with their scaling.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using beltara.api.gpib;

namespace Zalrotor.Scope.Applications.WDM
{
	/// <summary>Header of the waveform last acquired for a source: value = data x dWfmVertScale - dWfmVertOff,
	/// t[i] = dHorizOff + i x dSampleInterval.</summary>
	public class MHeaderData
	{
		public long nNR_Point;
		public double dHorizOff;
		public double dSampleInterval;
		public double dWfmVertOff;
		public double dWfmVertScale;
		public string szYUnits = "";
		public string szXUnits = "";
	}

	/// <summary>Sources: Ch1-4 = 0-3, Math1-4 = 4-7, Ref1-4 = 8-11.</summary>
	public unsafe class MWDM
	{
		private readonly Dictionary<int, IntPtr> buffers = new Dictionary<int, IntPtr>();
		private readonly Dictionary<int, MHeaderData> headers = new Dictionary<int, MHeaderData>();
		private readonly Dictionary<string, float[]> edgeLevels = new Dictionary<string, float[]>();
		private readonly Dictionary<string, double[][]> edges = new Dictionary<string, double[][]>();
		private double[] lastValues = new double[0];
		private MHeaderData lastHeader = new MHeaderData();

		public static string SourceName(int id)
		{
			string[] kinds = { "CH", "MATH", "REF" };
			return id >= 0 && id < 12 ? kinds[id / 4] + (id % 4 + 1) : "CH1";
		}

		public bool MWDMInitialize() { return true; }

		/// <summary>The span startPercent..stopPercent of the source's record; null when the source holds no data.</summary>
		public short* MAcquireWfmRawDataInShort(int channelId, double startPercent, double stopPercent)
		{
			SimulatedInstrument.Waveform w = SimulatedInstrument.GetWaveform(SourceName(channelId));
			if (w == null) return null;
			int n = w.Y.Length;
			int start = (int)Math.Max(0, Math.Min(n, Math.Round(n * startPercent / 100.0)));
			int stop = (int)Math.Max(start, Math.Min(n, Math.Round(n * stopPercent / 100.0)));
			double scale, offset;
			SimulatedInstrument.Quantisation(w, out scale, out offset);
			IntPtr old;
			if (buffers.TryGetValue(channelId, out old)) Marshal.FreeHGlobal(old);
			IntPtr mem = Marshal.AllocHGlobal(Math.Max(1, stop - start) * sizeof(short));
			buffers[channelId] = mem;
			short* p = (short*)mem;
			lastValues = new double[stop - start];
			for (int i = start; i < stop; i++)
			{
				p[i - start] = SimulatedInstrument.ToCount(w.Y[i], scale, offset);
				lastValues[i - start] = w.Y[i];
			}
			lastHeader = headers[channelId] = new MHeaderData
			{
				nNR_Point = stop - start, dHorizOff = w.T0 + start * w.Dt, dSampleInterval = w.Dt,
				dWfmVertOff = offset, dWfmVertScale = scale, szYUnits = w.YUnit, szXUnits = w.XUnit
			};
			return p;
		}

		public MHeaderData MGetHeaderInfo(int channelId)
		{
			MHeaderData h;
			return headers.TryGetValue(channelId, out h) ? h : new MHeaderData();
		}

		/// <summary>Stores length samples from data[startIndex] into the reference (or channel) channelId;
		/// the first stored sample lies at firstSampleTime; value = data x vertScale + vertOffset (the callers pass the
		/// offset with the sign opposite to MHeaderData's).</summary>
		public void MExportWaveformToRef(int channelId, short* data, uint length, double vertOffset, double vertScale,
			double horizOffset, double sampleInterval, double firstSampleTime, int startIndex, string xUnits, string yUnits)
		{
			double[] y = new double[length];
			int s = Math.Max(0, startIndex);
			for (int i = 0; i < length; i++) y[i] = data[s + i] * vertScale + vertOffset;
			SimulatedInstrument.Store(SourceName(channelId), new SimulatedInstrument.Waveform(y, sampleInterval, firstSampleTime, yUnits, xUnits));
		}

		/// <summary>Registers a level (with hysteresis) for edge finding on the waveform last acquired.</summary>
		public void MAddEdgeLevel(float level, float hysteresis, int edgeType, string name)
		{
			edgeLevels[name] = new float[] { level, hysteresis, edgeType };
		}

		public void MExecuteEdgeFinding()
		{
			edges.Clear();
			foreach (KeyValuePair<string, float[]> e in edgeLevels)
			{
				List<double> rise, fall;
				SimulatedInstrument.FindCrossings(lastValues, e.Value[0], e.Value[1], out rise, out fall);
				edges[e.Key] = new double[][] { rise.ToArray(), fall.ToArray() };
			}
		}

		public long MGetNumberOfRisingEdges(string name) { return Edges(name, 0).Length; }
		public long MGetNumberOfFallingEdges(string name) { return Edges(name, 1).Length; }
		public double* MGetRisingEdgesIndex(string name) { return Pin(name + "/ri", Edges(name, 0), false); }
		public double* MGetFallingEdgesIndex(string name) { return Pin(name + "/fi", Edges(name, 1), false); }
		public double* MGetRisingEdges(string name) { return Pin(name + "/rt", Edges(name, 0), true); }
		public double* MGetFallingEdges(string name) { return Pin(name + "/ft", Edges(name, 1), true); }

		private double[] Edges(string name, int kind)
		{
			double[][] e;
			return edges.TryGetValue(name, out e) ? e[kind] : new double[0];
		}

		private readonly Dictionary<string, IntPtr> edgeBuffers = new Dictionary<string, IntPtr>();

		private double* Pin(string key, double[] index, bool asTime)
		{
			IntPtr old;
			if (edgeBuffers.TryGetValue(key, out old)) Marshal.FreeHGlobal(old);
			IntPtr mem = Marshal.AllocHGlobal(Math.Max(1, index.Length) * sizeof(double));
			edgeBuffers[key] = mem;
			double* p = (double*)mem;
			for (int i = 0; i < index.Length; i++)
				p[i] = asTime ? lastHeader.dHorizOff + index[i] * lastHeader.dSampleInterval : index[i];
			return p;
		}
	}
}
