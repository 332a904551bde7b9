/*
 * Maps a proxy name to a newly created proxy object bound to the GPIB device that
 * ScopeProxyRegistry.Registry returns at the time of the call. Names are matched against a fixed
 * chain of cases using exact, case-sensitive string equality. Each matched call builds a fresh
 * instance rather than reusing one. An unmatched name returns null, and a null name throws when
 * Equals is called on it. Callers receive System.Object and must cast it to the concrete proxy
 * type.
 */
using System;
using beltara.apps.dso.proxies;
namespace beltara.tds.proxies
{
	public class TDSScopeProxyFactory:ScopeProxyFactory
	{
		//Creates the proxy with the given name for this scope
		override public System.Object createProxyNamed(System.String aName)
		{
			//get the gpib device
			beltara.api.gpib.GpibDevice aDevice = ScopeProxyRegistry.Registry.getGpibDevice();
			// The device is fetched before matching, even for unknown names; proxy stays null
			// unless a branch below assigns it.
			System.Object proxy = null;

			// Branches are tried in order and each returns at once, so a name matches at most one
			// case.
			if (aName.Equals("AcquisitionSystemProxy")) 
			{
				proxy = new AcquisitionSystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("ApplicationBridgeProxy")) 
			{
				proxy = new ApplicationBridgeProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("CommunicationTriggerProxy")) 
			{
				proxy = new CommunicationTriggerProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("CursorSystemProxy")) 
			{
				proxy = new CursorSystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("EdgeTriggerProxy")) 
			{
				proxy = new EdgeTriggerProxy(aDevice);
				return proxy;
			}	
			else if (aName.Equals("DisplaySystemProxy")) 
			{
				proxy = new DisplaySystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("FileSystemProxy")) 
			{
				proxy = new FileSystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("HardcopySystemProxy")) 
			{
				proxy = new HardcopySystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("HardwareAccountantSystemProxy")) 
			{
				proxy = new HardwareAccountantSystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("HistogramSystemProxy")) 
			{
				// The histogram proxy is the only one built without the device.
				proxy = new HistogramSystemProxy();
				return proxy;
			}
			else if (aName.Equals("HorizontalSystemProxy")) 
			{
				proxy = new HorizontalSystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("LimitTestSystemProxy")) 
			{
				proxy = new LimitTestSystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("LogicTriggerProxy")) 
			{
				proxy = new LogicTriggerProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("MaskSystemProxy")) 
			{
				proxy = new MaskSystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("MeasurementSystemProxy")) 
			{
				proxy = new MeasurementSystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("MenuSystemProxy")) 
			{
				proxy = new MenuSystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("MessageBoxProxy")) 
			{
				// The name MessageBoxProxy yields a MessageBoxManager instance.
				proxy = new MessageBoxManager(aDevice);
				return proxy;
			}
			else if (aName.Equals("PulseTriggerProxy")) 
			{
				proxy = new PulseTriggerProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("SaveRecallSystemProxy")) 
			{
				proxy = new SaveRecallSystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("ScopeSystemProxy")) 
			{
				proxy = new ScopeSystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("TriggerSystemProxy")) 
			{
				proxy = new TriggerSystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("VerticalSystemProxy")) 
			{
				proxy = new VerticalSystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("VideoTriggerProxy")) 
			{
				proxy = new VideoTriggerProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("WaveformAccessProxy")) 
			{
				proxy = new WaveformAccessProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("WfmpreSystemProxy")) 
			{
				proxy = new WfmpreSystemProxy(aDevice);
				return proxy;
			}
			else if (aName.Equals("ZoomSystemProxy")) 
			{
				proxy = new ZoomSystemProxy(aDevice);
				return proxy;
			}
			else
				return proxy;
		}

	}
}
