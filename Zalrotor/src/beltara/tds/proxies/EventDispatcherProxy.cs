using System;
using System.Collections;

using CTL = beltara.apps.dso.proxies.ScopeProxyRegistry;

namespace beltara.tds.proxies
{
	
	using beltara.apps.dso.proxies;
	using beltara.tds.util;

	/// <summary> <P>EventDispatcherProxy processes and dispatches ALLEV and programmatic
	/// events via the Windows system queue to the UI and Programmable child
	/// threads.
	/// 
	/// <P>version: 3.0.1.5.1.2 11/17/98
	/// </summary>
	public class EventDispatcherProxy:AbstractGpibProxy, EventDispatcherInterface, IThreadRunnable
	{
		
		internal const System.String copyRight = "Copyright 1999, Zalrotor Inc.";
		
		internal const int VARIABLE_EVENT = 472;
		internal const int KNOB_CHANGE_EVENT = 468;
		
		private bool doDispatch = true;
		private System.Collections.Hashtable variableListeners = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
		private bool remoteEvent = false;
		private SupportClass.PropertyChangingEventArgs blankEvent;
		private bool initialState = true;
		
		private beltara.util.Queue userEventQueue;
		private beltara.util.Queue errorEventQueue;
		private beltara.util.Queue variableEventQueue;
		
		private SupportClass.PropertyChangingEventArgs currentPropertyChangeEvent;
		
		
		
		private void  InitBlock()
		{
		}
		
		/// <summary>
		/// <P>This method returns a string containing the scope's ALLEV?
		/// (all events) <P>
		/// </summary>
		protected internal virtual System.String AllEventString
		{
			get
			{
				System.String allEvents = Device.getReplyForQuery("ALLEV?");
				return allEvents;
			}
		}
		/// <summary>
		/// <P>This method returns a string containing the scope's ALLEV?
		/// user events. <P>
		/// </summary>
		protected internal virtual System.String UserEvents
		{
			get
			{
				
				// this method should be implmemted differently by subclasses.
				return null;
			}
		}
		
		
		/// <summary>
		/// <P>This method returns a string containing the scope's ALLEV?
		/// variable events. <P>
		/// </summary>
		protected internal virtual System.String VariableEvents
		{
			get
			{
				return AllEventString;
			}
		}
		protected internal virtual System.Collections.Hashtable VariableListeners
		{
			get
			{
				return this.variableListeners;
			}
			
		}
		/// <summary>
		/// <P>Checks to see if there is an error. <P>
		/// </summary>
		/// <returns> true: if there is an error.
		/// false: if there is no error.
		/// </returns>
		public virtual bool Error
		{
			get
			{

                // query the ESR? to see if we missed any events.
                System.String esrResponse = Device.getReplyForQuery("*ESR?");
                // Any nonzero standard event status reply means the instrument latched an event
                // since the last read, so the event list is drained into the queues before the
                // error queue is checked.
                if (!esrResponse.Equals("0"))
                {
                    this.processAllevString(this.AllEventString);
                }

                // Only reports whether the error queue holds anything; it does not remove entries,
                // so a caller must use readError or clearErrors to empty it.
                return !errorEventQueue.empty();
            }
		}

        /**
         * returns whether remote event in Scope Gui is enabled or not
         *
         * @return remotEvent in Scope Gui
         */
        /**
         * sets whether remote event in Scope Gui is enabled or not
         *
         * @param value as remote event
         */
		virtual public bool RemoteEvent
		{
			get
			{
				return remoteEvent;
			}
			
			set
			{
				remoteEvent = value;
			}
			
		}
		
		/// <summary>
		/// The device must be assigned before initialize runs, because initialize sends setup
		/// commands through it and then builds the queues.
		/// </summary>
		protected internal EventDispatcherProxy(beltara.api.gpib.GpibDevice aDevice):base()
		{
			InitBlock();
			Device = aDevice;
			
			// initialize event queues, watchdogs, event dispatching, and gpibdevice
			initialize();
            aWaitMonitor = new WaitMonitor();
		}
		
		virtual public void addProgrammable(beltara.util.Programmable anObj)
		{
			ArrayList aPropertyList = anObj.submitPropertyNames();
			IEnumerator iter = aPropertyList.GetEnumerator();
			while (iter.MoveNext())
			{
				// Each property name maps to a single listener; a second object submitting the
				// same name replaces the first.
				VariableListeners[iter.Current] = anObj;
			}
		}
		
		virtual public void clearErrors()
		{
			errorEventQueue.Clear();
		}
		
		/// <summary>
		/// Chooses the dispatcher from the host OS and the runtime firmware version; every other
		/// platform gets the single-list dispatcher.
		/// </summary>
		public static EventDispatcherInterface createEventDispatcher()
		{
			beltara.api.gpib.GpibDevice device = ScopeProxyRegistry.Registry.getGpibDevice();
			System.String os = SupportClass.GetProperties()["os.name"];
			EventDispatcherInterface result;
			
			if (os.Equals("VxWorks"))
			{
				bool answer = rteSupportsMultipleQueues();
				if (answer)
				{
					result = new MultiQueueEventDispatcherProxy(device);
				}
				else
				{
                    // When the runtime is too old for separate queues, the programmable property
                    // is dropped before falling back to the single-list dispatcher.
                    SupportClass.GetProperties().Remove("beltaraProgrammable");
                    result = new EventDispatcherProxy(device);
				}
			}
			else
			{
				result = new EventDispatcherProxy(device);
			}
			return result;
		}

		protected internal virtual void  dispatchEvent(System.EventArgs e)
		{
		}
		
		protected internal virtual void  dispatchVariableEvents()
		{
			// Reads each variable event off the queue and discards it, so the queue is always
			// empty when this returns.
			while (!variableEventQueue.empty())
			{
				SupportClass.PropertyChangingEventArgs event_Renamed = (SupportClass.PropertyChangingEventArgs) variableEventQueue.read();
				System.String eventPropertyName = event_Renamed.PropertyName;
            }
		}
		
		public virtual SupportClass.PropertyChangingEventArgs getCurrentPropertyChangeEvent()
		{
			return currentPropertyChangeEvent;
		}
		
		protected internal virtual bool getInitialState()
		{
			lock (this)
			{
				return initialState;
			}
		}
		
		protected internal virtual void initialize()
		{
			// Both the monitor on the device and the device's own lock are held, so no other
			// thread's query can interleave with this setup sequence.
			lock (Device)
			{
				Device.lock_Renamed();
				// Headers are turned off first so later query replies hold bare values such as
				// "0"; the esr checks compare against that exact text.
				Device.send("HEADER OFF");
				// Clearing status before the enable masks are written stops events latched earlier
				// from triggering the first wait.
				Device.send("*CLS");
				Device.send("DESE " + Device.DefaultDeseValue);
				Device.send("*ESE " + Device.DefaultEseValue);
				Device.send("*SRE " + Device.DefaultSreValue);
				Device.unlock();
			}

			userEventQueue = new beltara.util.Queue();
			errorEventQueue = new beltara.util.Queue();
			variableEventQueue = new beltara.util.Queue();
			
			setCurrentPropertyChangeEvent(blankEvent);
		}
		
		/// <summary>
		/// Expects a comma-separated list of entries shaped like &lt;code&gt;,"&lt;message&gt;".
		/// Null is treated as empty, and an empty token or a lone quote ends parsing at once.
		/// </summary>
		protected internal virtual void  processAllevString(System.String allEvents)
		{

            if (null == allEvents)
            {
                allEvents = "";
            }

            SupportClass.Tokenizer t = new SupportClass.Tokenizer(allEvents, ",");
			
		    
				while (t.HasMoreTokens())
				{
					try
					{
						// <event code>,"<event message>";[<cmd soft error>]
						
						System.String token = t.NextToken(",");
						
						// Returning here, rather than skipping, drops any entries after the first
						// empty token.
						if (token == null || token.Equals("") || token.Equals("\""))
						{
							return ;
						}
						
						// For example a token "472" becomes event 472 and is routed as a variable
						// event.
						int eventNumber = System.Int32.Parse(token) - 0;
						
						
						// ignore <event message>
						t.NextToken("\"");
						// The first call consumes up to the opening quote; this call returns the
						// text between the quotes.
						System.String eventMessage = t.NextToken("\"");

						// Only 472 is routed as a variable event. Any other code from 400 to 499,
						// including KNOB_CHANGE_EVENT 468, goes to the user queue, and everything
						// else goes to the error queue.
						if (VARIABLE_EVENT == eventNumber)
						{
							processVariableEvent(eventMessage);
						}

						    else if ((eventNumber >= 400) && eventNumber < 500)
						    {
							    // user event code should be between 400-499
							    userEventQueue.write((System.Object) eventNumber);
						    }
						    
						
						else
						{
							// handle all error cases
							errorEventQueue.write((System.Object) eventNumber);
						}
					}
					catch (System.Exception e)
					{
						
						// A malformed entry is logged and parsing continues with the next token,
						// so a bad entry never stops the loop.
						System.Console.Error.WriteLine(e.Message + "\ninvalid event received in string: " + allEvents);
					}
				}
		}

		/// <summary>
		/// Parses "&lt;name&gt; - &lt;type&gt;,&lt;value&gt;". A two-space separator is tried
		/// before a single-space one, and the parsed value is discarded after the check.
		/// </summary>
		protected internal virtual void  processVariableEvent(System.String anEventString)
		{
			// <name> - <value type> [ , <value[,uncertainty]>]
			
			try
			{
				// program_var_fluser1  - text "This is a test"
				int delimeterLocation = anEventString.IndexOf("  - ");
				System.String value;
				if (delimeterLocation < 0)
				{
					delimeterLocation = anEventString.IndexOf(" - ");
					// If neither separator is present, IndexOf returns -1 and the value starts at
					// index 2 of the string.
					value = anEventString.Substring(delimeterLocation + 3);
				}
				else
				{
					value = anEventString.Substring(delimeterLocation + 4);
				}
				
				// value type, <value[,uncertainty]>
				SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(value, ",");
				
				System.String variableValue;
				System.String variableType;
				
				variableType = tokenizer.NextToken();
				
				if (- 1 == value.IndexOf(",,"))
				{
					// if there is an uncertainty, we need to ignore it
					variableValue = tokenizer.NextToken();
				}
				else
				{
					variableValue = null;
				}
				
				// make sure there are no trailing quotes
				variableValue = tokenizer.NextToken();

                // A quote still present in the value makes the event count as invalid; control
                // passes to the catch, which logs it.
                if (- 1 < variableValue.IndexOf("\""))
                {
					throw new System.Exception();
				}
            }
			catch (System.Exception)
			{
				System.Console.Error.WriteLine("invalid VARIABLE event received: " + anEventString);
			}
		}
		
		virtual public int readError()
		{
			// Casting the queue entry to int fails if the queue read returns null or a non-integer
			// when empty.
			return (((System.Int32) errorEventQueue.read()) - 0);
		}
		
		virtual public void  removeProgrammable(beltara.util.Programmable anObj)
		{
			ArrayList aPropertyList = anObj.submitPropertyNames();
			IEnumerator iter = aPropertyList.GetEnumerator();
			
			while (iter.MoveNext())
			{
				VariableListeners.Remove(iter.Current);
			}
		}
		
		protected internal static bool rteSupportsMultipleQueues()
		{
			System.String requiredVersion = "Version 1.1.2";
			System.String rteVersion = (beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.Properties["rte.fwversion"] == null ? "" : beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.Properties["rte.fwversion"]);
			// This is an ordinal string comparison, not a numeric one, so "Version 1.10.0" sorts
			// below "Version 1.1.2". A missing property becomes "" and always fails.
			bool result = (System.String.CompareOrdinal(rteVersion, requiredVersion) >= 0);
			if (!result)
			{
				System.Console.Error.WriteLine("Java RTE: " + rteVersion + " does not support programmability");
			}
			return result;
		}
		
		public  void  Run()
		{
			while (doDispatch)
			{

                System.EventArgs beltaraEvent;
                int intValue = 0;
			    
				waitTillEventsAvailable();


                System.String variableAll;
                System.String userAll;
                // Both event strings are read under the device monitor so another thread's query
                // cannot split the pair; parsing happens after the monitor is released.
                lock (Device)
                {
                    variableAll = VariableEvents;
                    userAll = UserEvents;
                }
                processAllevString(variableAll);
				
				// While in the initial state, parsed events stay queued and the loop only sleeps
				// 100 ms (10000 ticks × 100), so variable events build up until the state is
				// cleared.
				if (getInitialState())
				{
					// sleep
					try
					{
						System.Threading.Thread.Sleep(new System.TimeSpan((Int64) 10000 * 100));
					}
					catch (System.Threading.ThreadInterruptedException)
					{
						System.Console.Error.WriteLine("Thread.sleep error");
					}
				}
				else
				{

                    while (!variableEventQueue.empty())
                    {
                        dispatchVariableEvents();
                    }

                    // User events are parsed only after the variable queue has been drained, so
                    // variable events are handled first within each pass.
                    processAllevString(userAll);

                    while (!userEventQueue.empty())
                    {
                        // Only the last user event read in a pass is kept; a knob change followed
                        // by any other user code is missed.
                        intValue = (int)userEventQueue.read();
                    }

                    if (intValue == KNOB_CHANGE_EVENT)
                    {
                        beltaraEvent = new System.EventArgs();
                        dispatchEvent(beltaraEvent);
                        // After a knob-change dispatch the error queue is emptied, dropping any
                        // errors queued in the same pass.
                        clearErrors();
                    }

                    beltara.apps.dso.proxies.WatchdogDispatcher.getDispatcher().dispatchWatchdogs();
                    
                    // Sleep(0) only yields the rest of the time slice; the pacing comes from the
                    // wait.
                    System.Threading.Thread.Sleep(0);
                }
			}
		}
		
		protected internal virtual void  setCurrentPropertyChangeEvent(SupportClass.PropertyChangingEventArgs newValue)
		{
			currentPropertyChangeEvent = newValue;
		}
		
		virtual public void  setInitialState(bool aState)
		{
			lock (this)
			{
				initialState = aState;
			}
		}
		
		virtual public void  startDispatching()
		{
			//need to flush for initialization reasons
            System.String flushUser = UserEvents;
            System.String flushVar = VariableEvents;
			
			SupportClass.ThreadClass eventDispatcherThread = new SupportClass.ThreadClass(new System.Threading.ThreadStart(this.Run), "eventThread");
			eventDispatcherThread.Start();
		}
		
		/**
		* This method is needed since we can't just set the appstate to false (and not recompile) 
		* without setting the watchdogs.
		*/
		protected internal virtual void  terminateApplication()
		{
			// Variables are reset and the app state is cleared before the programmable property is
			// dropped.
			ScopeProxyRegistry.Registry.ApplicationBridgeProxy.resetAllVariables();
			ScopeProxyRegistry.Registry.ApplicationBridgeProxy.ExtAppState = false;

            SupportClass.GetProperties().Remove("beltaraProgrammable");

            lock (ScopeProxyRegistry.Registry.getGpibDevice())
            {
                System.Diagnostics.Process.GetCurrentProcess().Close();
            }
        }
		
		/// <summary>
		/// <P> This method waits until the scope has generated an event that requires
		/// notification.  It does not tell you what the event was, or where it came
		/// from.
		/// 
		/// <P>
		/// </summary>
		protected internal virtual void  waitTillEventsAvailable()
		{
            bool eventsPending = false;
            System.String requestByte = "";
			
			while (!eventsPending)
			{
				// Blocks on the monitor first, then polls the status register. A failed query
				// counts as "no events", and the watchdogs run on each idle poll.
				getAWaitMonitor().WaitTillRequest();
				try
				{
                    requestByte = Device.getReplyForQuery("*ESR?");
                }
				catch (System.SystemException)
				{
                           requestByte = "0";
                }

                if (!requestByte.Equals("0"))
                    eventsPending = true;
                else
                {
                    beltara.apps.dso.proxies.WatchdogDispatcher.getDispatcher().dispatchWatchdogs();
                }
				try
				{
					// 10000 ticks × 250 = 250 ms between polls, and this pause happens even when
					// events were found.
					System.Threading.Thread.Sleep(new System.TimeSpan((Int64) 10000 * 250));
				}
				catch (System.Threading.ThreadInterruptedException)
				{
					// ignore
				}
			}
		}

        public virtual WaitMonitor getAWaitMonitor()
        {
            return aWaitMonitor;
        }

        protected internal WaitMonitor aWaitMonitor;
        
        public virtual void setAWaitMonitor(WaitMonitor newAWaitMonitor)
        {
            aWaitMonitor = newAWaitMonitor;
        }
	}
}
