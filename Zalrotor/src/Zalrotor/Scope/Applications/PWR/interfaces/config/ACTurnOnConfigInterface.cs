using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	
	
	/// <summary>
	/// AC turn-on time setup: the line source, trigger, and up to three converter outputs, each
	/// with channel, state and voltage.
	/// </summary>
	public interface ACturnOnConfigInterface
	{
		/// <returns> frequency
		/// </returns>
		double ACTurnOnTimeACDCCustomFrequencyValue
		{
			get;
			set;
		}
		/// <summary> Gets the Line Convertor Type</summary>
		/// <condition> pre - state:
		/// ACTurnOnTimeConverter type should be set in the UI component.
		/// </condition>
		string ACTurnOnTimeLineConverterType
		{
			// Read-only here. It depends on the converter type set through
			// ACTurnOnTimeConverterType.
			get;
		}
		/// <returns> line voltage source
		/// </returns>
		/// <summary> sets voltage source for line
		/// 
		/// </summary>
		string ACTurnOnTimeLineVoltageSource
		{
			get;
			set;
		}
		/// <returns> Maximum Line Voltage
		/// </returns>
		double ACTurnOnTimeMaximumLineVoltage
		{
			get;
			set;
		}
		/// <returns> Maximum Turn On Time
		/// </returns>
		double ACTurnOnTimeMaximumTurnOnTime
		{
			get;
			set;
		}
		/// <summary> sets Converter Type</summary>
		string ACTurnOnTimeConverterType
		{
			
			set;
			
		}
		/// <returns> Output-1 Channel Source
		/// </returns>
		string ACTurnOnTimeOutput1Channel
		{
			get;
			set;
		}
		/// <returns> Output-1 on off state
		/// </returns>
		string ACTurnOnTimeOutput1state
		{
			get;
			set;
		}
		/// <returns> Output-1 Converter Voltage
		/// </returns>
		double ACTurnOnTimeOutput1Voltage
		{
			get;
			set;
		}
		/// <returns> Output-2 Channel Source
		/// </returns>
		string ACTurnOnTimeOutput2Channel
		{
			get;
			set;
		}
		/// <returns> Output-2 on off state
		/// </returns>
		string ACTurnOnTimeOutput2state
		{
			get;
			set;
		}
		/// <returns> Output-2 Converter Voltage
		/// </returns>
		double ACTurnOnTimeOutput2Voltage
		{
			get;
			set;
		}
		/// <returns> Output-3 Channel Source
		/// </returns>
		string ACTurnOnTimeOutput3Channel
		{
			get;
			set;
		}
		/// <returns> Output-3 on off state
		/// </returns>
		string ACTurnOnTimeOutput3state
		{
			get;
			set;
		}
		/// <returns> Output-3 Converter Voltage
		/// </returns>
		double ACTurnOnTimeOutput3Voltage
		{
			get;
			set;
		}
		/// <summary> Gets Hysterisis For Channel1</summary>
		double HysterisisChannel1
		{
			// Per-output edge settings. Slopes use sbyte codes.
			get;
			
		}
		/// <summary> Gets Hysterisis For Channel2</summary>
		double HysterisisChannel2
		{
			get;
			
		}
		/// <summary> Gets Hysterisis For Channel3</summary>
		double HysterisisChannel3
		{
			get;
			
		}
		/// <summary> Gets polarity For Channel1</summary>
		sbyte SlopeChannel1
		{
			get;
			
		}
		/// <summary> Gets polarity For Channel2</summary>
		sbyte SlopeChannel2
		{
			get;
			
		}
		/// <summary> Gets polarity For Channel3</summary>
		sbyte SlopeChannel3
		{
			get;
			
		}
		/// <returns> Trigger Voltage
		/// </returns>
		double ACTurnOnTimeTriggerVoltage
		{
			get;
			set;
		}
		/// <returns> Whether OutPut-1 Is On Or Off
		/// </returns>
		bool isgetoutputChannel1State();
		/// <returns> Whether OutPut-2 Is On Or Off
		/// </returns>
		bool isgetoutputChannel2State();
		/// <returns> Whether OutPut-3 Is On Or Off
		/// </returns>
		bool isgetoutputChannel3State();
		/// <summary>
		/// Restores all turn-on fields to their defaults.
		/// </summary>
		void  setdefaultValues();
	}
}
