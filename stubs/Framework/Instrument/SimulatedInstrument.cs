// Stand-in for the oscilloscope itself: one simulated instrument shared by every GpibDevice and MWDM.
// It keeps every setting it is sent ("HEADER:PATH value") and answers its query (headers off, plain invariant
// numbers), takes its channels from waveform files (Load), computes math waveforms and measurements from them,
// and serves them through the WFMOUTPRE/DATA/CURVE queries and the waveform data manager (MWDM.cs).
// Waveform files: DIR/CH1.csv..CH4.csv and REF1.csv..REF4.csv, one "time,value" row per sample at a fixed sample
// interval (lines that are not two numbers, such as a heading, are skipped).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace beltara.api.gpib
{
	/// <summary>
	/// Simulates the oscilloscope with static state that every public entry point guards with a
	/// lock on SyncRoot. Write and Query pass a command line to Execute, which splits it at
	/// semicolons, expands short headers to long keys, continues relative headers from the previous
	/// path, then stores settings through Command or answers through Answer, which falls back to
	/// Default for keys never set. Write queues any answer for TakeReply, while Query joins the
	/// answers and throws GpibTimeoutException when there are none. A CURVE query puts its binary
	/// block into an output buffer that ReadOutput drains, and a CURVE command with a block header
	/// makes WriteBytes collect raw bytes up to the announced length before storing them as a
	/// record. While running, the acquisition count grows with elapsed time at 100 per second,
	/// errors become numbered events read through ALLEV, EVENT and EVMSG, and MATH sources are
	/// parsed again from their DEFINE text on each request.
	/// </summary>
	public static class SimulatedInstrument
	{
		public static readonly object SyncRoot = new object();
		private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		private const string NoValue = "9.91E37";   // what the instrument answers for a measurement it cannot make

		/// <summary>A record: Y[i] at T0 + i x Dt.</summary>
		public class Waveform
		{
			public double[] Y; public double Dt; public double T0; public string YUnit; public string XUnit;
			public Waveform(double[] y, double dt, double t0, string yUnit, string xUnit)
			{ Y = y; Dt = dt; T0 = t0; YUnit = yUnit ?? "V"; XUnit = xUnit ?? "s"; }
			public Waveform With(double[] y, string yUnit) { return new Waveform(y, Dt, T0, yUnit, XUnit); }
		}

		/// <summary>The identity the instrument reports (ID?, *IDN?).</summary>
		public static string Identity = "BELTARA/SIM4CH,CF:91.1CT FV:1.0.0 SIM4CH,V1.0";

		private static readonly Dictionary<string, string> settings = new Dictionary<string, string>();
		private static readonly Dictionary<string, Waveform> records = new Dictionary<string, Waveform>();  // CHn, REFn
		private static readonly List<KeyValuePair<int, string>> events = new List<KeyValuePair<int, string>>();
		private static readonly Queue<string> replies = new Queue<string>();
		private static readonly List<byte> output = new List<byte>();
		private static readonly Dictionary<string, string> variables = new Dictionary<string, string>();
		private static int esr;
		private static long acquisitions, statisticsStart;
		private static bool running = true;
		private static DateTime runStart = DateTime.Now;
		private static List<byte> blockIn;       // CURVE data block being received
		private static int blockLength;
		private const double AcquisitionsPerSecond = 100;

		// ------------------------------------------------------------------ loading

		/// <summary>Loads CH1..CH4 and REF1..REF4 from DIR (files that are absent leave the source without data)
		/// and starts acquiring.</summary>
		public static void Load(string dir)
		{
			lock (SyncRoot)
			{
				records.Clear();
				foreach (string name in new[] { "CH1", "CH2", "CH3", "CH4", "REF1", "REF2", "REF3", "REF4" })
				{
					string path = Path.Combine(dir, name + ".csv");
					if (!File.Exists(path)) path = Path.Combine(dir, name.ToLowerInvariant() + ".csv");
					if (File.Exists(path)) records[name] = ReadCsv(path);
				}
				foreach (string ch in records.Keys.Where(k => k.StartsWith("CH")))
					settings["SELECT:" + ch] = "1";
				acquisitions = 0; running = true; runStart = DateTime.Now;
			}
		}

		private static Waveform ReadCsv(string path)
		{
			List<double> t = new List<double>(), y = new List<double>();
			foreach (string line in File.ReadLines(path))
			{
				string[] f = line.Split(',', ';', '\t');
				double a, b;
				if (f.Length >= 2 && double.TryParse(f[0].Trim(), NumberStyles.Float, Inv, out a)
					&& double.TryParse(f[1].Trim(), NumberStyles.Float, Inv, out b)) { t.Add(a); y.Add(b); }
			}
			if (t.Count < 2) throw new InvalidDataException(path + ": fewer than two \"time,value\" rows");
			return new Waveform(y.ToArray(), (t[t.Count - 1] - t[0]) / (t.Count - 1), t[0], null, null);
		}

		// ------------------------------------------------------------------ transport entry points (GpibDevice, GpibBus)

		public static void Write(string line)
		{
			lock (SyncRoot)
			{
				List<string> r = Execute(line);
				if (r.Count > 0) replies.Enqueue(string.Join(";", r));
			}
		}

		public static string Query(string line)
		{
			lock (SyncRoot)
			{
				List<string> r = Execute(line);
				if (r.Count == 0) throw new GpibTimeoutException("No reply to \"" + line.Trim() + "\"");
				return string.Join(";", r);
			}
		}

		public static string TakeReply() { lock (SyncRoot) return replies.Count > 0 ? replies.Dequeue() : null; }
		public static bool OutputPending { get { lock (SyncRoot) return output.Count > 0; } }

		public static int ReadOutput(sbyte[] buf, int offset, int max)
		{
			lock (SyncRoot)
			{
				int n = Math.Min(max, Math.Min(output.Count, buf.Length - offset));
				for (int i = 0; i < n; i++) buf[offset + i] = (sbyte)output[i];
				output.RemoveRange(0, n);
				return n;
			}
		}

		/// <summary>Bytes written to the instrument: the data of a CURVE block under way, else a command line.</summary>
		public static void WriteBytes(sbyte[] buf, int count)
		{
			lock (SyncRoot)
			{
				if (blockIn == null) { Write(Encoding.ASCII.GetString((byte[])(Array)buf, 0, count)); return; }
				for (int i = 0; i < count && i < buf.Length; i++) blockIn.Add((byte)buf[i]);
				if (blockIn.Count >= blockLength) StoreCurve();
			}
		}

		public static void DeviceClear() { lock (SyncRoot) { replies.Clear(); output.Clear(); blockIn = null; } }

		// ------------------------------------------------------------------ command parsing

		private static readonly string[] Keywords = {
			"ACQDURATION", "ACQUIRE", "ALLEV", "ALLOCATE", "AMPLITUDE", "AUTOSET", "AVERAGE", "BANDWIDTH", "COLOR",
			"COUNT", "COUPLING", "CURSOR", "DEFINE", "DELETE", "DESKEW", "DESTINATION", "DISPLAY", "DIVISIONS", "EVENT",
			"EXECUTE", "EXTATTEN", "EXTUNITS", "FORCE", "FORMAT", "FREQUENCY", "FUNCTION", "GATING", "HORIZONTAL",
			"IMPEDANCE", "LEVEL", "MAXIMUM", "MEASUREMENT", "MINIMUM", "NORMAL", "NUMACQ", "NUMAVG", "OFFSET",
			"PALETTE", "PERIOD", "POSITION", "PROBEFUNC", "RECALL", "RESOLUTION", "SAMPLERATE", "SCALE", "SELECT",
			"SEQUENCE", "SOURCE", "STATISTICS", "STOP", "STOPAFTER", "TRIGGER", "VARIABLE", "VERTICAL", "WAVEFORM", "WEIGHTING" };

		/// <summary>A header or enumeration word in its long form: "HORiz" -> HORIZONTAL, "POSIT" -> POSITION
		/// (enumeration values from four letters on, so that OFF stays OFF).</summary>
		private static string Word(string w, int shortest = 3)
		{
			w = w.ToUpperInvariant();
			if (w == "RECORD") return "RECORDLENGTH";
			int d = w.Length;
			while (d > 0 && char.IsDigit(w[d - 1])) d--;
			string stem = w.Substring(0, d);
			if (stem.Length < shortest || (d < w.Length && stem.Length < 5)) return w;
			string[] m = Keywords.Where(k => k.StartsWith(stem)).ToArray();
			return (m.Length == 1 ? m[0] : stem) + w.Substring(d);
		}

		private static string Key(string header)
		{
			string k = string.Join(":", header.Trim().TrimStart(':').Split(':').Select(Word));
			return k.Replace("TRIGGER:MAIN", "TRIGGER:A");
		}

		/// <summary>Splits a line at ';' outside quotes.</summary>
		private static List<string> Split(string s, char sep)
		{
			List<string> parts = new List<string>();
			bool quoted = false; int start = 0;
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '"') quoted = !quoted;
				else if (s[i] == sep && !quoted) { parts.Add(s.Substring(start, i - start)); start = i + 1; }
			}
			parts.Add(s.Substring(start));
			return parts;
		}

		private static List<string> Execute(string line)
		{
			List<string> result = new List<string>();
			string parent = "";
			foreach (string part in Split(line.Trim(), ';'))
			{
				string cmd = part.Trim();
				if (cmd.Length == 0) continue;
				int sp = cmd.IndexOfAny(new[] { ' ', '\t' });
				string header = sp < 0 ? cmd : cmd.Substring(0, sp);
				string arg = sp < 0 ? "" : cmd.Substring(sp + 1).Trim();
				// A header that does not start at the root continues the path of the previous one ("DATA:SOURCE CH1;START 1").
				if (!header.StartsWith(":") && !header.StartsWith("*") && parent.Length > 0) header = parent + ":" + header;
				bool query = header.EndsWith("?");
				string key = Key(header.TrimEnd('?'));
				int last = key.LastIndexOf(':');
				parent = last > 0 && !key.StartsWith("*") ? key.Substring(0, last) : "";
				if (query) { string r = Answer(key, arg); if (r != null) result.Add(r); }
				else Command(key, arg);
			}
			return result;
		}

		private static string Value(string key, string arg)
		{
			arg = arg.Trim();
			double d;
			if (arg.StartsWith("\"")) return arg;
			if (double.TryParse(arg, NumberStyles.Float, Inv, out d)) return Num(d);
			if (key == "SELECT:CONTROL" || !(key.StartsWith("SELECT:") || key.EndsWith(":STATE"))) return Word(arg, 4);
			switch (arg.ToUpperInvariant()) { case "ON": case "RUN": return "1"; case "OFF": case "STOP": return "0"; }
			return Word(arg, 4);
		}

		private static string Num(double d) { return d.ToString("G15", Inv); }
		private static string Quoted(string s) { return "\"" + s + "\""; }
		private static string Unquote(string s) { s = s.Trim(); return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s; }

		private static void Event(int code, string message)
		{
			events.Add(new KeyValuePair<int, string>(code, message));
			int bit = code >= 2000 ? 16 : code >= 100 && code < 200 ? 32 : 0;
			esr |= bit & (int)Number("DESE", 255);
		}

		// ------------------------------------------------------------------ commands

		private static void Command(string key, string arg)
		{
			string[] args = Split(arg, ',').Select(a => a.Trim()).ToArray();
			switch (key)
			{
				case "*CLS": events.Clear(); esr = 0; return;
				case "*RST": settings.Clear(); return;
				case "TRIGGER": if (Word(arg) == "FORCE" && running) acquisitions++; return;
				case "AUTOSET": Autoset(); return;
				case "TRIGGER:A":
					{
						Waveform w = GetWaveform(Setting("TRIGGER:A:EDGE:SOURCE"));
						if (Word(arg) == "SETLEVEL" && w != null) settings["TRIGGER:A:LEVEL"] = Num((w.Y.Max() + w.Y.Min()) / 2);
						return;
					}
				case "ACQUIRE:STATE": SetAcquisition(Value(key, arg) == "1" || Word(arg) == "RUN"); return;
				case "SAVE:WAVEFORM":
					{
						Waveform w = GetWaveform(args[0]);
						if (w == null || args.Length < 2) Event(2244, "Source waveform is not active");
						else Store(args[1], w);
						return;
					}
				case "DELETE:WAVEFORM":
					foreach (string r in args[0].ToUpperInvariant() == "ALL" ? new[] { "REF1", "REF2", "REF3", "REF4" } : args)
						records.Remove(r.ToUpperInvariant());
					return;
				case "SAVE:SETUP":
					File.WriteAllLines(Unquote(arg), settings.Select(s => s.Key + " " + s.Value));
					return;
				case "RECALL:SETUP":
					settings.Clear();
					if (Word(arg) == "FACTORY") return;
					if (!File.Exists(Unquote(arg))) { Event(2220, "File not found"); return; }
					foreach (string l in File.ReadAllLines(Unquote(arg)))
					{
						int sp = l.IndexOf(' ');
						if (sp > 0) settings[l.Substring(0, sp)] = l.Substring(sp + 1);
					}
					return;
				case "MEASUREMENT:STATISTICS:COUNT": statisticsStart = NumAcq(); return;
				case "HORIZONTAL:MAIN:SAMPLERATE":   // a sample rate is reached with the record length at this time base
					settings["HORIZONTAL:RESOLUTION"] = Num(Math.Round(double.Parse(arg, NumberStyles.Float, Inv) * 10 * Number("HORIZONTAL:MAIN:SCALE", 0)));
					return;
				case "VARIABLE:VALUE": if (args.Length >= 2) variables[Unquote(args[0])] = Unquote(args[1]); return;
				case "VARIABLE": variables.Clear(); return;
				case "CURVE":
					if (arg.StartsWith("#") && arg.Length > 1)
					{
						int digits = arg[1] - '0';
						blockLength = digits > 0 && arg.Length >= 2 + digits ? int.Parse(arg.Substring(2, digits), Inv) : 0;
						blockIn = new List<byte>();
						foreach (char c in arg.Substring(Math.Min(arg.Length, 2 + digits))) blockIn.Add((byte)c);
						if (blockLength > 0 && blockIn.Count >= blockLength) StoreCurve();
					}
					return;
			}
			if (arg.Length == 0) return;
			settings[key] = Value(key, arg);
			// Turning on an empty reference or a math waveform that cannot be computed, or defining one, is refused.
			string[] p = key.Split(':');
			if (p.Length == 2 && p[0] == "SELECT" && p[1].StartsWith("REF") && settings[key] == "1" && !records.ContainsKey(p[1]))
				Event(2248, "Reference waveform is empty");
			if ((p.Length == 2 && p[0] == "SELECT" && p[1].StartsWith("MATH") && settings[key] == "1") || (p.Length == 2 && p[1] == "DEFINE"))
				Source(p[0] == "SELECT" ? p[1] : p[0], 0, true);
		}

		private static bool IsSingle() { return Setting("ACQUIRE:STOPAFTER") == "SEQUENCE"; }

		private static void SetAcquisition(bool run)
		{
			if (run && IsSingle()) { acquisitions = NumAcq() + 1; running = false; }
			else if (run && !running) { acquisitions = 0; statisticsStart = 0; runStart = DateTime.Now; running = true; }
			else if (!run && running) { acquisitions = NumAcq(); running = false; }
		}

		/// <summary>Acquisitions since the last start; they come in at a fixed rate while running.</summary>
		private static long NumAcq()
		{
			if (!running) return acquisitions;
			return acquisitions + (long)((DateTime.Now - runStart).TotalSeconds * AcquisitionsPerSecond);
		}

		/// <summary>Channels with data are turned on and scaled to about six divisions, centred on screen.</summary>
		private static void Autoset()
		{
			foreach (string ch in new[] { "CH1", "CH2", "CH3", "CH4" })
			{
				Waveform w = GetWaveform(ch);
				if (w == null) continue;
				double max = w.Y.Max(), min = w.Y.Min(), scale = Nice((max - min) / 6);
				settings["SELECT:" + ch] = "1";
				settings[ch + ":SCALE"] = Num(scale);
				settings[ch + ":OFFSET"] = "0";
				settings[ch + ":POSITION"] = Num(Math.Round(-(max + min) / 2 / scale, 2));
				if (Setting("TRIGGER:A:EDGE:SOURCE") == ch) settings["TRIGGER:A:LEVEL"] = Num((max + min) / 2);
			}
		}

		/// <summary>The 1-2-5 step at or above x.</summary>
		private static double Nice(double x)
		{
			if (!(x > 0)) return 1;
			double p = Math.Pow(10, Math.Floor(Math.Log10(x)));
			foreach (double m in new[] { 1.0, 2.0, 5.0, 10.0 }) if (m * p >= x * 0.999) return m * p;
			return 10 * p;
		}

		/// <summary>The CURVE block just received goes to DATA:DESTINATION with the WFMINPRE scaling.</summary>
		private static void StoreCurve()
		{
			byte[] b = blockIn.ToArray();
			blockIn = null;
			int width = (int)Number("WFMINPRE:BYT_NR", 2), n = b.Length / Math.Max(1, width);
			double ymult = Number("WFMINPRE:YMULT", 1), yoff = Number("WFMINPRE:YOFF", 0), yzero = Number("WFMINPRE:YZERO", 0);
			double[] y = new double[n];
			for (int i = 0; i < n; i++)
			{
				double d = width == 1 ? (sbyte)b[i] : (short)((b[2 * i] << 8) | b[2 * i + 1]);
				y[i] = (d - yoff) * ymult + yzero;
			}
			double dt = Number("WFMINPRE:XINCR", 1), t0 = Number("WFMINPRE:XZERO", 0) - Number("WFMINPRE:PT_OFF", 0) * dt;
			string dest = Setting("DATA:DESTINATION");
			int start = (int)Number("DATA:START", 1);
			Waveform old;
			if (start > 1 && records.TryGetValue(dest, out old) && old.Y.Length >= start - 1 + n)
			{
				Array.Copy(y, 0, old.Y, start - 1, n);   // a part of an allocated reference
				return;
			}
			Store(dest, new Waveform(y, dt, t0, Unquote(Setting("WFMINPRE:YUNIT")), Unquote(Setting("WFMINPRE:XUNIT"))));
		}

		// ------------------------------------------------------------------ queries

		private static string Setting(string key)
		{
			string v;
			return settings.TryGetValue(key, out v) ? v : Default(key);
		}

		private static double Number(string key, double fallback)
		{
			double d;
			return double.TryParse(Setting(key), NumberStyles.Float, Inv, out d) ? d : fallback;
		}

		/// <summary>The instrument's usual settings, before the code sets them; horizontal ones follow the data.</summary>
		private static string Default(string key)
		{
			string[] p = key.Split(':');
			Waveform w = records.Values.FirstOrDefault();
			int n = w != null ? w.Y.Length : 10000;
			double dt = w != null ? w.Dt : 1e-7;
			switch (key)
			{
				case "HORIZONTAL:RECORDLENGTH": case "HORIZONTAL:RESOLUTION": case "HORIZONTAL:ACQLENGTH": return Num(n);
				// The sample rate follows the record length over the ten divisions of the time base.
				case "HORIZONTAL:MAIN:SAMPLERATE": return Num(Number("HORIZONTAL:RESOLUTION", n) / (10 * Number("HORIZONTAL:MAIN:SCALE", n * dt / 10)));
				case "HORIZONTAL:MAIN:SCALE": case "HORIZONTAL:SCALE": return Num(n * dt / 10);
				case "HORIZONTAL:ACQDURATION": return Num(Number("HORIZONTAL:RECORDLENGTH", n) / Number("HORIZONTAL:MAIN:SAMPLERATE", 1 / dt));
				case "HORIZONTAL:POSITION": case "HORIZONTAL:TRIGGER:POSITION": case "ZOOM:HORIZONTAL:POSITION": return "50";
				case "HORIZONTAL:DIVISIONS": return "10";
				case "TRIGGER:A:MODE": return "AUTO";
				case "TRIGGER:A:TYPE": return "EDGE";
				case "TRIGGER:A:EDGE:SOURCE": case "DATA:SOURCE": case "CURSOR:SOURCE": case "SELECT:CONTROL":
				case "MEASUREMENT:IMMED:SOURCE1": case "MEASUREMENT:IMMED:SOURCE2": return "CH1";
				case "TRIGGER:A:EDGE:SLOPE": return "RISE";
				case "TRIGGER:A:EDGE:COUPLING": return "DC";
				case "ACQUIRE:MODE": return "SAMPLE";
				case "ACQUIRE:STOPAFTER": return "RUNSTOP";
				case "ACQUIRE:NUMAVG": return "16";
				case "ACQUIRE:NUMENV": return "10";
				case "ACQUIRE:REPET": case "ACQUIRE:AUTOSAVE": return "0";
				case "MEASUREMENT:GATING": return "OFF";
				case "MEASUREMENT:IMMED:TYPE": return "PERIOD";
				case "MEASUREMENT:STATISTICS:MODE": return "ALL";
				case "MEASUREMENT:STATISTICS:WEIGHTING": return "32";
				case "CURSOR:FUNCTION": return "VBARS";
				case "CURSOR:MODE": return "INDEPENDENT";
				case "CURSOR:VBARS:UNITS": case "CURSOR:PAIRED:UNITS": return Quoted("s");
				case "CURSOR:HBARS:UNITS": return Quoted("V");
				case "DISPLAY:MODE": case "DISPLAY:COLOR:PALETTE:RECORDVIEW": return "NORMAL";
				case "DISPLAY:FORMAT": return "YT";
				case "DATA:ENCDG": return "RIBIN";
				case "DATA:WIDTH": return "2";
				case "DATA:START": return "1";
				case "DATA:STOP": return Num(n);
				case "DATA:DESTINATION": return "REF1";
				case "APPLICATION:EXTAPP:STATE": return "NOTRUNNING";
				case "*OPT": return "2A:Advanced Math";
				case "DESE": return "255";
				case "HEADER": return "0";
				case "VERBOSE": return "1";
			}
			if (key.StartsWith("CURSOR:VBARS:POSITION") || key.StartsWith("CURSOR:PAIRED:POSITION"))
			{
				// Vertical cursors start at 10% and 90% of the cursor source's record.
				Waveform c = GetWaveform(Setting("CURSOR:SOURCE")) ?? w;
				double f = key.EndsWith("1") ? 0.1 : 0.9;
				return c == null ? "0" : Num(c.T0 + f * (c.Y.Length - 1) * c.Dt);
			}
			if (p.Length == 2 && IsSource(p[0]))
				switch (p[1])
				{
					case "SCALE": return p[0].StartsWith("MATH") ? "1" : "0.1";
					case "OFFSET": case "POSITION": case "DESKEW": return "0";
					case "COUPLING": return "DC";
					case "BANDWIDTH": return "FULL";
					case "IMPEDANCE": return "MEG";
					case "DEFINE": return Quoted("");
					case "NUMAVG": return "2";
				}
			if (p.Length == 3 && IsSource(p[0]) && p[1] == "PROBEFUNC") return p[2] == "EXTUNITS" ? Quoted("V") : "1";
			if (p.Length == 3 && IsSource(p[0]) && p[1] == "PROBE" && p[2] == "GAIN") return "1";
			if (p.Length == 3 && p[0] == "LABEL" || (p.Length == 3 && p[1] == "LABEL")) return Quoted("");
			if (p.Length == 2 && p[0] == "SELECT" && IsSource(p[1])) return "0";
			if (p.Length == 4 && p[0] == "MEASUREMENT" && p[1].StartsWith("MEAS"))
				switch (p[2] + ":" + p[3]) { case "DELAY:DIRECTION": return "FORWARDS"; case "DELAY:EDGE1": case "DELAY:EDGE2": return "RISE"; }
			if (p.Length == 3 && p[0] == "MEASUREMENT" && p[1].StartsWith("MEAS"))
				switch (p[2]) { case "STATE": return "0"; case "TYPE": return "PERIOD"; case "SOURCE1": case "SOURCE2": return "CH1"; }
			if (key.EndsWith(":STATE")) return "0";
			if (key.StartsWith("ZOOM:") && (key.EndsWith("SCALE") || key.EndsWith("FACTOR"))) return "1";
			if (key.StartsWith("ZOOM:") || key.StartsWith("CURSOR:") || key.StartsWith("TRIGGER:") && key.EndsWith("LEVEL")) return "0";
			return null;
		}

		private static bool IsSource(string s)
		{
			int d = s.Length - 1;
			if (d < 0 || s[d] < '1' || s[d] > '4') return false;
			string kind = s.Substring(0, d);
			return kind == "CH" || kind == "REF" || kind == "MATH";
		}

		private static string Answer(string key, string arg)
		{
			string[] p = key.Split(':');
			switch (key)
			{
				case "*OPC": return "1";
				case "BUSY": return "0";
				case "*ESR": { int e = esr; esr = 0; return Num(e); }
				case "*STB": return events.Count > 0 ? "4" : "0";
				case "ALLEV":
					{
						string all = events.Count == 0 ? "0,\"No events to report - queue empty\""
							: string.Join(",", events.Select(e => e.Key + ",\"" + e.Value + "\""));
						events.Clear();
						return all;
					}
				case "EVENT": case "EVMSG":
					{
						if (events.Count == 0) return key == "EVENT" ? "0" : "0,\"No events to report - queue empty\"";
						KeyValuePair<int, string> e = events[0];
						events.RemoveAt(0);
						return key == "EVENT" ? Num(e.Key) : e.Key + ",\"" + e.Value + "\"";
					}
				case "ID": case "*IDN": return Identity;
				case "DATE": return DateTime.Now.ToString("\"yyyy-MM-dd\"", Inv);
				case "TIME": return DateTime.Now.ToString("\"HH:mm:ss\"", Inv);
				case "SELECT":
					return string.Join(";", new[] { "CH", "MATH", "REF" }.SelectMany(k => Enumerable.Range(1, 4).Select(i => Setting("SELECT:" + k + i)))) + ";" + Setting("SELECT:CONTROL");
				case "ACQUIRE:NUMACQ": return Num(NumAcq());
				case "ACQUIRE:STATE": return running ? "1" : "0";
				case "CURVE": Curve(); return null;
				case "VARIABLE:VALUE": { string v; return Quoted(variables.TryGetValue(Unquote(arg), out v) ? v : ""); }
				case "MEASUREMENT:IMMED:VALUE": return Measure(Setting("MEASUREMENT:IMMED:SOURCE1"), Setting("MEASUREMENT:IMMED:TYPE"));
				case "MEASUREMENT:IMMED:UNITS": return Quoted(Unit(Setting("MEASUREMENT:IMMED:SOURCE1"), Setting("MEASUREMENT:IMMED:TYPE")));
				case "CURSOR:PAIRED:HPOS1": case "CURSOR:PAIRED:HPOS2":
					return Num(ValueAt(Setting("CURSOR:SOURCE"), Number("CURSOR:PAIRED:POSITION" + key[key.Length - 1], 0)));
				case "CURSOR:PAIRED:VDELTA":
					return Num(ValueAt(Setting("CURSOR:SOURCE"), Number("CURSOR:PAIRED:POSITION2", 0)) - ValueAt(Setting("CURSOR:SOURCE"), Number("CURSOR:PAIRED:POSITION1", 0)));
			}
			if (p.Length == 3 && p[0] == "ALLOCATE" && p[1] == "WAVEFORM")
			{
				Waveform r;
				return Num(records.TryGetValue(p[2], out r) ? r.Y.Length : 0);
			}
			if (p[0] == "WFMOUTPRE" && p.Length == 2) return Preamble(p[1]);
			if (p.Length == 3 && p[0] == "MEASUREMENT" && p[1].StartsWith("MEAS"))
			{
				string src = Setting(key.Substring(0, key.LastIndexOf(':')) + ":SOURCE1"), type = Setting("MEASUREMENT:" + p[1] + ":TYPE");
				switch (p[2])
				{
					// The loaded waveform is the same in every acquisition, so every statistic equals the value.
					case "VALUE": case "MAXIMUM": case "MEAN": case "MINIMUM": return Measure(src, type);
					case "STDDEV": return Measure(src, type) == NoValue ? NoValue : "0";
					case "COUNT": return Num(NumAcq() - statisticsStart);
					case "UNITS": return Quoted(Unit(src, type));
				}
			}
			string value = Setting(key);
			if (value == null) Event(113, "Undefined header");
			return value;
		}

		// ------------------------------------------------------------------ waveforms

		/// <summary>The waveform of a source (CHn with its deskew, MATHn from its definition, REFn); null without data.</summary>
		public static Waveform GetWaveform(string source)
		{
			lock (SyncRoot) return Source(source.Trim().ToUpperInvariant(), 0, false);
		}

		private class NoDataException : Exception { }

		private static Waveform Source(string s, int depth, bool report = false)
		{
			Waveform w;
			if (s.StartsWith("MATH") && depth < 4)
			{
				string def = Unquote(Setting(s + ":DEFINE") ?? "");
				if (def.Trim().Length == 0) return null;
				try { return new MathParser(def, depth + 1).Parse(); }
				catch (NoDataException) { return null; }
				catch (FormatException) { if (report) Event(2401, "Math error - invalid math description"); return null; }
			}
			if (!records.TryGetValue(s, out w)) return null;
			if (!s.StartsWith("CH")) return w;
			double deskew = Number(s + ":DESKEW", 0);   // a positive deskew shows the channel earlier (takes that delay off it)
			string unit = Unquote(Setting(s + ":PROBEFUNC:EXTUNITS"));
			return new Waveform(w.Y, w.Dt, w.T0 - deskew, unit, w.XUnit);
		}

		/// <summary>Stores a copy of w as source dest (a reference or, from MWDM, any id).</summary>
		public static void Store(string dest, Waveform w)
		{
			lock (SyncRoot) records[dest.Trim().ToUpperInvariant()] = new Waveform((double[])w.Y.Clone(), w.Dt, w.T0, w.YUnit, w.XUnit);
		}

		/// <summary>16-bit scaling of a record: value = count x scale - offset, counts within +-30000.</summary>
		public static void Quantisation(Waveform w, out double scale, out double offset)
		{
			double max = w.Y.Length > 0 ? w.Y.Max() : 0, min = w.Y.Length > 0 ? w.Y.Min() : 0, span = max - min;
			if (span == 0) span = Math.Abs(max) * 2;
			if (span == 0) span = 1;
			scale = span / 60000;
			offset = -(max + min) / 2;
		}

		public static short ToCount(double value, double scale, double offset)
		{
			return (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round((value + offset) / scale)));
		}

		private static double ValueAt(string source, double t)
		{
			Waveform w = GetWaveform(source);
			if (w == null) return 0;
			int i = (int)Math.Round((t - w.T0) / w.Dt);
			return w.Y[Math.Max(0, Math.Min(w.Y.Length - 1, i))];
		}

		/// <summary>DATA:START..STOP of DATA:SOURCE, as 1-based first point and count.</summary>
		private static Waveform Span(out int first, out int count)
		{
			Waveform w = GetWaveform(Setting("DATA:SOURCE"));
			first = 1; count = 0;
			if (w == null) return null;
			first = (int)Math.Max(1, Math.Min(w.Y.Length, Number("DATA:START", 1)));
			count = (int)Math.Max(first, Math.Min(w.Y.Length, Number("DATA:STOP", w.Y.Length))) - first + 1;
			return w;
		}

		private static string Preamble(string field)
		{
			int first, count, width = (int)Number("DATA:WIDTH", 2);
			Waveform w = Span(out first, out count);
			if (w == null)
			{
				Event(2244, "Source waveform is not active");
				return field.EndsWith("UNIT") || field == "WFID" ? Quoted("") : "0";
			}
			double scale, offset, countScale = width == 1 ? 256 : 1;
			Quantisation(w, out scale, out offset);
			int trigger = (int)Math.Round(-w.T0 / w.Dt);   // the sample at time zero
			bool fp = Setting("DATA:ENCDG").StartsWith("FP");
			switch (field)
			{
				case "NR_PT": return Num(count);
				case "BYT_NR": case "BYTE_NR": return Num(width);
				case "BIT_NR": return Num(8 * width);
				case "ENCDG": return "BIN";
				case "BN_FMT": return fp ? "FP" : "RI";
				case "BYT_OR": return "MSB";
				case "PT_FMT": return "Y";
				case "PT_OFF": return Num(trigger - (first - 1));
				case "XINCR": return Num(w.Dt);
				case "XZERO": return Num(w.T0 + trigger * w.Dt);
				case "XUNIT": return Quoted(w.XUnit);
				case "YUNIT": return Quoted(w.YUnit);
				case "YMULT": return fp ? "1" : Num(scale * countScale);
				case "YOFF": return fp ? "0" : Num(offset / scale / countScale);
				case "YZERO": return "0";
				case "WFID":
					{
						string src = Setting("DATA:SOURCE");
						string name = src.Substring(0, 1) + src.Substring(1).ToLowerInvariant();
						return Quoted(name + ", " + Setting(src + ":COUPLING") + " coupling, " + Eng(Number(src + ":SCALE", 1)) + w.YUnit
							+ "/div, " + Eng(w.Dt * w.Y.Length / 10) + w.XUnit + "/div, " + w.Y.Length + " points, Sample mode");
					}
			}
			Event(113, "Undefined header");
			return null;
		}

		/// <summary>4 significant digits with an SI prefix: 4.000u, 100.0m.</summary>
		private static string Eng(double v)
		{
			if (v == 0) return "0.000";
			string[] prefixes = { "f", "p", "n", "u", "m", "", "k", "M", "G" };
			int e = (int)Math.Floor(Math.Log10(Math.Abs(v)) / 3);
			e = Math.Max(-5, Math.Min(3, e));
			double m = v / Math.Pow(1000, e);
			string f = Math.Abs(m) >= 100 ? "0.0" : Math.Abs(m) >= 10 ? "0.00" : "0.000";
			return m.ToString(f, Inv) + prefixes[e + 5];
		}

		/// <summary>CURVE?: an IEEE-488.2 block "#nLLL" of the span's samples (big-endian) and a line end.</summary>
		private static void Curve()
		{
			int first, count, width = (int)Number("DATA:WIDTH", 2);
			Waveform w = Span(out first, out count);
			if (w == null) { Event(2244, "Source waveform is not active"); return; }
			bool fp = Setting("DATA:ENCDG").StartsWith("FP") || width == 4;
			double scale, offset;
			Quantisation(w, out scale, out offset);
			List<byte> data = new List<byte>();
			for (int i = first - 1; i < first - 1 + count; i++)
			{
				if (fp) data.AddRange(BitConverter.GetBytes((float)w.Y[i]).Reverse());
				else
				{
					short c = ToCount(w.Y[i], scale, offset);
					if (width == 1) data.Add((byte)(c >> 8));
					else { data.Add((byte)(c >> 8)); data.Add((byte)c); }
				}
			}
			string len = Num(data.Count);
			output.AddRange(Encoding.ASCII.GetBytes("#" + len.Length + len));
			output.AddRange(data);
			output.Add((byte)'\n');
		}

		// ------------------------------------------------------------------ measurements

		/// <summary>A measurement on the source (gated by the vertical cursors when MEASUREMENT:GATING is on).</summary>
		private static string Measure(string source, string type)
		{
			Waveform w = GetWaveform(source);
			if (w == null) { Event(2225, "Measurement error - No waveform to measure"); return NoValue; }
			int a = 0, b = w.Y.Length - 1;
			string gating = Setting("MEASUREMENT:GATING");
			if (gating == "1" || gating == "ON" || gating == "CURSOR")
			{
				string bars = Setting("CURSOR:FUNCTION") == "PAIRED" ? "CURSOR:PAIRED:POSITION" : "CURSOR:VBARS:POSITION";
				double t1 = Number(bars + "1", w.T0), t2 = Number(bars + "2", w.T0 + b * w.Dt);
				a = (int)Math.Max(0, Math.Ceiling((Math.Min(t1, t2) - w.T0) / w.Dt - 1e-9));
				b = (int)Math.Min(w.Y.Length - 1, Math.Floor((Math.Max(t1, t2) - w.T0) / w.Dt + 1e-9));
				if (b < a) { Event(2225, "Measurement error - No waveform to measure"); return NoValue; }
			}
			double[] y = new double[b - a + 1];
			Array.Copy(w.Y, a, y, 0, y.Length);
			double max = y.Max(), min = y.Min(), mid = (max + min) / 2;
			switch (type)
			{
				case "MAXIMUM": return Num(max);
				case "MINIMUM": return Num(min);
				case "PK2PK": return Num(max - min);
				case "MEAN": return Num(y.Average());
				case "RMS": return Num(Math.Sqrt(y.Sum(v => v * v) / y.Length));
				case "AREA": return Num(y.Sum() * w.Dt);
				case "HIGH": return Num(y.Where(v => v >= mid).Average());
				case "LOW": return Num(y.Where(v => v <= mid).Average());
				case "AMPLITUDE": return Num(y.Where(v => v >= mid).Average() - y.Where(v => v <= mid).Average());
				case "FREQUENCY": case "PERIOD":
					{
						List<double> rise, fall;
						FindCrossings(y, mid, (max - min) / 10, out rise, out fall);
						List<double> e = rise.Count >= 2 ? rise : fall;
						if (e.Count < 2) { Event(2205, "Measurement error - No period found"); return NoValue; }
						double period = (e[e.Count - 1] - e[0]) / (e.Count - 1) * w.Dt;
						return Num(type == "PERIOD" ? period : 1 / period);
					}
			}
			Event(2200, "Measurement error - Measurement type not available");
			return NoValue;
		}

		private static string Unit(string source, string type)
		{
			Waveform w = GetWaveform(source);
			string u = w != null ? w.YUnit : "V";
			switch (type)
			{
				case "FREQUENCY": return "Hz";
				case "PERIOD": return "s";
				case "AREA": return u + "s";
			}
			return u;
		}

		/// <summary>Level crossings with hysteresis, as fractional sample indices.</summary>
		public static void FindCrossings(double[] y, double level, double hysteresis, out List<double> rising, out List<double> falling)
		{
			rising = new List<double>(); falling = new List<double>();
			double hi = level + Math.Abs(hysteresis) / 2, lo = level - Math.Abs(hysteresis) / 2;
			int state = 0, lastBelow = -1, lastAbove = -1;
			for (int i = 0; i < y.Length; i++)
			{
				if (y[i] < level) lastBelow = i; else lastAbove = i;
				if (y[i] >= hi && state != 1)
				{
					if (state == -1 && lastBelow >= 0 && lastBelow + 1 < y.Length) rising.Add(Cross(y, lastBelow, level));
					state = 1;
				}
				else if (y[i] <= lo && state != -1)
				{
					if (state == 1 && lastAbove >= 0 && lastAbove + 1 < y.Length) falling.Add(Cross(y, lastAbove, level));
					state = -1;
				}
			}
		}

		private static double Cross(double[] y, int i, double level)
		{
			double d = y[i + 1] - y[i];
			return i + (d == 0 ? 0 : (level - y[i]) / d);
		}

		// ------------------------------------------------------------------ math

		/// <summary>MATHn:DEFINE expressions: + - * / of sources and numbers, INTG(), DIFF(), AVG(), SpectralMag().</summary>
		private class MathParser
		{
			private readonly string s; private int i; private readonly int depth;
			public MathParser(string text, int depth) { s = text; this.depth = depth; }

			public Waveform Parse()
			{
				object v = Sum();
				Skip();
				if (i < s.Length || !(v is Waveform)) throw new FormatException(s);
				return (Waveform)v;
			}

			private void Skip() { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }
			private bool Take(char c) { Skip(); if (i < s.Length && s[i] == c) { i++; return true; } return false; }

			private object Sum()
			{
				object v = Product();
				while (true)
				{
					if (Take('+')) v = Apply(v, Product(), '+');
					else if (Take('-')) v = Apply(v, Product(), '-');
					else return v;
				}
			}

			private object Product()
			{
				object v = Factor();
				while (true)
				{
					if (Take('*')) v = Apply(v, Factor(), '*');
					else if (Take('/')) v = Apply(v, Factor(), '/');
					else return v;
				}
			}

			private object Factor()
			{
				Skip();
				if (Take('-')) return Apply(-1.0, Factor(), '*');
				if (Take('(')) { object v = Sum(); if (!Take(')')) throw new FormatException(s); return v; }
				int start = i;
				while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '.' || s[i] == '_')) i++;
				if (i < s.Length && (s[i] == '+' || s[i] == '-') && i > start && char.ToUpperInvariant(s[i - 1]) == 'E' && char.IsDigit(s[start]))
				{ i++; while (i < s.Length && char.IsDigit(s[i])) i++; }
				string word = s.Substring(start, i - start).ToUpperInvariant();
				if (word.Length == 0) throw new FormatException(s);
				double d;
				if (double.TryParse(word, NumberStyles.Float, Inv, out d)) return d;
				if (Take('('))
				{
					object arg = Sum();
					if (!Take(')') || !(arg is Waveform)) throw new FormatException(s);
					return Function(word, (Waveform)arg);
				}
				Waveform w = Source(word, depth);
				if (w == null && IsSource(word)) throw new NoDataException();
				if (w == null) throw new FormatException(word);
				return w;
			}

			private static object Apply(object a, object b, char op)
			{
				Waveform wa = a as Waveform, wb = b as Waveform, t = wa ?? wb;
				if (t == null) return Op((double)a, (double)b, op);
				int n = Math.Min(wa != null ? wa.Y.Length : int.MaxValue, wb != null ? wb.Y.Length : int.MaxValue);
				double[] y = new double[n];
				for (int k = 0; k < n; k++) y[k] = Op(wa != null ? wa.Y[k] : (double)a, wb != null ? wb.Y[k] : (double)b, op);
				string ua = wa != null ? wa.YUnit : "", ub = wb != null ? wb.YUnit : "";
				string unit = op == '*' ? (ua + ub == "VA" || ua + ub == "AV" ? "W" : ua + ub) : op == '/' ? (ub == "" ? ua : ua + "/" + ub) : t.YUnit;
				return t.With(y, unit);
			}

			private static double Op(double a, double b, char op)
			{
				switch (op) { case '+': return a + b; case '-': return a - b; case '*': return a * b; default: return a / b; }
			}

			private static Waveform Function(string name, Waveform w)
			{
				int n = w.Y.Length;
				double[] y = new double[n];
				switch (name)
				{
					case "INTG":
						for (int k = 1; k < n; k++) y[k] = y[k - 1] + (w.Y[k - 1] + w.Y[k]) / 2 * w.Dt;
						return w.With(y, w.YUnit == "W" ? "J" : w.YUnit + "s");
					case "DIFF":
						for (int k = 0; k < n; k++) y[k] = (w.Y[Math.Min(n - 1, k + 1)] - w.Y[Math.Max(0, Math.Min(n - 2, k))]) / w.Dt;
						return w.With(y, w.YUnit + "/s");
					case "AVG":   // averaged over acquisitions: the loaded record is the same in each
						return w;
					case "SPECTRALMAG":
						return Spectrum(w);
				}
				throw new FormatException(name);
			}

			/// <summary>Linear magnitude spectrum (peak amplitude per bin) of the record, zero-padded to a power of two.</summary>
			private static Waveform Spectrum(Waveform w)
			{
				int n = 1;
				while (n < w.Y.Length) n <<= 1;
				double[] re = new double[n], im = new double[n];
				Array.Copy(w.Y, re, w.Y.Length);
				for (int k = 1, j = 0; k < n; k++)
				{
					int bit = n >> 1;
					for (; (j & bit) != 0; bit >>= 1) j ^= bit;
					j ^= bit;
					if (k < j) { double t = re[k]; re[k] = re[j]; re[j] = t; }
				}
				for (int len = 2; len <= n; len <<= 1)
				{
					double ang = -2 * Math.PI / len;
					for (int k = 0; k < n; k += len)
						for (int m = 0; m < len / 2; m++)
						{
							double c = Math.Cos(ang * m), sn = Math.Sin(ang * m);
							int p = k + m, q = p + len / 2;
							double xr = re[q] * c - im[q] * sn, xi = re[q] * sn + im[q] * c;
							re[q] = re[p] - xr; im[q] = im[p] - xi; re[p] += xr; im[p] += xi;
						}
				}
				double[] mag = new double[n / 2 + 1];
				for (int k = 0; k <= n / 2; k++) mag[k] = Math.Sqrt(re[k] * re[k] + im[k] * im[k]) * (k == 0 ? 1.0 : 2.0) / w.Y.Length;
				return new Waveform(mag, 1 / (n * w.Dt), 0, w.YUnit, "Hz");
			}
		}
	}
}
