/*
 * Extends IThreadRunnable as well as declaring its own members. Programmable objects are
 * registered and removed here. Errors are polled through Error and readError and cleared with
 * clearErrors.
 */
using beltara.tds.util;
using beltara.util;

namespace beltara.apps.dso.proxies
{
	/// <summary>
	/// Interface for EventDispatcherProxy class.
	/// </summary>
	public interface EventDispatcherInterface : IThreadRunnable 
	{
		void addProgrammable(Programmable anObj);
		void clearErrors();
		bool Error {get;}
		WaitMonitor getAWaitMonitor();
		SupportClass.PropertyChangingEventArgs getCurrentPropertyChangeEvent();
		int readError();
		void removeProgrammable(Programmable anObj);
		void setInitialState(bool aState);
		void startDispatching();
	}
}
