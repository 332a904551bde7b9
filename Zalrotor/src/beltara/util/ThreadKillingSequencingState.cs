using System;
using System.Threading;
using beltara.api.gpib;
using beltara.apps.dso.proxies;
namespace beltara.util {
	
	/// <summary>
	/// This variant ends the execution thread when sequencing stops, instead of parking it. The
	/// processData flag decides whether the thread keeps running.
	/// </summary>
	public class ThreadKillingSequencingState:SequencingState
	{
		
		
		/// <summary> Local variable to track if the execution thread should be killed
		/// or leave the thread idle until the next active event.
		/// </summary>
		private volatile bool processData = true;
		
		protected internal virtual beltara.api.gpib.GpibDevice Device
		{
			get
			{
				// The device is looked up in the registry on each access. pauseSequencing locks on
				// the returned object, so the registry must return the same instance every time.
				return ScopeProxyRegistry.Registry.getGpibDevice();
			}
		}
		/// <summary> Override if the stop condition is to be checked on a 'more even basis' during
		/// pausedBehavior, after each sequence item processed.
		/// </summary>
		protected internal override bool StopRequested
		{
			get
			{
				// A cleared processData flag counts as a stop for code in the base class that
				// reads StopRequested.
				return base.StopRequested || (!getProcessData());
			}
			
        }
        public ThreadKillingSequencingState(Sequencer aParent):base(aParent)
		{
		}
		
		/// <summary> Is the calling thread a different thread than the execution thread?
		/// </summary>
		protected internal virtual bool executionThreadNotRunning()
		{
			// This compares the calling thread with the stored execution thread. When
			// ExecutionThread is null, any caller counts as not running.
			return !(SupportClass.ThreadClass.Current() == ExecutionThread);
		}
		
		// Should the execution Thread keep processing data?
		protected internal virtual bool getProcessData()
		{
			return processData;
		}
		
		/// <summary> Process pausing within the context of a unique pausing sequence of a thread-based
		/// algorithm.
		/// </summary>
		public override void  pauseSequencing()
		{
			// When called from a thread other than the sequencer thread, the caller holds the
			// device lock until the state becomes active, then activates Paused.
			if (ActiveState == true)
			{
				//If the execution Thread is not running (i.e. we need to cause it to run to do
				//something)
				if (executionThreadNotRunning())
				{
					//Wait, holding the device, until the state is active again
					lock (Device)
					{
						try
						{
							lock (this)
							{
								while (ActiveState == false)
                                    System.Threading.Monitor.Wait(this);
							}
						}
						catch (ThreadInterruptedException ignored)
						{
						}
					}
					//Treat this case as if it were a regularly paused wait loop - which
					//it effectively is.
					Parent.activateState("Paused");
				}
			}
		}
		
		/// <summary> Processes the sequence items, ending as soon as data processing is no longer requested.
		/// </summary>
		protected internal override void  processSequenceItems(System.Collections.IEnumerator sequenceItems)
		{
		    // Only processData is checked here. The pause flag of the base class is ignored, so
		    // requestPause has no effect during this loop.
		    while (sequenceItems.MoveNext())
			{
				//Remove the next item from the sequence.
				System.Object currentItem = sequenceItems.Current;
				preProcessItem(currentItem);
				
				//See if a stop has been requested.
				if (getProcessData() == false)
				{
					return ;
				}
				
				//Process it
				processItem(currentItem);
				
				//See if a stop has been requested.
				if (getProcessData() == false)
				{
					return ;
				}
				//Perform any post-item processing (i.e. complement mask pass flags)
				postProcessItem(currentItem);
				
				//See if a stop has been requested.
				if (getProcessData() == false)
				{
					return ;
				}
			}
		}
		
		/// <summary> Runs the sequence while data processing is requested, then releases the
		/// execution thread and activates the Ready state.</summary> 
        public override void Run()
		{
			//Initialize/terminate sequencing sequence
			setProcessData(true);
			
			//while terminating or thread has been killed
			while (getProcessData() == true && ExecutionThread != null)
			{
                string nextState;
                nextState = "";
				try
				{
					initializeForSequencing();
				}
				catch (System.Exception exception)
				{
					SupportClass.WriteStackTrace(exception, Console.Error);
				}
				
				//Watch each sequence item for Stop and Sequencing flags, and Force
				//Stop all if triggered for ending sequencing
				if (getProcessData() == true)
				{
					//If a stopSequencing stops sequencing internally, don't do the
					//rest of the sequence..
					processSequenceItems(SequenceItems);
				}

				//Which state we need to go to next for sequencing
				nextState = selectNextState();
				//If the next state is not sequencing, then stop sequencing
				if (!nextState.ToUpper().Equals("Sequencing".ToUpper()) == true)
				{
					setProcessData(false);
				}
			}
			
			//What is required to stop Sequencing
			ExecutionThread = null;
			Parent.activateState("Ready");
		}
		
        public virtual void  setProcessData(bool newValue)
		{
			processData = newValue;
		}
		
		/// <summary> Action to request that a stop trigger event should cause the model to stop automatically
		/// (e.g. when the test is completed).
		/// </summary>
		public override void  stopSequencing()
		{
			// Only callers outside the execution thread clean up here. On the execution thread,
			// Run activates Ready itself when it exits.
			if (executionThreadNotRunning())
			{
				//Perform thread clean up
				bool threadRunning = ExecutionThread != null;
				setProcessData(false);
				ExecutionThread = null;
				
				//Go to the nextstate(s) will activate the Ready state
				if (!threadRunning)
				{
					Parent.activateState("Ready");
				}
			}
			
			//Else do nothing, since both execution and thread will be halted naturally/temporarily
		}
	}
}
