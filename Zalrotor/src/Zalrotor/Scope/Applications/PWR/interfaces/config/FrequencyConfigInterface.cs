namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	/// <summary> Interface holding the elements of the Frequency measurement configuration.
	/// </summary>
	public interface FrequencyConfigInterface
	{
		/// <returns> the FrequencyAbsoluteHysteresislevel
		/// </returns>
		/// <summary> sets Frequency Absolute Hysteresis level
		/// 
		/// </summary>
		double FrequencyAbsoluteHysteresislevel
		{
			get;
			set;
		}
		/// <returns> the FrequencyAbsoluteMidReflevel
		/// </returns>
		/// <summary> sets Frequency Absolute Mid Reference level
		/// 
		/// </summary>
		double FrequencyAbsoluteMidReflevel
		{
			get;
			set;
		}
		/// <returns> the FrequencyEdge
		/// </returns>
		/// <summary> sets Frequency Edge
		/// 
		/// </summary>
		string FrequencyEdge
		{
			get;
			set;
		}
		/// <returns> the frequencyGatedEnabled
		/// </returns>
		bool FrequencyGatedEnabled
		{
			// Read side of cursor gating. IsFrequencyGatedEnabled is the write side.
			get;
		}
		/// <returns> the FrequencyHysteresisReflevel
		/// </returns>
		/// <summary> sets Frequency Hysteresis Reference Level
		/// 
		/// </summary>
		double FrequencyHysteresisReflevel
		{
			get;
			set;
		}
		/// <returns> the FrequencyMidReflevel
		/// </returns>
		/// <summary> sets Frequency mid Reference level
		/// 
		/// </summary>
		double FrequencyMidReflevel
		{
			get;
			set;
		}
		/// <returns> the FrequencyRefDestination
		/// </returns>
		/// <summary> sets Frequency Reference Destination
		/// 
		/// </summary>
		string FrequencyRefDestination
		{
			get;
			set;
		}
		/// <returns> the FrequencyRefLevelType
		/// </returns>
		/// <summary> sets Frequency Reference Level type
		/// 
		/// </summary>
		string FrequencyRefLevelType
		{
			get;
			set;
		}
		/// <returns> the FrequencySource
		/// </returns>
		/// <summary> sets Frequency Source
		/// 
		/// </summary>
		string FrequencySource
		{
			get;
			set;
		}
		/// <summary> Enables/Disable Cursor Gating</summary>
		bool IsFrequencyGatedEnabled
		{
			
			set;
			
		}
	}
}
