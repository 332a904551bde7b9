using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	
	/// <summary>This interface will holds and maintain the elements of
	/// ClockPeriodConfigUI for Clock Period measurement application.
	/// </summary>
	public interface ClockPeriodConfigInterface
	{
		/// <returns> the fromSource
		/// </returns>
		/// <summary> set the from source for measurement
		/// 
		/// </summary>
		string ClockPeriodSource
		{
			get;
			set;
		}
		/// <returns> the destination
		/// </returns>
		/// <summary> set the Math source for measurement
		/// 
		/// </summary>
		string ClockPeriodRefDestination
		{
			get;
			set;
		}
		/// <returns> the refLevelType
		/// </returns>
		/// <summary> set the refLevelType as Percent/Absolute
		/// 
		/// </summary>
		string ClockPeriodRefLevelType
		{
			get;
			set;
		}
		/// <returns> the midRefLevel
		/// </returns>
		/// <summary> set the midRefLevel percent value
		/// 
		/// </summary>
		double ClockPeriodMidReflevel
		{
			get;
			set;
		}
		/// <returns> the midReflevelAbsolute
		/// </returns>
		/// <summary> set the midReflevelAbsolute absolute value
		/// 
		/// </summary>
		double ClockPeriodAbsoluteMidReflevel
		{
			get;
			set;
		}
		/// <returns> the hysteresisLevel
		/// </returns>
		/// <summary> set the hysteresisLevel percent value
		/// 
		/// </summary>
		double ClockPeriodHysteresisReflevel
		{
			get;
			set;
		}
		/// <returns> the hysteresisLevelAbsolute
		/// </returns>
		/// <summary> set the hysteresisLevelAbsolute absolute value
		/// 
		/// </summary>
		double ClockPeriodAbsoluteHysteresisReflevel
		{
			get;
			set;
		}
		/// <returns> CLK edge polarity
		/// </returns>
		/// <summary> set the CLK edge polarity value
		/// 
		/// </summary>
		string ClockPeriodEdge
		{
			get;
			set;
		}
		/// <returns> true / false
		/// </returns>
		bool ClockPeriodGatedEnabled
		{
			// Read side of cursor gating. IsClockPeriodGatedEnabled is the write side.
			get;
		}
		/// <summary> enable / disable CursorGating</summary>
		bool IsClockPeriodGatedEnabled
		{
			
			set;
			
		}
	}
}
