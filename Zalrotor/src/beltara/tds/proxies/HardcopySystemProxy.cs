/*
 * Exposes the oscilloscope's hardcopy settings as properties. Each setter sends a HARDCOPY command
 * and each getter sends the matching query through the shared GpibDevice. verifyProxyCommands sets
 * each value, reads it back and prints OK or FAIL against the short-form reply it expects from the
 * instrument.
 */
using System;
using beltara.api.gpib;

namespace beltara.tds.proxies
{
	
	public class HardcopySystemProxy : beltara.apps.dso.proxies.AbstractGpibProxy, beltara.apps.dso.proxies.HardcopySystemInterface
	{
		virtual public string Filename
		{
			set
			{
				Device.send("HARDCOPY:FILENAME \"" + value + "\"");
			}
			
			get
			{
				// The reply is taken to be quoted, so its first and last characters are dropped:
				// "hd0:/A.BMP" with quotes becomes hd0:/A.BMP. A reply shorter than two characters
				// throws.
				string reply = Device.getReplyForQuery("HARDCOPY:FILENAME?");
				
				// Remove leading and trailing quotes.
				return reply.Substring(1, (reply.Length - 1) - 1);
			}
			
		}
		virtual public string Format
		{
			set
			{
				Device.send("HARDCOPY:FORMAT " + value);
			}
			
			get
			{
				string reply = Device.getReplyForQuery("HARDCOPY:FORMAT?");
				return reply;
			}
			
		}
		virtual public string Layout
		{
			set
			{
				Device.send("HARDCOPY:LAYOUT " + value);
			}
			
			get
			{
				string reply = Device.getReplyForQuery("HARDCOPY:LAYOUT?");
				return reply;
			}
			
		}
		virtual public string Palette
		{
			set
			{
				Device.send("HARDCOPY:PALETTE " + value);
			}
			
			get
			{
				string reply = Device.getReplyForQuery("HARDCOPY:PALETTE?");
				return reply;
			}
			
		}
		virtual public string Port
		{
			set
			{
				Device.send("HARDCOPY:PORT " + value);
			}
			
			get
			{
				string reply = Device.getReplyForQuery("HARDCOPY:PORT?");
				return reply;
			}
			
		}
		/// <summary>
		/// Write-only; the value is sent as the argument of the bare HARDCOPY command.
		/// </summary>
		virtual public string State
		{
			set
			{
				Device.send("HARDCOPY " + value);
			}
			
		}
		
		// Constructors /////////////////////////////////////
		/// <summary> Builder an instance of the HardcopySystem device.
		/// </summary>
		/// <param name="aDevice">A reference to the GpibDevice that will communicate with the
		/// actual instrument, a TDS family oscilloscope.
		/// </param>
		public HardcopySystemProxy(GpibDevice aDevice)
		{
			// Device is backed by a static field in the base class, so this replaces the device
			// for every proxy sharing that base, and it fires a device change.
			Device = aDevice;
		}
		
		/// <summary> Outputs to the console, the result of the variations between expected
		/// and actual sets and gets of the related attributes.
		/// </summary>
		public virtual void  verifyProxyCommands()
		{
			Console.Out.WriteLine("Begin HardcopySystemProxy verification");
			string tempAxisString;
			
			beltara.apps.dso.proxies.ScopeProxyRegistry sr = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry;
			beltara.apps.dso.proxies.ScopeSystemInterface proxy = sr.ScopeSystemProxy;
			// Verbose is switched off on the scope system proxy before the read-backs. The
			// expected strings below are short forms, such as LAN for LANDSCAPE.
			proxy.setVerbose(false);
			
			Format = "PCX";
			tempAxisString = Format;
			printStringComparisonResultFor("Format", "PCX", tempAxisString);
			Format = "BMP";
			tempAxisString = Format;
			printStringComparisonResultFor("Format", "BMP", tempAxisString);
			
			Filename = "hd0:/fooooooo";
			tempAxisString = Filename;
			// The expected name is upper-cased with .BMP appended, which matches the BMP format
			// set just before; the comparison is case-sensitive.
			printStringComparisonResultFor("Filename", "hd0:/FOOOOOOO.BMP", tempAxisString);
			
			Layout = "LANDSCAPE";
			tempAxisString = Layout;
			printStringComparisonResultFor("Layout", "LAN", tempAxisString);
			Layout = "PORTRAIT";
			tempAxisString = Layout;
			printStringComparisonResultFor("Layout", "PORTR", tempAxisString);
			
			Palette = "HARDCOPY";
			tempAxisString = Palette;
			printStringComparisonResultFor("Palette", "HARDC", tempAxisString);
			Palette = "CURRENT";
			tempAxisString = Palette;
			printStringComparisonResultFor("Palette", "CURR", tempAxisString);
			
			Port = "GPIB";
			tempAxisString = Port;
			printStringComparisonResultFor("Port", "GPI", tempAxisString);
			Port = "FILE";
			tempAxisString = Port;
			printStringComparisonResultFor("Port", "FILE", tempAxisString);
			
			Console.Out.WriteLine("HardcopySystemProxy verification complete\n");
		}
	}
}
