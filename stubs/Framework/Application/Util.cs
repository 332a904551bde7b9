// Stand-in for the oscilloscope host's application utilities (Zalrotor.Scope.Applications.Util): the remote
// variable dispatcher that passes an application's remote variables to the scope, and the application sequencer
// that runs the selected measurements of a MeasurementController on a worker thread.
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using Zalrotor.Scope.Applications.Common.Meas;

namespace Zalrotor.Scope.Applications.Util
{
	/// <summary>A step of a sequence: the host calls the three hooks in this order.</summary>
	public interface ISequencable
	{
		void PreExecute();
		void Execute();
		void PostExecute();
	}

	/// <summary>Keeps the remote variables the application publishes (name -> last value) so that they can be
	/// read back, as the scope's remote variable table does.</summary>
	public class AILRemoteVariableDispatcher
	{
		private static readonly AILRemoteVariableDispatcher dispatcher = new AILRemoteVariableDispatcher();
		private readonly Hashtable variables = new Hashtable();

		public static AILRemoteVariableDispatcher RemoteDispatcher { get { return dispatcher; } }

		/// <summary>Raised after a variable was stored: (variable, old value, new value).</summary>
		public event Action<string, string, string> VariableChanged;

		public void DispatchEventToScope(string variable, string oldValue, string newValue)
		{
			lock (variables)
			{
				variables[variable] = newValue;
			}
			Action<string, string, string> handler = VariableChanged;
			if (handler != null)
			{
				handler(variable, oldValue, newValue);
			}
		}

		/// <summary>A remote client wrote the variable: the table takes the value, no listener is told.</summary>
		internal void SetValue(string variable, string value)
		{
			lock (variables)
			{
				variables[variable] = value;
			}
		}

		/// <summary>The value last sent for the variable, or null if none was sent.</summary>
		public string GetValue(string variable)
		{
			lock (variables)
			{
				return (string)variables[variable];
			}
		}
	}

	/// <summary>The host's application sequencer: states Ready and Sequencing, modes Single and Free Run.</summary>
	public class Sequencer
	{
		public static readonly string m_statePropertyName = "SequencerState";
		public static readonly string m_ready = "Ready";
		public static readonly string m_sequencing = "Sequencing";
		public static readonly string m_singleRun = "Single";
		public static readonly string m_freeRun = "Free Run";

		public event PropertyChangedEventHandler PropertyEventHandler;

		private readonly object sync = new object();
		private string mode = m_singleRun;
		private string state = m_ready;
		private volatile bool stopRequested;
		private Thread worker;

		/// <summary>The controller whose selected measurements are run (set by its constructor).</summary>
		public MeasurementController Controller { get; set; }

		public void SetSequencingMode(string sequencingMode)
		{
			mode = sequencingMode;
		}

		public string GetSequencingMode()
		{
			return mode;
		}

		public string GetActiveStateName()
		{
			return state;
		}

		/// <summary>Runs the controller's selected measurements on a worker thread: once in Single mode, again and
		/// again in Free Run until StopSequencing. Does nothing while a sequence runs.</summary>
		public void StartSequencing()
		{
			lock (sync)
			{
				if (state == m_sequencing)
				{
					return;
				}
				stopRequested = false;
				state = m_sequencing;
				worker = new Thread(Run);
				worker.IsBackground = true;
				worker.Name = "Sequencer";
			}
			OnStateChanged();
			worker.Start();
		}

		/// <summary>Asks the running sequence to end after the current item; the state becomes Ready when it has.</summary>
		public void StopSequencing()
		{
			stopRequested = true;
		}

		private void Run()
		{
			try
			{
				MeasurementController controller = Controller;
				if (controller != null)
				{
					controller.InitializeForSequencing();
					do
					{
						ArrayList items = new ArrayList(controller.SelectedMeasurements);
						foreach (ISequencable item in items)
						{
							if (stopRequested)
							{
								break;
							}
							controller.PreProcessItem(item);
							controller.ProcessItem(item);
							controller.PostProcessItem(item);
						}
					}
					while (mode == m_freeRun && !stopRequested);
				}
			}
			catch (Exception e)
			{
				// An item that fails ends the sequence; the controller sees the sequencer return to Ready.
				Trace.WriteLine("Sequencer: " + e);
				Console.Error.WriteLine("Sequencer: " + e);
			}
			finally
			{
				lock (sync)
				{
					state = m_ready;
				}
				OnStateChanged();
			}
		}

		private void OnStateChanged()
		{
			PropertyChangedEventHandler handler = PropertyEventHandler;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(m_statePropertyName));
			}
		}
	}
}
