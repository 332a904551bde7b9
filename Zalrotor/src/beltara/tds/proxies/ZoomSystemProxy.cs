/*
 * Exposes the oscilloscope zoom settings as properties by sending ZOOM commands to a GPIB device
 * and parsing its replies. Numeric properties are parsed and formatted with the invariant culture,
 * while string properties pass values through unchanged. DualMode, DualOffset and Graticule never
 * touch the device: their getters return fixed values and their setters discard what they are
 * given. verifyProxyCommands writes each property, reads it back and prints a comparison, so
 * running it changes the instrument's live zoom state.
 */
namespace beltara.tds.proxies
{
	using System;
	
	using AbstractGpibProxy = beltara.apps.dso.proxies.AbstractGpibProxy;
	using GpibDevice = beltara.api.gpib.GpibDevice;
	using ScopeProxyRegistry = beltara.apps.dso.proxies.ScopeProxyRegistry;
	using ZoomSystemInterface = beltara.apps.dso.proxies.ZoomSystemInterface;

	public class ZoomSystemProxy:AbstractGpibProxy, ZoomSystemInterface
	{
		public virtual string DualMode
		{
			get
			{
				string result = "OFF";
				return result;
			}
			
			set
			{
			}
			
		}
		
		public virtual double DualOffset
		{
			get
			{
				double result = 0;
				return result;
			}
			
			set
			{
			}
			
		}
		
		public virtual string Graticule
		{
			get
			{
				string result = "LOWER";
				return result;
			}
			
			set
			{
			}
			
		}
		
		public virtual string HorizontalLock
		{
			get
			{
				// The reply string is returned exactly as received, with no trimming or case
				// mapping.
				return Device.getReplyForQuery("ZOOM:HORIZONTAL:LOCK?");
			}
			
			set
			{
				// The value is appended without validation; a null value produces the command
				// followed by a trailing space and no argument.
				Device.send("ZOOM:HORIZONTAL:LOCK " + value);
			}
			
		}
		
		public virtual double HorizontalPosition
		{
			get
			{
				double retVal;
				string result = Device.getReplyForQuery("ZOOM:HORIZONTAL:POSITION?");
				// Double.Parse uses the invariant culture, so the reply must use a dot as the
				// decimal separator. A reply that is not numeric throws FormatException.
				retVal = System.Double.Parse(result, System.Globalization.CultureInfo.InvariantCulture);
				return retVal;
			}
			
			set
			{
				// The double is appended using the invariant culture's formatting. For example,
				// 12.5 becomes "ZOOM:HORIZONTAL:POSITION 12.5" under any culture.
				Device.send("ZOOM:HORIZONTAL:POSITION " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		
		public virtual double HorizontalScale
		{
			get
			{
				double retVal;
				// A null reply makes Double.Parse throw ArgumentNullException.
				string result = Device.getReplyForQuery("ZOOM:HORIZONTAL:SCALE?");
				retVal = System.Double.Parse(result, System.Globalization.CultureInfo.InvariantCulture);
				return retVal;
			}
			
			set
			{
				Device.send("ZOOM:HORIZONTAL:SCALE " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		
		public virtual string State
		{
			get
			{
				return Device.getReplyForQuery("ZOOM:STATE?");
			}
			
			set
			{
				Device.send("ZOOM:STATE " + value);
			}
			
		}
		
		public virtual double VerticalPosition
		{
			get
			{
				double retVal;
				string result = Device.getReplyForQuery("ZOOM:VERTICAL:POSITION?");
				retVal = System.Double.Parse(result, System.Globalization.CultureInfo.InvariantCulture);
				return retVal;
			}
			
			set
			{
				Device.send("ZOOM:VERTICAL:POSITION " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		
		public virtual double VerticalScale
		{
			get
			{
				double retVal;
				string result = Device.getReplyForQuery("ZOOM:VERTICAL:SCALE?");
				retVal = System.Double.Parse(result, System.Globalization.CultureInfo.InvariantCulture);
				return retVal;
			}
			
			set
			{
				Device.send("ZOOM:VERTICAL:SCALE " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		
		/// <summary> Returns the proxy of the current registry. </summary>
		public static ZoomSystemProxy GetZoomSystemProxy()
		{
			// The cast throws InvalidCastException if the registry holds a zoom proxy of a
			// different type.
			return (ZoomSystemProxy)beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.ZoomSystemProxy;
		}

		/// <summary>
		/// This device is used for every later query and command; no communication takes place
		/// during construction.
		/// </summary>
		public ZoomSystemProxy(GpibDevice aDevice)
		{
			Device = aDevice;
		}
		
		public virtual void  reset(string aString)
		{
			// Matching ignores case under the current culture, so "live" also sends ZOOM
			// RESETLIVE; any other text sends nothing, and a null argument throws
			// NullReferenceException.
			string cmp = aString.ToUpper();
			
			if (cmp.Equals("ALL"))
				Device.send("ZOOM RESET");
			else if (cmp.Equals("LIVE"))
				Device.send("ZOOM RESETLIVE");
		}

		public virtual void verifyProxyCommands()
		{
			System.Console.Out.WriteLine("Begin ZoomSystemProxy verification");
			
			string scopeValue;
			double dvalue;

			ScopeProxyRegistry registry = ScopeProxyRegistry.Registry;
			// Verbose output on the scope system proxy is switched off before the checks and is
			// not restored afterwards.
			registry.ScopeSystemProxy.setVerbose(false);

			// DualMode and Graticule return fixed strings, so these read-backs reflect those
			// constants rather than the instrument.
			DualMode = "ON";
			scopeValue = DualMode;
			printStringComparisonResultFor("DualMode", "1", scopeValue);

			DualMode = "OFF";
			scopeValue = DualMode;
			printStringComparisonResultFor("DualMode", "0", scopeValue);
			
			DualOffset = 1.234;
			dvalue = DualOffset;
			printDoubleComparisonResultFor("DualOffset", 1.234, dvalue, 1.01);
			
			Graticule = "UPPER";
			scopeValue = Graticule;
			printStringComparisonResultFor("Graticule", "UPP", scopeValue);

			Graticule = "LOWER";
			scopeValue = Graticule;
			printStringComparisonResultFor("Graticule", "LOWE", scopeValue);

			HorizontalLock = "ALL";
			scopeValue = HorizontalLock;
			printStringComparisonResultFor("HorizontalLock", "ALL", scopeValue);

			HorizontalLock = "NONE";
			scopeValue = HorizontalLock;
			printStringComparisonResultFor("HorizontalLock", "NON", scopeValue);
			
			HorizontalPosition = 12;
			dvalue = HorizontalPosition;
			printDoubleComparisonResultFor("HorizontalPosition", 12.0, dvalue, 1.01);
	
			HorizontalScale = 5;
			dvalue = HorizontalScale;
			printDoubleComparisonResultFor("HorizontalScale", 5.0, dvalue, 1.01);
		
			State = "ON";
			scopeValue = State;
			printStringComparisonResultFor("State", "ON", scopeValue);

			State = "OFF";
			scopeValue = State;
			printStringComparisonResultFor("State", "OFF", scopeValue);
			
			VerticalPosition = 1.234;
			dvalue = VerticalPosition;
			printDoubleComparisonResultFor("VerticalPosition", 1.234, dvalue, 1.01);
			
			VerticalScale = 5;
			dvalue = VerticalScale;
			printDoubleComparisonResultFor("VerticalScale", 5.0, dvalue, 1.01);

			// Nothing is restored, so the instrument keeps the last values written here, including
			// State OFF, HorizontalLock NONE, HorizontalPosition 12 and VerticalScale 5.
			System.Console.Out.WriteLine("ZoomSystemProxy verification complete\n");

		}
}
}
