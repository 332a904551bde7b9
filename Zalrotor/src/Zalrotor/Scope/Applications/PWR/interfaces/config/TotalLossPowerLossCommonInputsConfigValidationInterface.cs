namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	/// <summary>
	/// Validation of the common inputs of the total loss measurement's power loss part; the common inputs object also serves as the total loss measurement's config listener.
	/// </summary>
	public interface TotalLossPowerLossCommonInputsConfigValidationInterface : Zalrotor.Scope.Applications.PWR.interfaces.PWRPropertySupport
	{
	}
}
