namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	/// <summary>This Interface for specific implementation of MMToSequencer to handle Resets.</summary>
	public interface MMToSequencerResetInterface
	{
		
		/// <summary> Resets to initial state.</summary>
		void  resetAll();
	}
}
