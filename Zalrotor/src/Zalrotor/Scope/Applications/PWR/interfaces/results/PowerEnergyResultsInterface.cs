namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
	/// <summary>
	/// The results of the power and energy measurement (constants in PowerEnergyResultsInterface_Fields).
	/// </summary>
	public interface PowerEnergyResultsInterface
	{
	}
}
