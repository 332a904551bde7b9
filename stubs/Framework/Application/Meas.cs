// Stand-in for the oscilloscope host's measurement framework (Zalrotor.Scope.Applications.Common.Meas): the
// measurement base class the application's algorithms derive from, and the controller that holds the selected
// measurements and is driven by the host sequencer (Zalrotor.Scope.Applications.Util.Sequencer).
using System.Collections;
using Zalrotor.Scope.Applications.Util;

namespace Zalrotor.Scope.Applications.Common.Meas
{
	/// <summary>A measurement the sequencer can run.</summary>
	public abstract class AbstractMeasurement : ISequencable
	{
		public abstract string Name { get; }

		public virtual void PreExecute() { }
		public virtual void Execute() { }
		public virtual void PostExecute() { }
	}

	/// <summary>Holds the measurements selected for the next sequence and runs each one's hooks when the
	/// sequencer calls it.</summary>
	public class MeasurementController
	{
		private readonly ArrayList selectedMeasurements = ArrayList.Synchronized(new ArrayList());
		private readonly Sequencer sequencer;

		public MeasurementController(Sequencer p_objSequencer)
		{
			sequencer = p_objSequencer;
			if (sequencer != null)
			{
				sequencer.Controller = this;
			}
		}

		public ArrayList SelectedMeasurements { get { return selectedMeasurements; } }

		public virtual void SelectMeasurement(AbstractMeasurement measurement)
		{
			if (measurement != null && !selectedMeasurements.Contains(measurement))
			{
				selectedMeasurements.Add(measurement);
			}
		}

		/// <summary>Called by the sequencer once when a sequence starts.</summary>
		public virtual void InitializeForSequencing() { }

		/// <summary>Called by the sequencer for each selected item; the application calls the item's own step.</summary>
		public virtual void PreProcessItem(ISequencable p_currentItem) { }
		public virtual void ProcessItem(ISequencable p_currentItem) { }
		public virtual void PostProcessItem(ISequencable p_currentItem) { }
	}
}
