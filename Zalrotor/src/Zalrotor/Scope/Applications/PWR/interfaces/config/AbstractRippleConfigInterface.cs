namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	/// <summary>
	/// The configuration shared by the ripple measurements (constants in AbstractRippleConfigInterface_Fields).
	/// </summary>
	public interface AbstractRippleConfigInterface
	{
	}
}
