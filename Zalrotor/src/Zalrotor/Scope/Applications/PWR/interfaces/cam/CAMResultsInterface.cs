namespace Zalrotor.Scope.Applications.PWR.interfaces.cam
{
	/// <summary>
	/// Cursor positions reported after the cursors are associated.
	/// </summary>
	public interface CAMResultsInterface
	{
		/// <returns> the CursorPositionOne
		/// </returns>
		double CursorPositionOne
		{
			get;
			
		}
		/// <returns> the CursorPositionTwo
		/// </returns>
		double CursorPositionTwo
		{
			get;
			
		}
	}
}
