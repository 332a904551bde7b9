namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	/// <summary>Config interface for Peak Power application
	/// </summary>
	public interface PeakPowerConfigInterface
	{
		/// <returns> the Power channel </returns>
		/// <summary> sets the Power channel
		/// </summary>
		string Powerchannel
		{
			get;
			set;
		}
	}
}
