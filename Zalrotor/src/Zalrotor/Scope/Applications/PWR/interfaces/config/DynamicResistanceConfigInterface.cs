namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	/// <summary>
	/// Math destinations for the real-time and averaged dynamic resistance waveforms.
	/// </summary>
	public interface DynamicResistanceConfigInterface
	{
		/// <returns> the DynamicResistanceAverageMathDestination
		/// </returns>
		/// <summary> sets Dynamic Resistance Average math Destination
		/// 
		/// </summary>
		string DynamicResistanceAverageMathDestination
		{
			get;
			set;
		}
		/// <returns> the DynamicResistanceMathDestination
		/// </returns>
		/// <summary> sets Dynamic Resistance Real Time math Destination
		/// 
		/// </summary>
		string DynamicResistanceRealTimeMathDestination
		{
			get;
			set;
		}
	}
}
