using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	
	/// <summary>This interface will holds and maintain the elements of
	/// DutyCycleConfigUI for Duty cycle measurement application.
	/// </summary>
	public interface DutyCycleConfigInterface
	{
		/// <returns> the fromSource
		/// </returns>
		/// <summary> set the from source for measurement
		/// 
		/// </summary>
		string DutyCycleSource
		{
			get;
			set;
		}
		/// <returns> the destination
		/// </returns>
		/// <summary> set the Math source for measurement
		/// 
		/// </summary>
		string DutyCycleRefDestination
		{
			get;
			set;
		}
		/// <returns> the refLevelType
		/// </returns>
		/// <summary> set the refLevelType as Percent/Absolute
		/// 
		/// </summary>
		string DutyCycleRefLevelType
		{
			get;
			set;
		}
		/// <returns> the midRefLevel
		/// </returns>
		/// <summary> set the midRefLevel percent value
		/// 
		/// </summary>
		double DutyCycleMidReflevel
		{
			get;
			set;
		}
		/// <returns> the midReflevelAbsolute
		/// </returns>
		/// <summary> set the midReflevelAbsolute absolute value
		/// 
		/// </summary>
		double DutyCycleAbsoluteMidReflevel
		{
			get;
			set;
		}
		/// <returns> the hysteresisLevel
		/// </returns>
		/// <summary> set the hysteresisLevel percent value
		/// 
		/// </summary>
		double DutyCycleHysteresisReflevel
		{
			get;
			set;
		}
		/// <returns> the hysteresisLevelAbsolute
		/// </returns>
		/// <summary> set the hysteresisLevelAbsolute absolute value
		/// 
		/// </summary>
		double DutyCycleAbsoluteHysteresisReflevel
		{
			get;
			set;
		}
		/// <returns> Pulse polarity
		/// </returns>
		/// <summary> set the Pulse polarity value
		/// 
		/// </summary>
		string DutyCyclePolarity
		{
			get;
			set;
		}
		/// <returns> CLK edge polarity
		/// </returns>
		/// <summary> set the CLK edge polarity value
		/// 
		/// </summary>
		string DutyCycleEdge
		{
			get;
			set;
		}
		/// <returns> true / false
		/// </returns>
		bool DutyCycleGatedEnabled
		{
			// Read side of cursor gating. IsDutyCycleGatedEnabled is the write side.
			get;
		}
		/// <summary> enable / disable CursorGating</summary>
		bool IsDutyCycleGatedEnabled
		{
			
			set;
			
		}
	}
}
