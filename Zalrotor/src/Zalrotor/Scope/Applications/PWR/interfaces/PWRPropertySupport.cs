namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	/// <summary>
	/// Marks a PWR configuration listener: an object that follows the property changes of a configuration.
	/// </summary>
	public interface PWRPropertySupport
	{
	}
}
