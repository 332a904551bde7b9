/*
 * Maps trigger settings onto instrument commands through the GPIB device passed to the
 * constructor. Each setter sends a command with the value appended, and each getter sends the
 * matching query and returns the reply, either as text or parsed to a number. Nothing is cached,
 * so every property access costs one round trip to the instrument. verifyProxyCommands writes and
 * reads back the delay mode and event count, then sets both trigger levels to 50 percent.
 */
using System;
using beltara.api.gpib;
using beltara.apps.dso.proxies;

namespace beltara.tds.proxies
{
	public class TriggerSystemProxy : AbstractGpibProxy, beltara.apps.dso.proxies.TriggerSystemInterface
	{
		public virtual System.String DelayBy
		{
			set
			{
				Device.send("TRIGGER:DELAY:BY " + value);
			}
			
			// The reply is returned as received, with no trimming or checking.
			get
			{
				System.String stringReply = Device.getReplyForQuery("TRIGGER:DELAY:BY?");
				return stringReply;
			}
		}
		
		public virtual double DelayLevel
		{
			set
			{
				// The double is turned into text with the invariant culture, so a dot decimal
				// separator always reaches the instrument.
				Device.send("TRIGGER:DELAY:LEVEL " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
			get
			{
				double doubleResult;
				System.String stringResult = Device.getReplyForQuery("TRIGGER:DELAY:LEVEL?");
                // Double.Parse uses the invariant culture and throws on a reply that is empty or not
                // numeric.
                doubleResult = System.Double.Parse(stringResult, System.Globalization.CultureInfo.InvariantCulture);
				return doubleResult;
			}
		}
		
		public virtual double DelayTime
		{
			set
			{
				Device.send("TRIGGER:DELAY:TIME " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
			get
			{
				double doubleResult;
				System.String stringResult = Device.getReplyForQuery("TRIGGER:DELAY:TIME?");
                doubleResult = System.Double.Parse(stringResult, System.Globalization.CultureInfo.InvariantCulture);
				return doubleResult;
			}
		}
		
		public virtual double MainHoldoff
		{
			set
			{
				System.String command = "TRIGGER:MAIN:HOLDOFF " + value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				Device.send(command);
			}
			
			get
			{
				double doubleResult;
				System.String stringResult = Device.getReplyForQuery("TRIGGER:MAIN:HOLDOFF?");
                doubleResult = System.Double.Parse(stringResult, System.Globalization.CultureInfo.InvariantCulture);
				return doubleResult;
			}
		}
		
		public virtual double MainLevel
		{
			set
			{
				Device.send("TRIGGER:MAIN:LEVEL " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
			get
			{
				double doubleResult;
				System.String stringResult = Device.getReplyForQuery("TRIGGER:MAIN:LEVEL?");
                doubleResult = System.Double.Parse(stringResult, System.Globalization.CultureInfo.InvariantCulture);
				return doubleResult;
			}
		}
		
		public virtual System.String MainTriggerMode
		{
			set
			{
				Device.send("TRIGGER:MAIN:MODE " + value);
			}
			
			get
			{
				System.String stringReply = Device.getReplyForQuery("TRIGGER:MAIN:MODE?");
				return stringReply;
			}
		}
		
		public virtual System.String MainTriggerType
		{
			set
			{
				Device.send("TRIGGER:MAIN:TYPE " + value);
			}
			
			get
			{
				System.String stringReply = Device.getReplyForQuery("TRIGGER:MAIN:TYPE?");
				return stringReply;
			}
		}
		
		/// <summary>
		/// Sends the same command as the MainLevel setter but takes text, so the value reaches the
		/// instrument exactly as given, with no number formatting. It has no getter.
		/// </summary>
		public virtual System.String MainLevelToStandard
		{
			set
			{
				Device.send("TRIGGER:MAIN:LEVEL " + value);
			}
		}
		
		/// <summary>
		/// Every member sends through this device, so it has to be the connected instrument before
		/// any property is used.
		/// </summary>
		public TriggerSystemProxy(GpibDevice aDevice)
		{
			Device = aDevice;
		}
		
		public virtual int getDelayCount()
		{
			int intResult;
			System.String stringResult = Device.getReplyForQuery("TRIGGER:DELAY:EVENTS:COUNT?");
            // Int32.Parse uses the current culture and throws on an empty or non-integer reply.
            // setDelayCount accepts a long, so a count above int.MaxValue can be written, but
            // reading it back here throws OverflowException.
            intResult = System.Int32.Parse(stringResult);
			return intResult;
		}
		
		public virtual void  setDelayCount(long aCount)
		{
			Device.send("TRIGGER:DELAY:EVENTS:COUNT " + aCount);
		}
		
		public virtual void  setDelayLevelTo50Percent()
		{
			Device.send("TRIGGER:DELAY SETLEVEL");
		}
		
		public virtual void  setMainLevelTo50Percent()
		{
			Device.send("TRIGGER:MAIN SETLEVEL");
		}
		
		public virtual void  verifyProxyCommands()
		{
			System.Console.Out.WriteLine("Begin TriggerSystemProxy verification");
			System.String stringResult;
			double doubleResult;
			int intResult;
			ScopeProxyRegistry registry = ScopeProxyRegistry.Registry;
			// Switches off verbose output on the registry's scope system proxy before the checks
			// run, and leaves it off afterwards.
			registry.ScopeSystemProxy.setVerbose(false);
			
			DelayBy = "EVENTSTIME";
			stringResult = DelayBy;
			// The expected reply is "EVENTST", not the "EVENTSTIME" just written, so this check
			// passes only when the instrument answers with the shortened keyword.
			printStringComparisonResultFor("Delay By", "EVENTST", stringResult);
			
			setDelayCount(200);
			intResult = getDelayCount();
			printIntComparisonResultFor("DelayCount", 200, intResult);
			
			// These two commands are only sent, not read back, so they are exercised but not
			// checked.
			setMainLevelTo50Percent();
			setDelayLevelTo50Percent();
			System.Console.Out.WriteLine("TriggerSystemProxy verification complete" + "\n");
		}
	}
}
