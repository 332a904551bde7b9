using System;
using System.Threading;

namespace Zalrotor.Scope.Applications.PWR
{
	using Zalrotor.Scope.Applications.PWR.interfaces;
	using Zalrotor.Scope.Applications.PWR.interfaces.constants;
	using Zalrotor.Scope.Applications.PWR.interfaces.config;
	using PWRAlgorithm = Zalrotor.Scope.Applications.PWR.meas.PWRAlgorithm;
	using PWRException = Zalrotor.Scope.Applications.PWR.util.PWRException;
	using ErrorNotifier = Zalrotor.Scope.Applications.PWR.util.ErrorNotifier;
	using Sequencer = beltara.util.Sequencer;
	using SequencingState = beltara.util.SequencingState;
	using ScopeProxyRegistry = beltara.apps.dso.proxies.ScopeProxyRegistry;
	using ScopeWaveformImporter = beltara.api.tds.waveform.ScopeWaveformImporter;

	public class PWRSequencingState : SequencingState
	{
		// Our Waveform Importer for fetching waveforms from the scope
		// Note that the same pointer is also in MeasurementModuleSetup class (as we need it pretty often)
		// but added here as well for the convenience of the sequencing state
		internal ScopeWaveformImporter fieldImporter;

		// Flag to indicate whether we have an exception in our processing.
		protected internal bool isExceptionThrown;
		// The exception message if we have one.
		protected internal string exceptionMessage;

		internal Exception seqException;

		/// <summary>
		/// Relative tolerance of 0.001 percent, in fractional form.
		/// </summary>
		public const double DELTA_PERCENT = 0.00001;

		protected internal override System.Collections.IEnumerator SequenceItems
		{
			get
			{
				return PWR2App.Application.WfmChunkModule.EnumerationObject.GetEnumerator();
			}
		}

		// True if a user has initiated the stopping of the sequencer.
		protected internal virtual bool UserStopRequested
		{
			get
			{
				return StopRequested;
			}
		}

		// Constructor
		public PWRSequencingState(Sequencer aParent) : base(aParent)
		{
		}

		protected internal virtual void endForSequencing()
		{
			try
			{
				//notifying Results areas that results are ready to be shown on the screen.
				PWR2App.Application.MMToSequencerInterface.resultsReady();
			}
			catch (PWRException pwre)
			{
				isExceptionThrown = true;
				seqException = pwre;
				exceptionMessage = pwre.Message;
				// Only the PWRException path reports through handleException; other exceptions
				// just set the flag for the caller to see.
				handleException();
			}
			catch (System.Exception e)
			{
				isExceptionThrown = true;
				seqException = e;
			}
		}

		private void handleException(string message, System.Exception exception)
		{
			// Clears the flag first, then logs only when the stop was not user initiated, and
			// always stops sequencing.
			isExceptionThrown = false;

			ScopeProxyRegistry.Registry.EventDispatcherProxy.getAWaitMonitor().WaitRequest = false;

			if (!StopRequested)
			{
				System.Console.Out.WriteLine(message);
				SupportClass.WriteStackTrace(seqException, System.Console.Out);
			}

			stopSequencing();
		}

		protected internal override void initializeForSequencing()
		{
			PWR2App.Application.MMToSequencerInterface.setupInit();
		}

		protected internal override void postProcessItem(object currentItem)
		{
		}

		protected internal override void preProcessItem(object currentItem)
		{
			try
			{
				PWR2App.Application.MMToSequencerInterface.preExecute(currentItem);
			}
			catch (PWRException pwre)
			{
				isExceptionThrown = true;
				seqException = pwre;
				exceptionMessage = pwre.Message;
			}
			catch (System.Exception e)
			{
				isExceptionThrown = true;
				seqException = e;
			}
		}

		protected internal override void processItem(object currentItem)
		{
			try
			{
				PWR2App.Application.MMToSequencerInterface.execute();

			}
			catch (PWRException pwre)
			{
				isExceptionThrown = true;
				seqException = pwre;
				exceptionMessage = pwre.Message;
			}
			catch (System.Exception e)
			{
				isExceptionThrown = true;
				seqException = e;
			}
		}

		protected internal override void processSequenceItems(System.Collections.IEnumerator sequenceItems)
		{
			try
			{
				if (StopRequested)
				{
					return;
				}

				// Get the current item to process.
				System.Object currentItem;
				// PlotAvailable is read once, so a change during the loop is not seen until the
				// next pass.
				bool plotAvailable = ((PWRAlgorithm) PWR2App.Application.Measurement.getAlgorithm()).PlotAvailable;
				if (!isExceptionThrown)
				{
					while (sequenceItems.MoveNext())
					{
						currentItem = sequenceItems.Current;

						((PWRSequencer) Parent).communicateStateToUI(SequencerInterface_Fields.ANALYZING_STATE);

						// Perform any internal preprocessing.
						preProcessItem(currentItem);

						// When a plot is available, a stop request does not break here, so the
						// current item still runs through processing before the loop ends.
						if ((StopRequested && !plotAvailable) || isExceptionThrown)
						{
							break;
						}

						((PWRSequencer) Parent).communicateStateToUI(SequencerInterface_Fields.ANALYZING_STATE);

						// Pass it to the algorithm engine to process.
						processItem(currentItem);

						//Matched the RemoteControl implementation
						ScopeProxyRegistry.Registry.EventDispatcherProxy.getAWaitMonitor().WaitRequest = false;

						if ((StopRequested && !plotAvailable) || isExceptionThrown)
						{
							break;
						}

						// Tells the interface it is stopping while the last item is still being
						// analysed.
						if (StopRequested && plotAvailable)
						{
							((PWRSequencer) Parent).communicateStoppingStateToUI();
						}
						
						// Post process the current job.
						postProcessItem(currentItem);
					
						// Do any user requested tasks.
						if (PauseRequested || isExceptionThrown)
						{
							transitionToPausedState();
							clearPauseRequested();
						}
						// Checked again after pause handling so that a stop requested during the
						// pause ends the loop.
						if (StopRequested)
						{
							break;
						}
					}
				}
				// Exceptions win over stop handling; only without one is endForSequencing run to
				// publish results.
				if (isExceptionThrown)
				{
					handleException();
				}
				else if (StopRequested && !plotAvailable) //no change--stop request
				{
					stopSequencing();
				}
				else if (StopRequested && plotAvailable) //stop request but still analysising---end sequencing
				{
					endForSequencing();
					stopSequencing();
				}
				else
				{
					endForSequencing();
				}
			}
			catch (System.Exception e)
			{
				seqException = e;
				handleException("Error in processSequenceItems of sequencing state", e);
			}
		}

		//it will be called by parent
		public override void  Run()
		{
			System.String next_state;
			try
			{
				//loop all the time and do different things based on the flags
				while (ExecutionThread != null)
				{
					try
					{
						//initializeCalled is made true by parent i.e. pwrsequencer
						//when pwrconfig modification wants to call setup
						if (!((PWRSequencer) Parent).InitializeCalled)
						{
							//communicate the state changing to the measurement working
							((PWRSequencer) Parent).communicateStateToUI(SequencerInterface_Fields.CONFIGURING_STATE);
							
							if (!StopRequested)
							{
								initializeForSequencing();
							}
							
							((PWRSequencer) Parent).InitializeCalled = true;
						}
						
						//Add code for Stop Button Display
						if (!PWR2App.Application.DataController.SOAConfigInterface.getSOAPlotType().Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.SOAConfigInterface_Fields.SOA_PLOT_SCOPE_FREE_RUN))
						{
							((PWRSequencer) Parent).communicateStopButtonInfo(false);
						}
						//bool to decide whether the algorithm will continue processing or not
						if (!StopRequested)
						{
							// In no-acquisition state triggering is skipped and the existing items
							// are processed directly.
							if (!((PWRSequencer) Parent).isNoAcqState())
							{
								//one by one process the results that are in the queue 
								//communicate the state changing to the measurement working
								((PWRSequencer) Parent).communicateStateToUI(SequencerInterface_Fields.TRIGGERING_STATE);

								//this will read from stored information and populate it in the triggerModule
								PWR2App.Application.MMToSequencerInterface.triggerSetup();
							}

							((PWRSequencer)Parent).communicateStopButtonInfo(true);

							//processSequenceItems actual processing of processing o algorithms and results is done here
							processSequenceItems(SequenceItems);
						}
					}
					catch (PWRException pwre)
					{
						isExceptionThrown = true;
						seqException = pwre;
						exceptionMessage = pwre.Message;
						handleException();
					}
					catch (System.Exception exc)
					{
						isExceptionThrown = true;
						seqException = exc;
						handleException("Error is sequencingState", exc);
					}
					if (StopRequested)
					{
						next_state = "Ready";
					}
					else
					{
						//based on whether algorithm is being processed it will decide the next state either sequencing or Ready
						next_state = selectNextState();
						//stop the sequencer in case of Single mode
						if (!next_state.ToUpper().Equals("Sequencing".ToUpper()))
						{
							stopSequencing();
						}
					}
					

					// Wait until the sequencer is told to sequence again.
					if (StopRequested)
					{
						Parent.activateState(next_state);
						//Good place to add the functionality of hiding "Stopping" message
						PWR2App.Application.MMToSequencerMessageInterface.setBoxShown(false);

						try
						{
							// Blocks the thread until the parent reactivates this state; an
							// interrupt is swallowed and the stop flag is cleared either way.
							lock (this)
							{
								while (!ActiveState)
								{
									System.Threading.Monitor.Wait(this);
								}
							}
						}
						catch (System.Threading.ThreadInterruptedException)
						{
						}
						clearStopRequested();
					}
				}
			}
			catch (System.Exception e)
			{
				isExceptionThrown = true;
				seqException = e;
			}
		}

		protected internal override String selectNextState()
		{
			String mode = Parent.getSequencingMode();

			// Comparison is case-insensitive; both single modes end in the ready state, and every
			// other mode keeps sequencing.
			if (mode.ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SEQ_MODE_STRING_SINGLE.ToUpper()) ||
				mode.ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SEQ_MODE_STRING_SINGLE_NO_ACQ.ToUpper()))
			{
				return SequencerInterface_Fields.READY_STATE;
			}
			else
			{
				return SequencerInterface_Fields.SEQUENCING_STATE;
			}
		}		
		
		public override void  stopSequencing()
		{
			// Releases any pending wait request before the base stop so a waiting monitor is not
			// left blocked.
			ScopeProxyRegistry.Registry.EventDispatcherProxy.getAWaitMonitor().WaitRequest = false;
			base.stopSequencing();

			PWR2App.Application.MMToSequencerInterface.finalizeSequencer();
		}

		protected internal virtual void  handleException()
		{
			if (isExceptionThrown)
			{
				ScopeProxyRegistry.Registry.EventDispatcherProxy.getAWaitMonitor().WaitRequest = false;

				// The flag is cleared before reporting so that a failure inside this block cannot
				// loop back into this branch.
				isExceptionThrown = false;
				bool plotAvailable = ((PWRAlgorithm) PWR2App.Application.Measurement.getAlgorithm()).PlotAvailable;
				try
				{
					// A dialog is shown unless the user stopped while no plot was available;
					// sequencing is stopped in every case after this check.
					if (!StopRequested || plotAvailable)
					{
						//So in case of these type of exceptions, we need not call a dialog box.
						if (exceptionMessage == null)
							return ;
						
						//for the cases when we got an exception but we are not returning from the 
						//loop
						exceptionMessage = exceptionMessage.Trim();
						// The first character of the trimmed message is always dropped, so a
						// message of one character becomes empty and returns just below.
						exceptionMessage = exceptionMessage.Substring(1);
						
						if (exceptionMessage.Length == 0)
						{
							return ;
						}
						
						// Only a remainder exactly ERROR_CODE_LENGTH long is parsed as a numeric
						// error code; Int32.Parse throws on non-digits, and that lands in the
						// catch below.
						if (exceptionMessage.Length == Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.ERROR_CODE_LENGTH)
						{
							//Check for whether we need to display error dialog box or not based on seting of 
							//checkbox
							int errorCode = System.Int32.Parse(exceptionMessage);
							ErrorNotifier.Notifier.reportError(errorCode);
						}
					}

					stopSequencing();
					PWR2App.Application.MMToSequencerMessageInterface.setBoxShown(false);
				}
				catch (System.Exception e)
				{
					handleException("Error in sequencing state", e);
				}
			}
		}
	}
}
