/*
 * Profiler result that follows the cursor: while the destination waveform is selected,
 * SelectedResult reads the data point under the selected vertical cursor bar, and changes in that
 * bar's position are passed on to listeners as "cursorPosition". Monitoring of the cursor proxy
 * starts in activate and stops in deactivate.
 */
using System;
namespace beltara.util
{
	public abstract class CursorTrackingResultProfiler:ResultProfiler
	{
		public virtual double SelectedResult
		{
			get
			{
				// This value is returned when the destination waveform is not selected.
				double aResult = - 1E+99;
				if (DestinationWaveformSelected)
				{
					int selVbarPoint = (int) beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.CursorSystemProxy.SelectedVbarsPosition;
					// An out-of-range position is logged and replaced by 0: with Length 500, a
					// position of 500 or -1 reads Data[0].
					if ((selVbarPoint < 0) || (selVbarPoint > Length - 1))
					{
						System.Console.Error.WriteLine("getSelectedResult::CursorTrackingResultProfiler has index error! \n");
						System.Console.Error.WriteLine("\tindex value = " + selVbarPoint + "\n");
						selVbarPoint = 0;
					}
					
					aResult = Data[selVbarPoint];
				}
				return aResult;
			}
			
		}
		protected internal virtual bool DestinationWaveformSelected
		{
			get
			{
				beltara.apps.dso.proxies.VerticalSystemInterface vertProxy = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.VerticalSystemProxy;
				
				return vertProxy.isSelectedWaveform(DestinationName);
			}
			
		}
		public CursorTrackingResultProfiler()
		{
		}
		protected internal override void  activate()
		{
			beltara.apps.dso.proxies.CursorSystemInterface csProxy = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.CursorSystemProxy;
			
			// Both activate and deactivate call the base first, then add or remove the two cursor
			// monitors.
			base.activate();
			
			csProxy.addMonitorFor("cursor function");
			csProxy.addMonitorFor("selected vbar position");
		}
		protected internal override void  deactivate()
		{
			// remove monitors
			base.deactivate();
			beltara.apps.dso.proxies.CursorSystemInterface csProxy = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.CursorSystemProxy;
			csProxy.removeMonitorFor("cursor function");
			csProxy.removeMonitorFor("selected vbar position");
		}
		
		public override void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
			base.propertyChange(event_sender, anEvt);
			
			// The base class sees every event first; only "selected vbar position" is raised
			// again, and only while Active.
			if (Active)
			{
				if (anEvt.PropertyName.Equals("cursor function"))
				{
				}
				else if (anEvt.PropertyName.Equals("selected vbar position"))
				{
					firePropertyChange("cursorPosition", null, anEvt.NewValue);
				}
				else
				{
					
				}
			}
		}
	}
}
