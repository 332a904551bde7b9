using CTL = beltara.apps.dso.proxies.ScopeProxyRegistry;

namespace beltara.tds.proxies
{
	using beltara.apps.dso.proxies;

    /// <summary> <P>MultiQueueEventDispatcherProxy processes and dispatches ALLEV and
    /// programmatic events via the Windows system queue to the UI and
    /// Programmable child threads.
    /// 
    /// <P>version: 3.0.1.5.1.2 11/17/98
    /// </summary>
    public class MultiQueueEventDispatcherProxy : EventDispatcherProxy
	{
		protected internal override string UserEvents
		{
			get
			{
				// Reads the instrument's separate user queue rather than parsing the full ALLEV?
				// list.
				string userAll = Device.transferUserEvents();
				
				return userAll;
			}
		}
		
		/// <summary>
		/// <P>This method returns a string containing the scope's ALLEV?
		/// variable events. <P>
		/// </summary>
		protected internal override string VariableEvents
		{
			get
			{
				string variableAll = Device.transferVariableEvents();
				
				return variableAll;
			}
		}
		
		protected internal MultiQueueEventDispatcherProxy(beltara.api.gpib.GpibDevice aDevice):base(aDevice)
		{
		}

        /// <summary>
        /// Does not wait or poll status; it only keeps the device address in step with the bus, so
        /// Run loops as fast as the transfers return.
        /// </summary>
        protected internal override void  waitTillEventsAvailable()
		{
			int gpibAddress = Device.GpibBus.gpibAddressGet();
			
			if (gpibAddress != Device.Address)
			{
				Device.Address = gpibAddress;
			}
		}
	}
}
