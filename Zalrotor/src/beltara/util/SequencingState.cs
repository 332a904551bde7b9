using System;
using System.Threading;

namespace beltara.util {
	/// <summary>
	/// Runs the sequence on a dedicated "Sequencer" thread. Other threads control it through pause
	/// and stop flags and Monitor pulses on this object.
	/// </summary>
	public class SequencingState : SequencerState, IThreadRunnable {

        /// <summary>This must be reinitialized when this object is created. Otherwise, whenever the process is
        /// restarted, References to old threads (like 'this')will be used.
        /// </summary>
        protected internal virtual SupportClass.ThreadClass ExecutionThread
        {
            get
            {
                // A null value is the loop condition in Run, so clearing it ends the thread after
                // its current pass.
                return executionThread;
            }

            set
            {
                executionThread = value;
            }

        }

        /// <summary> Alias for the SequenceStates enumeration object of the Model.</summary>
        protected internal virtual System.Collections.IEnumerator SequenceItems
        {
            get
            {
				// Each pass asks Parent for the enumeration again, so it must return a fresh or
				// reset enumerator. A spent one makes the pass process nothing.
				return Parent.SequenceEnumeration;
            }
        }

        /// <summary> Should the pause request be processed?
        /// </summary>
        protected internal virtual bool PauseRequested
        {
            get
            {
                return pauseRequested;
            }

        }

        /// <summary>Special flag to indicate pendingTrigger after SequencerState is transitioned from pausing to paused
        /// </summary>
        protected internal virtual bool StoppedAfterPaused
        {
            get
            {
                return stoppedAfterPaused;
            }

        }

        /// <summary>Local variable that is used to protect sensitive state data. The internal state of
        /// AbstractSequencerState object is accessed directly by the application methods to prevent
        /// manipulation by an application designer.
        /// </summary>
        protected internal virtual bool StopRequested
        {
            get
            {
                return stopRequested;
            }

        }
        /// <summary> The watcher thread that will manage the state management needed to transition the SequencerState
        /// from the Initializing state, to each of the states the model must transition to over the sequencer
		/// cycle, back to the Ready state.</summary>
		private SupportClass.ThreadClass executionThread = null;
        /// <summary>When the pauseRequested is true, processSequenceItems needs to be paused between items, 
        /// rather than being aborted immediately.
        /// </summary>
        private volatile bool pauseRequested = false;
        /// <summary>Local variable that is used to protect sensitive state data. The internal state of
		/// AbstractSequencerState object is accessed directly by the application methods to prevent
        /// manipulation by an application designer.
		/// </summary>
		private volatile bool stopRequested = false;
        /// <summary>For purposes of state management, if a stop is asked for while the
        /// Sequencer state is paused, we need to go to the Ready state instead.
        /// This is a special case not handled by the general model processing.
        /// </summary>
        private volatile bool stoppedAfterPaused = false;

        public SequencingState(Sequencer aParent)
        {
            Parent = aParent;
        }

        /// <summary>Switch this SequencerState ON, adding any required behavior for that action
        /// </summary>
        public override void activate()
        {
            //Begin synchronization zone
            lock (this)
            {
                // base.activate runs first so that ActiveState is true before waiting threads
                // wake. Their wait loops check ActiveState again after each pulse.
                base.activate();

                //If we are executing within a Sequencing state
                if (null != ExecutionThread)
                {
                    //Notify the threads that the expose request has been made.
                    System.Threading.Monitor.Pulse(this);
                }
                else
                {
                    //Initialize the Execution thread, and start it.                    
                    ExecutionThread = new SupportClass.ThreadClass(this.Run, "Sequencer");
                    // The thread is created only once per object. Later activations pulse the
                    // existing thread out of its wait in Run or transitionToPausedState.
                    ExecutionThread.Start();
                }
                //End Synchronized Zone
            }
        }

        /// <summary>Clear the pause request.</summary>
        protected internal virtual void  clearPauseRequested()
        {
            //Begin synchronization zone
            lock (this) 
            {                
                pauseRequested = false;
                //End Synchronized Zone
            }
        }

        /// <summary>Clear the 'stopped after paused' condition.</summary>
        protected internal virtual void  clearStoppedAfterPaused()
        {
            //Begin synchronization zone
            lock (this) 
            {
                stoppedAfterPaused = false;
                //End Synchronized Zone
            }
        }

        /// <summary>Clear the stop request.</summary>
        protected internal virtual void  clearStopRequested()
        {
            //Begin synchronization zone
            lock (this) 
            {
                stopRequested = false;
                //End Synchronized Zone
            }
        }

		protected internal virtual void initializeForSequencing()
		{
		}

        /// <summary>Requests a temporary stop. Returns SequencerState status of Paused.</summary>
        public virtual void  pauseSequencing()
        {
            //If we are actually sequencing...
            if (ActiveState)
            {
                // Pausing has no effect when the state is not active. The flag is only read
                // between items in processSequenceItems.
                requestPause();                        
            }
        }

        /// <summary>Actions against the currentItem in the sequence after it is processed</summary>
        protected internal virtual void  postProcessItem(System.Object currentItem)
        {
            //Nothing to do as of today by default
        }

        /// <summary>Actions against the currentItem in the sequence before it is processed</summary>
        protected internal virtual void  preProcessItem(System.Object currentItem)
        {
            //Nothing to do as of today by default
        }

        /// <summary> What processing is applicable to this sequence item?</summary>
        protected internal virtual void  processItem(System.Object currentItem)
        {
            //Nothing to do in the base implementation.            
        }

        /// <summary> Process the items stored in the sequenceEnumeration allowing for Pauses.</summary>
        protected internal virtual void  processSequenceItems(System.Collections.IEnumerator sequenceItems)
        {
            // Stop is checked after each phase so a stop request takes effect within one phase.
            // Pause is honoured only after postProcessItem, so an item is never left
            // half-processed.
            while (sequenceItems.MoveNext())
            {
                //Remove the next item from the sequence.
                System.Object currentItem = sequenceItems.Current;

				preProcessItem(currentItem);
	            
				//See if a stop has been requested.
                if (StopRequested == true)
                {
                    // Returning here skips processItem and postProcessItem for this item, although
                    // preProcessItem has already run.
                    return ;
                }
                
                //Process it
                processItem(currentItem);
	
                //See if a stop has been requested.
                if (StopRequested == true)
                {
                    return ;
                }

                //Perform any post-item processing (i.e. complement mask pass flags)
                postProcessItem(currentItem);	
		
                //If a pause has been requested, wait in the Paused state
                if (PauseRequested == true)
                {
                    //Transition the states from Pausing to Paused state
                    transitionToPausedState();
                    //Back from paused...clear the requests
                    clearPauseRequested();
                }	
	
                //See if a stop has been requested.
                if (StopRequested == true)
                {
					return ;
                }
            }
        }

        /// <summary>Request the optional pause during data acquisition. Note: In
        /// this implementation of the Pause action, it is the user's
        /// responsiblilty to ensure a valid data set is returned, since this
        /// method merely temporarily suspends the structure of the application
        /// In the current context, a pause request is more of a direction to the
        /// state management to transition from this state (Sequencing) to Pausing
        /// state without going into Ready state and waiting until when this state
        /// is again chosen at the appropriate time, to resume operations.</summary>
        protected internal virtual void  requestPause()
        {
            //Begin synchronization zone
            lock (this)
            {
                pauseRequested = true;
                //End Synchronized Zone
            }
        }

        /// <summary> Runs the sequence repeatedly, selecting the next state after each pass
        /// and waiting for the sequencer to be reactivated after a stop.</summary>        
        public virtual void  Run()
        {            
            // The outer loop repeats one sequence pass per iteration in free-run mode. It blocks
            // while waiting for reactivation after a stop, so the thread is never ended by this
            // class.
            while (ExecutionThread != null)
            {
                System.String nextState;
                nextState = "";
                try
                {
                    //Initialize for sequencing
                    initializeForSequencing();
                }
                catch (System.Exception exception)
                {
                    SupportClass.WriteStackTrace(exception, Console.Error);
                }
    
                //Watch each sequence item for Pause and Stop flags, and tell it if
                //Pause and Stop are requested
                processSequenceItems(SequenceItems);
                // A stop during a pause always goes to Ready, and both flags are cleared so that
                // the next activation starts clean.
                if (StoppedAfterPaused == true)
                {
                    nextState = "Ready";
                    clearStoppedAfterPaused();
                    clearStopRequested();
                }
                else
                {
                    if (StopRequested == true)
                    {
                        nextState = "Ready";
                    }
                    else
                    {
                        //Which state the model needs to be activated for
                        //Configuring for the next Sequence (or Sequencing state)
                        nextState = selectNextState();
                        //If the next state is not sequencing, then stop sequencing
                        if (!nextState.ToUpper().Equals("Sequencing".ToUpper()))
                        {
                            // When the mode is not free-run, this sets stopRequested, which sends
                            // control into the stop branch below with the state chosen by
                            // selectNextState.
                            stopSequencing();
                        }
                    }
                }
                //What is required to Stop Sequencing
                if (StopRequested == true)
                {
                    //Go to the next state
                    Parent.activateState(nextState);
                    //And wait for the sequencer to be restarted.
                    try
                    {
                        //Synchronize the threads
                        //Begin Synchronization zone
                        lock (this)
                        {
                            // The wait is inside a loop to guard against spurious wakeups and
                            // pulses that arrive while the state is still inactive.
                            while (ActiveState == false)
                                System.Threading.Monitor.Wait(this);
                            //End Synchronization zone
                        }
                    }
                    catch (ThreadInterruptedException ignored)
                    {
                    }
                    // The stop flag is cleared only after reactivation, so the next pass does not
                    // return at once.
                    clearStopRequested();
                }
            }
        }

        /// <summary> Control the behavior associated with selecting the next state
        /// when 'active' becomes false.
        /// 
        /// Subclasses can either create their own methods, or wrap them within
        /// Sequencing spec if it's the same</summary> 
		protected internal virtual System.String selectNextState()
		{
			System.String stateName;

			//If the mode is Single Sequence, then go to the Ready state.
			System.String sequencingMode = Parent.getSequencingMode();
			// The comparison ignores case. Any mode other than "Single", including null handling
			// in getSequencingMode, is treated as free run; a null mode throws on ToUpper.
			if (sequencingMode.ToUpper().Equals("Single".ToUpper()) == true)
			{
				stateName = "Ready";
			}
			//Else go to the next state (Free Run Sequence)
			else
			{
				stateName = "Sequencing";
			}
			return stateName;
		}

		/// <summary>Stops the sequencing. When the sequencer is not active, the Ready state
		/// is activated right away; otherwise the running sequence ends at the next stop check.
		/// If a pause is pending, the sequencer returns to the Ready state afterwards.</summary>
        public virtual void  stopSequencing()
        {
            //Request the stop
            stopRequested = true;
			//Watch for the stop while paused case
			if (PauseRequested == true)
			{
				//Remember to come back to the Ready state.
				stoppedAfterPaused = true;
			}
            //If active, let the sequence stop on its own.
            if (ActiveState == false)
            {
                //If not active
                //Activate the required states
                Parent.activateState("Ready");
            }
        }
        
        /// <summary>Enter a new state of Paused.</summary>
        protected internal virtual void  transitionToPausedState()
        {
            //Begin synchronization zone
            lock (this)
            {
                // The lock on this is taken twice, which is allowed because Monitor is re-entrant.
                // Monitor.Wait releases both levels while it waits.
                Parent.activateState("Paused");
                
                try
                {
                    //Synchronize the threads
                    //Begin Synchronization zone
                    lock (this)
                    {
                        while (ActiveState == false)
                            System.Threading.Monitor.Wait(this);
                        //End Synchronization zone
                    }
                }
                catch (ThreadInterruptedException ignored)
                {
                }
                //End synchronization zone
            }
        }
	}
}
