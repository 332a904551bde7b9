namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	/// <summary>This Interface for specific implementation of MMToSequencer to handle messaging.</summary>
	public interface MMToSequencerMessageInterface:PropertySupport
	{
		
		/// <summary> Sets the display-state of the MessageBox as specified.</summary>
		void  setBoxShown(bool value_Renamed);
	}
}
