/*
 * Sends application-menu commands to an instrument over GPIB; constructing the proxy already
 * clears the menu labels, and each other call sends a single command.
 */
using beltara.apps.dso.proxies;
using beltara.api.gpib;
namespace beltara.tds.proxies
{
	public class MenuSystemProxy:AbstractGpibProxy, MenuSystemInterface
	{


		virtual public string AppMenuTitle
		{
			set
			{
				Device.send("APPMenu:TITLe " + value);
			}
			
		}
		public MenuSystemProxy(GpibDevice aDevice)
		{
			// Device must be assigned first, because initialize sends through it.
			Device = aDevice;
			initialize();
		}

		public virtual void  activateApplicationMenu()
		{
			Device.send("APPMENU ACTIVATE");
		}

		public virtual void  clearMenu()
		{
			Device.send("CLEARMENU");
		}

		protected internal virtual void  initialize()
		{
			Device.send(":APPMenu:LABel CLEAR");
		}
		
		public virtual void  setAppMenuItemLabel(int anIndex, string aLabel)
		{
			// The index is appended directly to the keyword: (2, "Run") sends
			// "APPMenu:LABel:RIGHT2 Run".
			Device.send("APPMenu:LABel:RIGHT" + anIndex + " " + aLabel);
		}

		public virtual void  setAppMenuLabel(int menuNumber, string aLabel)
		{
			// (1, "Start") gives "APPMenu:Label:BOTTOM1 Start".
			string cmd = "APPMenu:Label:BOTTOM" + menuNumber + " " + aLabel;
			
			Device.send(cmd);
		}

    }
}
