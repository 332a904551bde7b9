/*
 * GPIB proxy that sends "HWA:STATUS? n" for an application number. It reports the application as
 * permanent when the reply begins with "PER".
 */
using System;
using beltara.apps.dso.proxies;
using beltara.api.gpib;

namespace beltara.tds.proxies
{
    public class HardwareAccountantSystemProxy:AbstractGpibProxy,HardwareAccountantSystemInterface
    {
		public HardwareAccountantSystemProxy(GpibDevice aDevice)
		{
			Device = aDevice;
		}

		public virtual bool isPermanent(int appNumber)
        {
			string Reply;
			string cmdstr;
			
			cmdstr = "HWA:STATUS? " + appNumber;
			Reply = Device.getReplyForQuery(cmdstr);
			
			// A reply shorter than three characters makes Substring throw
			// ArgumentOutOfRangeException.
			if (Reply.Substring(0, (3) - (0)).Equals("PER"))
				return true;
			else
                return false;
		}
	} //end class
}
