namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	/// <summary>
	/// Marks a class whose properties can be listened to: it raises a PropertyChange event when one of them changes.
	/// </summary>
	public interface PropertySupport
	{
	}
}
