namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
	/// <summary>
	/// Base of the results interfaces of a measurement.
	/// </summary>
	public interface AbstractResultsInterface
	{
	}
}
