/*
 * Steps a sequencer calls on a measurement module, plus PropertySupport's property-change members.
 */
namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	public interface MMToSequencerInterface:PropertySupport
	{
		void  execute();
		void  finalizeSequencer();
		void  preExecute(object currentItem);
		void  resultsReady();
		void  setupInit();
		void  triggerSetup();
	}
}
