/*
 * Drives edge-trigger settings on a GPIB-connected scope by building text commands of the form
 * TRIGGER:<trigger>:EDGE:<setting> and sending them through the Device inherited from
 * AbstractGpibProxy. Each setter sends one command, and each getter sends the same path with a
 * trailing question mark and returns the raw reply unparsed. An instance is built around a
 * GpibDevice or fetched from the ScopeProxyRegistry.
 */
using System;
using beltara.api.gpib;
using beltara.apps.dso.proxies;

namespace beltara.tds.proxies
{
	public class EdgeTriggerProxy : AbstractGpibProxy,
		EdgeTriggerInterface
	{
		/// <summary>
		/// Example: setCoupling("MAIN", "AC") sends TRIGGER:MAIN:EDGE:COUPLING AC, with the
		/// arguments concatenated unquoted.
		/// </summary>
		public virtual void setCoupling(String aTrigger, String aString)
		{
			Device.send("TRIGGER:" + aTrigger + ":EDGE:COUPLING " + aString);
		}

		public virtual void setSlope(String aTrigger, String aString)
		{
			Device.send("TRIGGER:" + aTrigger + ":EDGE:SLOPE " + aString);
		}

		public virtual void setSource(String aTrigger, String aSource)
		{
			Device.send("TRIGGER:" + aTrigger + ":EDGE:SOURCE " + aSource);
		}

		public virtual String getCoupling(String aTrigger)
		{
			String response;

			response = Device.getReplyForQuery("TRIGGER:" +
				aTrigger + ":EDGE:COUPLING?");

			return response;
		}

		public virtual String getSlope(String aTrigger)
		{
			String response;

			response = Device.getReplyForQuery("TRIGGER:" +
				aTrigger + ":EDGE:SLOPE?");

			return response;
		}

		public virtual String getSource(String aTrigger)
		{
			String response;

			response = Device.getReplyForQuery("TRIGGER:" +
				aTrigger + ":EDGE:SOURCE?");

			return response;
		}
		/// <summary> Returns the proxy of the current registry. </summary>
		public static EdgeTriggerProxy GetEdgeTriggerProxy()
		{
			// The cast requires the registry's entry to be this concrete class.
			return (EdgeTriggerProxy)beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.EdgeTriggerProxy;
		}

		public EdgeTriggerProxy(GpibDevice aDevice)
		{
			Device = aDevice;
		}

		/// <summary>
		/// Round-trips each setting by writing a value and reading it back, so a scope must be
		/// attached. Verbose output is switched off first.
		/// </summary>
		public virtual void verifyProxyCommands()
		{
			System.Console.Out.WriteLine("Begin EdgeTriggerProxy verification");

			String temp;
			ScopeProxyRegistry registry = ScopeProxyRegistry.Registry;

			registry.ScopeSystemProxy.setVerbose(false);

			setCoupling("MAIN", "AC");
			temp = getCoupling("MAIN");
			printStringComparisonResultFor("Coupling", "AC", temp);

			setSlope("DELAY", "FALL");
			temp = getSlope("DELAY");
			printStringComparisonResultFor("Slope", "FALL", temp);

			setSource("MAIN", "CH2");
			temp = getSource("MAIN");
			printStringComparisonResultFor("Source", "CH2", temp);

			System.Console.Out.WriteLine("EdgeTriggerProxy verification complete\n");
		}
	}
}
