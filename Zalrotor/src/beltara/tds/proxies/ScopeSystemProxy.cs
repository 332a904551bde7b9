/*
 * Wraps a GpibDevice so the scope's system-level settings read and write as properties and
 * methods. Each getter sends a query string and turns the reply into a string, int or bool, and
 * each setter sends a command with the value appended. No state is kept besides the Device given
 * to the constructor. autoset blocks by polling until the instrument no longer reports busy, and
 * verifyProxyCommands runs the getters and setters in order while printing each result to the
 * console.
 */
namespace beltara.tds.proxies {
	using System;
	using System.Collections;
	using beltara.util;
	using beltara.api.gpib;
	using beltara.apps.dso.proxies;

	/// <summary>
	/// NOTE: Implementation of this interface must be thread-safe!
	/// </summary>
	public class ScopeSystemProxy : AbstractGpibProxy, ScopeSystemInterface {
		virtual public string AllEvents {
			get {
				System.String result = Device.getReplyForQuery("Allev?");
				return result;
			}
			
		}
		virtual public System.String Date {
			get {
				System.String result = Device.getReplyForQuery("DATE?");
				return result;
			}
			
			set {
				Device.send("DATE " + value);
			}
			
		}
		virtual public System.String Ddt {
			get {
				System.String result = Device.getReplyForQuery("*DDT?");
				return result;
			}
			
			set {
				Device.send("*DDT " + value);
			}
			
		}
		virtual public int Dese {
			get {
				System.String astring = Device.getReplyForQuery("DESE?");
				// The reply is parsed as a double under the invariant culture, so a decimal point
				// reads the same on any locale, then truncated toward zero: "255" gives 255, "2.7"
				// gives 2. Ese, Esr, Event, Sre and Stb repeat this.
				System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
				return (int) value;
			}
			
			set {
				Device.send("DESE " + value);
			}
			
		}
		virtual public int Ese {
			get {
				System.String astring = Device.getReplyForQuery("*ESE?");
				System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
				return (int) value;
			}
			
			set {
				Device.send("*ESE " + value);
			}
			
		}
		virtual public int Esr {
			get {
				System.String astring = Device.getReplyForQuery("*ESR?");
				System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
				return (int) value;
			}
			
		}
		virtual public int Event {
			get {
				System.String astring = Device.getReplyForQuery("Event?");
				System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
				return (int) value;
			}
			
		}
		virtual public System.String Evmsg {
			get {
				System.String result = Device.getReplyForQuery("EVMSG?");
				return result;
			}
			
		}
		virtual public int Sre {
			get {
				System.String astring = Device.getReplyForQuery("*SRE?");
				System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
				return (int) value;
			}
			
			set {
				Device.send("*SRE " + value);
			}
			
		}
		virtual public int Stb {
			get {
				System.String astring = Device.getReplyForQuery("*STB?");
				System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
				return (int) value;
			}
			
		}
		virtual public System.String Time {
			get {
				System.String result = Device.getReplyForQuery("TIME?");
				return result;
			}
			
			set {
				Device.send("TIME " + value);
			}
			
		}
		virtual public bool Busy {
			get {
				System.String result = Device.getReplyForQuery("BUSY?");
				// Only an exact "ON" or "1" counts as busy; any other reply, including one with a
				// header prefix, reads as false.
				if (result.Equals("ON")|| result.Equals("1"))
					return true;
				
				return false;
			}
		}
		virtual public bool Cal {
			get {
				System.String result;
				int cachedTimeout = Device.Timeout;
				
				// The old timeout is saved first so it can be put back once the calibration query,
				// sent with the timeout set to 16, has replied.
				Device.Timeout = 16;
				
				result = Device.getReplyForQuery("*CAL?");
				Device.Timeout = cachedTimeout;
				
				if (result.Equals("ON") || result.Equals("1"))
					return true;
				
				return false;
			}
		}
		virtual public bool HeaderOn {
			get {
				System.String result = Device.getReplyForQuery("HEADER?");
				// Also accepts ":HEADER 1", the form that carries the command name ahead of the
				// value.
				if (result.Equals("ON") || result.Equals("1") || result.Equals(":HEADER 1"))
					return true;
				
				return false;
			}
			
			set {
				if (value)
					Device.send("HEADER 1");
				else
					Device.send("HEADER 0");
			}
			
		}
		
		/// <summary> Returns the proxy of the current registry. </summary>
		public static ScopeSystemProxy GetScopeSystemProxy()
		{
			// The cast throws InvalidCastException if the registry holds a proxy of another type.
			return (ScopeSystemProxy)beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.ScopeSystemProxy;
		}

		/// <summary> Constructor.</summary>
		public ScopeSystemProxy(GpibDevice aDevice) {
			Device = aDevice;
		}
		
		public virtual void  autoset(ArrayList args) {
			System.String busy;
			
			GpibDevice mydevice = Device;
			
			mydevice.send("AUTOSET EXECUTE");
			
			do {
				try {
					// 10000 * 200 ticks of 100 ns each is 200 ms, so BUSY? is polled about five
					// times a second.
					System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 10000 * 200));
				}
				catch (System.Threading.ThreadInterruptedException ie) {
				}
				
				// Int32.Parse needs a plain integer reply: "1" keeps looping, "0" ends it, and a
				// reply such as "ON" throws FormatException.
				busy = mydevice.getReplyForQuery("BUSY?");
			}
			
			while (System.Int32.Parse(busy) == 1);
		}
		
		public virtual bool isVerbose() {
			System.String result = Device.getReplyForQuery("VERB?");
			if (result.Equals("ON") || result.Equals("1"))
				return true;
			
			return false;
		}
		
		public virtual void  setBell() {
			Device.send("BELL ");
		}
		
		public virtual void  setCls() {
			Device.send("*CLS ");
		}
		
		public virtual void  setFactory() {
			Device.send("RECALL:SETUP FACTORY ");
		}
		
		public virtual void  setVerbose(System.String value) {
			Device.send("VERB " + value);
		}
		
		public virtual void  setVerbose(bool value) {
			if (value)
				Device.send("VERB 1");
			else
				Device.send("VERB 0");
		}
		
		public virtual void  verifyProxyCommands() {
			System.Console.Out.WriteLine("Begin ScopeSystemProxy verification");
			
			// Status is cleared first so the registers read below start from a cleared state.
			// Verbose is then turned on, which the verbose check further down relies on.
			setCls();
			
			setVerbose(true);
			
			// Each value is read and written straight back, so both directions are exercised while
			// the setting stays as it was.
			System.String strResult = Ddt;
			System.Console.Out.WriteLine("---getDdt returned: " + strResult);
			Ddt = strResult;
			System.Console.Out.WriteLine("---setDdt consumed: " + strResult);
			
			int iResult = Dese;
			System.Console.Out.WriteLine("---getDese returned: " + iResult);
			Dese = iResult;
			System.Console.Out.WriteLine("---setDese consumed: " + iResult);
			
			iResult = Ese;
			System.Console.Out.WriteLine("---getEse returned: " + iResult);
			Ese = iResult;
			System.Console.Out.WriteLine("---setEse consumed: " + iResult);
			
			iResult = Sre;
			System.Console.Out.WriteLine("---getSre returned: " + iResult);
			Sre = iResult;
			System.Console.Out.WriteLine("---setSre consumed: " + iResult);
			
			iResult = Sre;
			System.Console.Out.WriteLine("---getSre returned: " + iResult);
			Sre = iResult;
			System.Console.Out.WriteLine("---setSre consumed: " + iResult);
			
			iResult = Esr;
			System.Console.Out.WriteLine("---getEsr returned: " + iResult);
			
			iResult = Event;
			System.Console.Out.WriteLine("---getEvent returned: " + iResult);
			
			strResult = Evmsg;
			System.Console.Out.WriteLine("---getEvmsg returned: " + strResult);
			
			// Header is switched on, then off. The check passes only if both reads follow the
			// writes, and header stays off afterwards.
			HeaderOn = true;
			if (HeaderOn) {
				HeaderOn = false;
				
				if (! HeaderOn) {
					System.Console.Out.WriteLine("---set/getHeader Succeded");
				}
				else {
					System.Console.Out.WriteLine("***set/getHeader Failed");
				}
			}
			else {
				System.Console.Out.WriteLine("***set/getHeader Failed");
			}
			
			
			// Relies on setVerbose(true) at the start; this check also leaves verbose off.
			if (isVerbose()) {
				setVerbose(false);
				
				if (! isVerbose()) {
					System.Console.Out.WriteLine("---set/getVerbose Succeded");
				}
				else {
					System.Console.Out.WriteLine("***set/getVerbose Failed");
				}
			}
			else {
				System.Console.Out.WriteLine("***set/getVerbose Failed");
			}
			
			
			if (! Busy) {
				System.Console.Out.WriteLine("---set/getBusy Succeded");
			}
			else {
				System.Console.Out.WriteLine("***set/getBusy Failed");
			}
			
			
			strResult = AllEvents;
			// Compares the reply with the text expected when the event queue is empty.
			printStringComparisonResultFor("getAllEvents", "0,\"No events to report - queue empty\"", strResult);
			
			// The factory setup is recalled only after every check has run.
			setFactory();
			
			setBell();
			
			System.Console.Out.WriteLine("ScopeSystemProxy verification complete" + "\n");
		}
	}
}
