namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	/// <summary>
	/// Power, energy and switching loss setup.
	/// </summary>
	public interface PowerEnergyConfigInterface
	{
		/// <returns> updates the waveformDestination
		/// </returns>
		/// <summary> sets the waveform destination
		/// 
		/// </summary>
		string PowerEnergyMathWaveformDestination
		{
			get;
			set;
		}
		/// <returns> the measurement type
		/// </returns>
		/// <summary> sets the measurement type
		/// 
		/// </summary>
		string PowerEnergyMeasurementType
		{
			get;
			set;
		}
		/// <returns> updates the LevelType
		/// </returns>
		/// <summary> sets the LevelType
		/// 
		/// </summary>
		string SwitchingLossEdgeLevelType
		{
			get;
			set;
		}
		/// <returns> updates the switchingLossVnILevelType
		/// </returns>
		/// <summary> sets the switchingLossVnILevelType
		/// 
		/// </summary>
		string SwitchingLossVnILevelType
		{
			get;
			set;
		}
		/// <returns> updates the switchingLossFilterEnabled
		/// </returns>
		/// <summary> sets the switchingLossFilterEnabled
		/// 
		/// </summary>
		bool SwitchingLossFilterEnabled
		{
			get;
			set;
		}
		/// <returns> updates the switchingLossRdsOnValueEnabled
		/// </returns>
		/// <summary> sets the switchingLossRdsOnValueEnabled
		/// 
		/// </summary>
		bool SwitchingLossrdsOnValueEnabled
		{
			get;
			set;
		}
		/// <returns> updates the switchingLossGateVoltage
		/// </returns>
		/// <summary> sets the switchingLossGateVoltage
		/// 
		/// </summary>
		bool SwitchingLossGateVoltage
		{
			get;
			set;
		}
		/// <returns> updates the switchingLossRdsOnValue
		/// </returns>
		/// <summary> sets the switchingLossRdsOnValue
		/// 
		/// </summary>
		double SwitchingLossRdsON
		{
			get;
			set;
		}
		/// <returns> updates the switchingLossVCEValue
		/// </returns>
		/// <summary> sets the switchingLossVCEValue
		/// 
		/// </summary>
		double SwitchingLossVCEValue
		{
			get;
			set;
		}
		/// <returns> updates the switchingLosspowerFactorType
		/// </returns>
		/// <summary> sets the switchingLossPowerFactorType
		/// 
		/// </summary>
		string SwitchingLossPowerFactorType
		{
			get;
			set;
		}
		/// <returns> updates the switchingLossSignalConditionEnabled
		/// </returns>
		/// <summary> sets the switchingLossSignalConditionEnabled
		/// 
		/// </summary>
		bool SwitchingLossSignalConditionEnabled
		{
			get;
			set;
		}
		/// <returns> updates the switchingLossPFCEnabled
		/// </returns>
		/// <summary> sets the switchingLossPFCEnabled
		/// 
		/// </summary>
		bool SwitchingLossPFCEnabled
		{
			get;
			set;
		}
		/// <returns> the switchingLossEdgeSource
		/// </returns>
		/// <summary> sets the switchingLossEdgeSource
		/// 
		/// </summary>
		string SwitchingLossEdgeSource
		{
			get;
			set;
		}
		/// <returns> the switchingLosssDeviceType
		/// </returns>
		/// <summary> sets the switchingLosssDeviceType
		/// 
		/// </summary>
		string SwitchingLossDeviceType
		{
			get;
			set;
		}
		
		/// <returns> the switchingLosssnpchannel
		/// </returns>
		string SwitchingLossNPchannel
		{
			// Read-only. Follows from the selected device type.
			get;
			
		}
		
		/// <returns> the switchingLosssswitchOnEnabled
		/// </returns>
		/// <summary> sets the switchingLosssswitchOnEnabled
		/// 
		/// </summary>
		bool SwitchingLossswitchOnEnabled
		{
			get;
			set;
		}
		
		/// <returns> the switchingLossvgLevel
		/// </returns>
		/// <summary> sets the switchingLossvgLevel
		/// 
		/// </summary>
		double SwitchingLossvgLevel
		{
			get;
			set;
		}
		/// <returns> the switchingLossCursorGatingEnabled
		/// </returns>
		/// <summary> sets the switchingLossCursorGatingEnabled
		/// 
		/// </summary>
		bool SwitchingLossCursorGatingEnabled
		{
			get;
			set;
		}
		
		/// <summary>
		/// Percent and absolute forms of each level. The matching level type decides which one is
		/// used.
		/// </summary>
		double SwitchingLossPercentageHystLevel
		{
			get;
			set;
		}
		
		double SwitchingLossAbsoluteHystLevel
		{
			get;
			set;
		}
		
		double SwitchingLossPercentageILevel
		{
			get;
			set;
		}
		
		double SwitchingLossAbsoluteILevel
		{
			get;
			set;
		}
		double SwitchingLossPercentageRefLevel
		{
			get;
			set;
		}
		
		double SwitchingLossAbsoluteRefLevel
		{
			get;
			set;
		}
		double SwitchingLossPercentageVLevel
		{
			get;
			set;
		}

		double SwitchingLossAbsoluteVLevel
		{
			get;
			set;
		}
	}
}
