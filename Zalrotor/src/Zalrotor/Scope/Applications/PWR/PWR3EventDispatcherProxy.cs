/*
 * Event dispatcher for a GPIB device that sends bell-driven variable dispatch and application
 * shutdown to the shared PWR2App application instance instead of handling them locally.
 */
using Proxy = beltara.tds.proxies.EventDispatcherProxy;
using beltara.tds.proxies;
using beltara.api.gpib;
using Zalrotor.Scope.Applications.PWR;

namespace Zalrotor.Scope.Applications.PWR
{
    public class PWR3EventDispatcherProxy:Proxy
    {
        public PWR3EventDispatcherProxy(beltara.api.gpib.GpibDevice aDevice):base(aDevice)
        {
            
        }

        //Called on Bell Events
        protected internal override void dispatchVariableEvents()
        {
            // The flag is set before the base dispatch runs, so it is already in effect while the
            // variable events are delivered.
            PWR2App.Application.StressMode = true; //This will stop them from updating the variables...
            base.dispatchVariableEvents();
        }

        protected internal override void terminateApplication()
        {
            // Shutdown goes entirely to the application; the base implementation is not called.
            PWR2App.Application.terminateApplication();
        }
    }
}
