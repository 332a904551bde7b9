// Stand-in for the instrument's GPIB client library (beltara.api.gpib): every GpibDevice talks to the one
// SimulatedInstrument (SimulatedInstrument.cs), which stands in for the oscilloscope itself.
using System;

namespace beltara.api.gpib
{
	public class GpibErrorException : Exception
	{
		public GpibErrorException() { }
		public GpibErrorException(string message) : base(message) { }
	}

	public class GpibTimeoutException : Exception
	{
		public GpibTimeoutException() { }
		public GpibTimeoutException(string message) : base(message) { }
	}

	/// <summary>A device on the bus: commands and queries go to the simulated instrument.</summary>
	public class GpibDevice
	{
		private readonly GpibBus bus;
		private int eotMode = 1;

		public GpibDevice(string resource, int address)
		{
			Address = address;
			bus = new GpibBus(this);
		}

		public int Timeout { get; set; } = 10;
		public int Address { get; set; }
		public GpibBus GpibBus { get { return bus; } }
		/// <summary>0: the next send is not the end of the message (a data block follows).</summary>
		public int EotMode { get { return eotMode; } set { eotMode = value; } }
		public string DefaultDeseValue { get { return "255"; } }
		public string DefaultEseValue { get { return "0"; } }
		public string DefaultSreValue { get { return "0"; } }

		public void send(string command) { SimulatedInstrument.Write(command); }

		public string getReplyForQuery(string query) { return SimulatedInstrument.Query(query); }

		/// <summary>The reply to the query last sent.</summary>
		public string receive()
		{
			string reply = SimulatedInstrument.TakeReply();
			if (reply == null) throw new GpibTimeoutException("No reply to read (timeout " + Timeout + ")");
			return reply;
		}

		/// <summary>Prepares a binary read of the reply last queried.</summary>
		public void receiveSetup() { }

		public int readBytes(sbyte[] buf, int max)
		{
			int n = SimulatedInstrument.ReadOutput(buf, 0, max);
			if (n == 0) throw new GpibTimeoutException("No data to read (timeout " + Timeout + ")");
			return n;
		}

		public void writeBytes(sbyte[] buf, int count) { SimulatedInstrument.WriteBytes(buf, count); }

		public void devClear() { SimulatedInstrument.DeviceClear(); }
		public void offline() { }
		/// <summary>Exclusive use of the instrument until unlock (other threads wait).</summary>
		public void lock_Renamed() { System.Threading.Monitor.Enter(SimulatedInstrument.SyncRoot); }
		public void unlock() { if (System.Threading.Monitor.IsEntered(SimulatedInstrument.SyncRoot)) System.Threading.Monitor.Exit(SimulatedInstrument.SyncRoot); }

		/// <summary>User and variable events queued on the instrument (none are raised by a simulated front panel).</summary>
		public string transferUserEvents() { return ""; }
		public string transferVariableEvents() { return ""; }
	}

	/// <summary>Binary data transfers of the device's bus: IEEE-488.2 block data, 16-bit big-endian samples.</summary>
	public class GpibBus
	{
		private readonly GpibDevice device;
		internal GpibBus(GpibDevice device) { this.device = device; }

		public int EotMode { get; set; } = 1;
		public int gpibAddressGet() { return device.Address; }
		/// <summary>Status word: END (0x2000) once the instrument's output is read out.</summary>
		public int ibsta() { return SimulatedInstrument.OutputPending ? 0x0100 : 0x2100; }

		public void readDataBytes(sbyte[] buf, int count) { SimulatedInstrument.ReadOutput(buf, 0, count); }
		public void writeDataBytes(sbyte[] buf, int count) { SimulatedInstrument.WriteBytes(buf, count); }

		public void readDataShorts(short[] buf, int count) { Read(count, 2, 1, 0, (i, v) => buf[i] = (short)v); }
		public void readDataShorts(int[] buf, int count) { Read(count, 2, 1, 0, (i, v) => buf[i] = (int)v); }
		public void readDataShorts(float[] buf, int count) { Read(count, 2, 1, 0, (i, v) => buf[i] = (float)v); }
		public void readDataShorts(double[] buf, int count) { Read(count, 2, 1, 0, (i, v) => buf[i] = v); }

		/// <summary>Reads 4-byte floats and stores (value + offset) x scale.</summary>
		public void readDataDoubles(short[] buf, int count, double scale, double offset) { Read(count, 4, scale, offset, (i, v) => buf[i] = (short)Math.Round(v)); }
		public void readDataDoubles(int[] buf, int count, double scale, double offset) { Read(count, 4, scale, offset, (i, v) => buf[i] = (int)Math.Round(v)); }
		public void readDataDoubles(float[] buf, int count, double scale, double offset) { Read(count, 4, scale, offset, (i, v) => buf[i] = (float)v); }
		public void readDataDoubles(double[] buf, int count, double scale, double offset) { Read(count, 4, scale, offset, (i, v) => buf[i] = v); }

		public void writeDataShorts(short[] buf, int count) { Write(count, i => buf[i]); }
		public void writeDataShorts(int[] buf, int count) { Write(count, i => buf[i]); }
		public void writeDataShorts(float[] buf, int count) { Write(count, i => buf[i]); }
		public void writeDataShorts(double[] buf, int count) { Write(count, i => buf[i]); }

		private static void Read(int count, int width, double scale, double offset, Action<int, double> store)
		{
			sbyte[] raw = new sbyte[count * width];
			int got = SimulatedInstrument.ReadOutput(raw, 0, raw.Length) / width;
			if (got < count) throw new GpibTimeoutException("Block shorter than " + count + " samples");
			byte[] b = (byte[])(Array)raw;
			for (int i = 0; i < count; i++)
			{
				double v;
				if (width == 2) v = (short)((b[2 * i] << 8) | b[2 * i + 1]);
				else
				{
					byte[] f = { b[4 * i + 3], b[4 * i + 2], b[4 * i + 1], b[4 * i] };
					v = BitConverter.ToSingle(f, 0);
				}
				store(i, (v + offset) * scale);
			}
		}

		private static void Write(int count, Func<int, double> sample)
		{
			sbyte[] raw = new sbyte[count * 2];
			for (int i = 0; i < count; i++)
			{
				short s = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(sample(i))));
				raw[2 * i] = (sbyte)(s >> 8);
				raw[2 * i + 1] = (sbyte)(s & 0xFF);
			}
			SimulatedInstrument.WriteBytes(raw, raw.Length);
		}
	}
}
