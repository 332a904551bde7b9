using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	
	/// <summary> 
	/// 
	/// This interface holds the configuration of the PowerQuality application:
	/// the frequency type, the custom frequency, the tolerance and the
	/// power and energy waveform destinations.
	/// </summary>
	public interface PowerQualityConfigInterface
	{
		/// <returns> the PowerQualityCustomFrequencyValue
		/// </returns>
		/// <summary> set the PowerQuality Custom Frequency Value
		/// 
		/// </summary>
		double PowerQualityCustomFrequencyValue
		{
			get;
			set;
		}
		/// <returns> the PowerQualityEnergywaveformdestination
		/// </returns>
		/// <summary> set the PowerQuality Energy waveform destination
		/// 
		/// </summary>
		string PowerQualityEnergyWaveformDestination
		{
			get;
			set;
		}
		/// <returns> the PowerQualityFrequencyType
		/// </returns>
		/// <summary> set the PowerQuality Frequency Type
		/// 
		/// </summary>
		string PowerQualityFrequencyType
		{
			get;
			set;
		}
		
		/// <returns> the PowerQualityPowerwaveformdestination
		/// </returns>
		/// <summary> set the PowerQuality Power waveform destination
		/// 
		/// </summary>
		string PowerQualityPowerWaveformDestination
		{
			get;
			set;
		}
		/// <returns> the PowerQualityToleranceValue
		/// </returns>
		/// <summary> set the PowerQuality Tolerance Value
		/// 
		/// </summary>
		double PowerQualityToleranceValue
		{
			get;
			set;
		}
	}
	/// <summary>
	/// Frequency type names and codes for power quality.
	/// </summary>
	public struct PowerQualityConfigInterface_Fields
	{
		public const string POWER_QUALITY_50HZ_FREQUENCY = "PowerQuality50HzFrequency";
		public const string POWER_QUALITY_60HZ_FREQUENCY = "PowerQuality60HzFrequency";
		
		public const string POWER_QUALITY_CUSTOM_FREQUENCY = "PowerQualityCustomFrequency";
		/// <summary>
		/// Frequency codes. Their order is part of the contract with users of these values.
		/// </summary>
		public const int FREQ_CUSTOM = 0;
		public const int FREQ_60 = 1;
		public const int FREQ_50 = 2;
		public const int FREQ_MIL_400 = 3;
		public const int FREQ_MIL_60 = 4;
		public const int FREQ_AMD_50 = 5;
		public const int FREQ_AMD_60 = 6;
		/// <summary>
		/// Sign constants ±1.0.
		/// </summary>
		public const double DOUBLE_POS_ONE = 1.0;
		public const double DOUBLE_NEG_ONE = - 1.0;
	}
}
