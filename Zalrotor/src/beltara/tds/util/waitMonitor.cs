namespace beltara.tds.util {
	
	/// <summary> A simple method of synchronizing a number of waiters.
	/// 
	/// The intended use of this class is:
	/// 
	/// // create and start any number of instances of sub classes of
	/// // WaitMonitor
	/// for (int i = 0; i &lt; NUM_CLOCKS; i++) {
	/// Clock_mon c = new Clock_mon(...);
	/// c.start()
	/// }
	/// 
	/// // clear the waitRequest, the clock threads are still running
	/// // but they are using the WaitTillRequest method so
	/// // they don't do anything
	///  setWaitRequest(false);
	/// 
	/// // give java excess time to get the Threads running
	///  try { Thread.currentThread().sleep(500); }
	///  catch (InterruptedException e) {} // do nothing interrupt
	///  
	///  // wake them up, they should all run to WaitTillRequest
	///  WaitMonitor.setWaitRequest(true);
	///  
	///  // give java excess time to get all Threads to wait
	///  try { Thread.currentThread().sleep(2000); }
	///  catch (InterruptedException e) {} // do nothing interrupt
	///  
	///  // All threads should be waiting flush all screen updates
	///  waitAllMessageTimer.flush();
	///  clockCanvas.flush();
	///  
	///  // release waiters, they should all get called within a
	///  // few milliseconds of each other
	///  WaitMonitor.setWaitRequest(false);
	///  
	///  this should get individual sub-classes of WaitMonitor
	///  to appear to update synchronously
	/// </summary>
	public class WaitMonitor {
		
		/// <summary>
		/// While true, callers of WaitTillRequest block on this object's monitor until the flag is
		/// cleared.
		/// </summary>
		protected internal bool waitRequest = false;
		
		virtual public bool WaitRequest {
			set {
				/* can not be constructed with keyword synchronized due to setter requirements */
				lock (this) {
					waitRequest = value;
					// Clearing the flag pulses once, which frees only one blocked waiter; any
					// others wake one at a time as each freed waiter pulses in turn.
					if (!waitRequest) {
						System.Threading.Monitor.Pulse(this);
					}
				}
			}
		}

		public WaitMonitor() {
		}
		
		/// <summary> If waitFlag is true blocks by calling Object.wait(). This should be called
		/// by the a class extending WaitMonitor, eventually after a screen update
		/// has completed, to allow other WaitMonitors to wake up to update their
		/// screens. Note that for sufficient synchronicity flush() should be called
		/// on the AWT classes in use and then WaitMonitor.setWaitRequest(true)
		/// followed by setWaitRequest(false) by the class that is waking up.
		/// </summary>
		public virtual void  WaitTillRequest() {
			/* can not be constructed with keyword synchronized due to setter requirements */
			lock (this) {
				// The flag is read only once, so a waiter that wakes does not check it again
				// before returning.
				if (waitRequest) {
					try {
						// Any exception from the wait is swallowed, so an interrupted waiter
						// returns as if it had been released.
						System.Threading.Monitor.Wait(this);
					}
					catch (System.Exception e) {
					}
				}
				else {
					// Passes the wake on down the chain so the next blocked waiter is released
					// too.
					System.Threading.Monitor.Pulse(this);
				}
			}
		}
	}
}
