namespace Zalrotor.Scope.Applications.PWR.interfaces.cam
{
	/// <summary>
	/// Places the measurement cursors: one overload for a single position, one for a pair.
	/// </summary>
	public interface CAMExecuteInterface
	{
		/// <summary> Associates the current cursor to a specific position.</summary>
		/// <param name="position">
		/// </param>
		void  associateCursor(double position);
		
		/// <summary> Associates the current cursor to a pair of positions.</summary>
		/// <param name="positionOne">
		/// </param>
		/// <param name="positionTwo">
		/// </param>
		void  associateCursor(double positionOne, double positionTwo);
		/// <summary>
		/// Turns on the currently selected source.
		/// </summary>
		void  setSelectedSourceOn();
	}
}
