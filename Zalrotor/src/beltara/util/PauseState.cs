/*
 * Sequencer state that switches its parent sequencer to the state named "Sequencing", but only
 * while this state is active.
 */
namespace beltara.util
{
	public class PauseState:beltara.util.SequencerState
	{
		public PauseState(Sequencer aParent)
		{
			Parent = aParent;
		}
		public virtual void  continueSequencing()
		{
			if (ActiveState)
			{
				(Parent).activateState("Sequencing");
			}
		}
	}
}
