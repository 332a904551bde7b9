/*
 * Reads and writes an instrument's waveform-transfer settings over GPIB. DATA commands choose the
 * source, destination, range, width and encoding, and WFMOUTPRE queries report the preamble of the
 * waveform being transferred. Every call goes straight to the device; nothing is cached. Each
 * getter that takes a waveform name points DATA:SOURCE at that waveform, queries, and then points
 * it back, so the instrument's source differs from its saved value between those sends.
 * getRecordLength and getAvailableRecLength build on these overloads to work out point counts.
 */
using System;
using beltara.apps.dso.proxies;
using beltara.api.gpib;
namespace beltara.tds.proxies
{
	
	public class WfmpreSystemProxy:AbstractGpibProxy, WfmpreSystemInterface
	{
		virtual public string Data
		{
			get
			{
				// The reply is returned as received, with no trimming or parsing.
				string aString = Device.getReplyForQuery("DATA?");
				
				return aString;
			}
			
			set
			{
				Device.send("DATA " + value);
			}
			
		}
		virtual public int DataStart
		{
			get
			{
				string aString = Device.getReplyForQuery("DATA:START?");
				try
				{
					// The reply is parsed as a double and truncated, so "2.7" gives 2 and "1.0E+3"
					// gives 1000.
					return (int) System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
				}
				catch (System.FormatException e)
				{
					// Only format errors are caught here: the reply is logged to standard output
					// and the exception is passed on to the caller.
					if (null == aString)
					{
						System.Console.Out.WriteLine("null responce from DATA:START? query\n");
					}
					else
					{
						System.Console.Out.WriteLine("DATA:START? query yielded non-numeric responce: " + aString + "\n");
					}
					throw e;
				}
			}
			
			set
			{
				// Values of 0 or below become 1, so 0 sends "DATA:START 1" while 5 sends
				// "DATA:START 5".
				int aStart = 1;
				if (value > 0)
				{
					aStart = value;
				}
				Device.send("DATA:START " + aStart);
			}
			
		}
		virtual public int DataStop
		{
			get
			{
				string aString = Device.getReplyForQuery("DATA:STOP?");
				try
				{
					// Parsed the same way as DataStart, with any fraction truncated.
					return (int) System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
				}
				catch (System.FormatException e)
				{
					if (null == aString)
					{
						System.Console.Out.WriteLine("null responce from DATA:STOP? query\n");
					}
					else
					{
						System.Console.Out.WriteLine("DATA:STOP? query yielded non-numeric responce: " + aString + "\n");
					}
					throw e;
				}
			}
			
			set
			{
				// No lower bound is applied here; the value is sent as given.
				Device.send("DATA:STOP " + value);
			}
			
		}
		virtual public string Destination
		{
			get
			{
				string aString = Device.getReplyForQuery("DATA:DESTINATION?");
				
				return aString;
			}
			
			set
			{
				Device.send("DATA:DESTINATION " + value);
			}
			
		}
		virtual public string Source
		{
			get
			{
				string aString = Device.getReplyForQuery("DATA:SOURCE?");
				return aString;
			}
			
			set
			{
				Device.send("DATA:SOURCE " + value);
			}
			
		}
		virtual public int Width
		{
			// Write-only; the value is sent as given, with no range check.
			set
			{
				Device.send("DATA:WIDTH " + value);
			}
			
		}

        /// <summary> Returns the proxy of the current registry. </summary>
        public static WfmpreSystemProxy GetWfmpreSystemProxy()
        {
            // The cast throws InvalidCastException if the registry holds a different
            // implementation of the interface.
            return (WfmpreSystemProxy)beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.WfmpreSystemProxy;
        }

        public WfmpreSystemProxy(GpibDevice aDevice)
        {
            Device = aDevice;
		}
		
		/// <summary>
		/// Reports how many points the whole record of aWfm holds. It saves the current data range,
		/// widens it to 1..record length, reads NR_PT for aWfm, and then sends the saved range
		/// back. For example, with a range of 100..200 and a 10000-point record, it sends start 1
		/// and stop 10000, reads NR_PT, then sends 100 and 200 again. The range is restored only if
		/// no call in between throws.
		/// </summary>
		public virtual int getAvailableRecLength(string aWfm)
		{
			int savStart = DataStart;
			int savStop = DataStop;
			int aRecordLength = getRecordLength(aWfm);
			DataStart = 1;
			DataStop = aRecordLength;
			int anNr_pt = getNr_pt(aWfm);
			DataStart = savStart;
			DataStop = savStop;
			
			return anNr_pt;
		}

        /// <summary>
        /// Queries the preamble of whatever waveform DATA:SOURCE names at the moment, and parses
        /// the reply as an int with the current culture.
        /// </summary>
        public virtual int getBit_nr()
        {
            string aString = Device.getReplyForQuery("WFMOUTPRE:BIT_NR?");
            int ReturnValue = System.Int32.Parse(aString);
            return ReturnValue;
        }

        public virtual int getBit_nr(string aWfm)
        {
            string aString;

            // The comparison ignores case, so "ch1" against a source of "CH1" skips both switches;
            // otherwise Source is set to aWfm before the query and back to the saved name after
            // it. Parsing comes after the restore, so a malformed reply still leaves the source as
            // it was.
            string oldSource = Source;
            if (!aWfm.ToUpper().Equals(oldSource.ToUpper()))
                Source = aWfm;
            aString = Device.getReplyForQuery("WFMOUTPRE:BIT_NR?");
            if (!aWfm.ToUpper().Equals(oldSource.ToUpper()))
                Source = oldSource;
			int ReturnValue = Int32.Parse(aString);
			return ReturnValue;
		}

		public virtual string getBn_Fmt()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:BN_FMT?");
			
			return aString;
		}
		
		public virtual string getBn_Fmt(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			// Same save, switch, query and restore sequence as getBit_nr(aWfm), but the raw string
			// is returned.
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:BN_FMT?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			
			return aString;
		}

		public virtual int getByte_nr()
		{
            string aString = Device.getReplyForQuery("WFMOUTPRE:BYTE_NR?");
            int ReturnValue = Int32.Parse(aString);
            return ReturnValue;
        }
		
		public virtual int getByte_nr(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:BYTE_NR?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			int ReturnValue = Int32.Parse(aString);
			return ReturnValue;
		}

		public virtual string getEncdg()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:ENCDG?");
			
			return aString;
		}
		
		public virtual string getEncdg(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:ENCDG?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			
			return aString;
		}
		
		public virtual int getNr_pt()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:NR_PT?");
			int ReturnValue = System.Int32.Parse(aString);
			return ReturnValue;
		}
		
		public virtual int getNr_pt(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:NR_PT?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			int ReturnValue = Int32.Parse(aString);
			return ReturnValue;
		}
		
		public virtual string getPt_fmt()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:PT_FMT?");
			
			return aString;
		}
		
		public virtual string getPt_fmt(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:PT_FMT?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			
			return aString;
		}
		
		public virtual int getPt_off()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:PT_OFF?");
			int ReturnValue = Int32.Parse(aString);
			return ReturnValue;
		}
		
		public virtual int getPt_off(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:PT_OFF?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			int ReturnValue = Int32.Parse(aString);
			return ReturnValue;
		}
		
		/// <summary>
		/// Extracts the record length from the waveform ID text. The loop keeps the token before
		/// the current one and stops at the token "points,", so tokens ending "10000", "points,"
		/// give 10000. If "points," never appears, the next-to-last token is parsed; with fewer
		/// than two tokens aToken stays null and Int32.Parse throws.
		/// </summary>
		public virtual int getRecordLength(string aWfm)
		{
			string aString;
			
			string aToken = null;
			string lastToken = null;
			
			aString = getWfmId(aWfm);
			SupportClass.Tokenizer wfmIdsTokens = new SupportClass.Tokenizer(aString);
			while (wfmIdsTokens.HasMoreTokens())
			{
				// Shifting before reading keeps aToken exactly one token behind lastToken.
				aToken = lastToken;
				lastToken = wfmIdsTokens.NextToken();
				if (lastToken.Equals("points,"))
				{
					break;
				}
			}
			int ReturnValue = Int32.Parse(aToken);
			return ReturnValue;
		}
		
		/// <summary>
		/// Waveform ID text of the current source; getRecordLength parses the aWfm form of it.
		/// </summary>
		public virtual string getWfmId()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:WFID?");
			
			return aString;
		}
		
		public virtual string getWfmId(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:WFID?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			
			return aString;
		}
		
		/// <summary>
		/// Parsed with the invariant culture, so a decimal point is expected whatever the machine's
		/// locale.
		/// </summary>
		public virtual double getXincr()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:XINCR?");
            return System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
        }
		
		public virtual double getXincr(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:XINCR?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			return System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
		}
		
		public virtual string getXunit()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:XUNIT?");
			// Drops the first and last characters of the reply, so a three-character reply of s
			// inside double quotes becomes s; a reply shorter than two characters makes Substring
			// throw.
			return aString.Substring(1, (aString.Length - 1) - 1);
		}
		
		public virtual string getXunit(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:XUNIT?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			return aString.Substring(1, (aString.Length - 1) - 1);
		}
		
		public virtual double getXzero()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:XZERO?");
			double anXzero = System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
			return anXzero;
		}
		
		public virtual double getXzero(string aWfm)
		{
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			// Here the parse runs inside getXzero() before the restore, so a parse exception
			// propagates with DATA:SOURCE still set to aWfm.
			double ReturnValue = getXzero();
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			return ReturnValue;
		}
		
		public virtual double getYmult()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:YMULT?");
			double YMult = System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
			// The sign is discarded, so a reply of -0.004 returns 0.004; the aWfm overload does
			// the same.
			return System.Math.Abs(YMult);
		}
		
		public virtual double getYmult(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:YMULT?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			double YMult = System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
			return System.Math.Abs(YMult);
		}
		
		public virtual double getYoff()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:YOFF?");
			double YOff = System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
			return YOff;
		}
		
		public virtual double getYoff(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:YOFF?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			double YOff = System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
			return YOff;
		}
		
		public virtual string getYunit()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:YUNIT?");
			// Same first-and-last-character stripping as getXunit.
			return aString.Substring(1, (aString.Length - 1) - 1);
		}
		
		public virtual string getYunit(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:YUNIT?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			return aString.Substring(1, (aString.Length - 1) - 1);
		}
		
		public virtual double getYzero()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:YZERO?");
			double anYzero = System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
			return anYzero;
		}
		
		public virtual double getYzero(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:YZERO?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			double anYzero = System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
			return anYzero;
		}
		
		public virtual double getZmult()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:ZMULT?");
			double anZmult = System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
			return anZmult;
		}
		
		public virtual double getZmult(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:ZMULT?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			double anZmult = System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
			return anZmult;
		}
		
		public virtual double getZoff()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:ZOFF?");
			double anZoff = System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
			return anZoff;
		}
		
		public virtual double getZoff(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:ZOFF?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			double anZoff = System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
			return anZoff;
		}
		
		public virtual string getZunit()
		{
			// Returned without the character stripping that getXunit and getYunit apply.
			string aString = Device.getReplyForQuery("WFMOUTPRE:ZUNIT?");
			
			return aString;
		}
		
		public virtual string getZunit(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:ZUNIT?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			
			return aString;
		}
		
		public virtual double getZzero()
		{
			string aString = Device.getReplyForQuery("WFMOUTPRE:ZZERO?");
			double anZzero = System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
			return anZzero;
		}
		
		public virtual double getZzero(string aWfm)
		{
			string aString;
			
			string oldSource = Source;
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = aWfm;
			aString = Device.getReplyForQuery("WFMOUTPRE:ZZERO?");
			if (!aWfm.ToUpper().Equals(oldSource.ToUpper())) Source = oldSource;
			double anZzero = System.Double.Parse(aString, System.Globalization.CultureInfo.InvariantCulture);
			return anZzero;
		}
		
		/// <summary>
		/// Sends the encoding under DATA; getEncdg reads it back through WFMOUTPRE:ENCDG?.
		/// </summary>
		public virtual void  setEncdg(string aString)
		{
			Device.send("DATA:Encdg " + aString);
		}
		
		/// <summary>
		/// Console self-test that runs several setters and getters against the live instrument
		/// after turning off scope verbosity. Width and Data each run in their own try block, so a
		/// failure is printed and the test moves on; the later steps have no such guard, and an
		/// exception there ends the run. It leaves the instrument with width 1, destination REF1,
		/// ASCII encoding and data start 5.
		/// </summary>
		public virtual void  verifyProxyCommands()
		{
			System.Console.Out.WriteLine("Begin WfmPreSystemProxy verification");
			string aString;
			double theResult;
			ScopeProxyRegistry scoProxy = ScopeProxyRegistry.Registry;
			scoProxy.ScopeSystemProxy.setVerbose(false);
			try
			{
				Width = 1;
				System.Console.Out.WriteLine("\tsetWidth() succeded");
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("\tsetWidth() failed: " + e);
			}
			
			try
			{
				// Data is read and written back unchanged, which exercises the setter without
				// altering the setting.
				aString = Data;
				Data = aString;
				System.Console.Out.WriteLine("\tsetData() succeded");
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine("\tsetData() failed: " + e);
			}

			Destination = "REF1";
			aString = Destination;
			printStringComparisonResultFor("CurrentFunction", "set/get Destination", aString);
			
			setEncdg("ASCII");
			aString = getEncdg();
			printStringComparisonResultFor("CurrentFunction", "set/get Destination", aString);
			
			DataStart = 5;
			theResult = DataStart;
			System.Console.Out.WriteLine("WfmPreSystemProxy verification complete\n");
        }

    }
}
