using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	
	/// <summary>
	/// Current transient response levels are kept in both percent and absolute form. The level type
	/// chooses which one applies.
	/// </summary>
	public interface CTRConfigInterface
	{
		/// <returns> hysteresis
		/// </returns>
		/// <summary> To set the Current Transit Response Hysterisis
		/// 
		/// </summary>
		double CTRHysterisis
		{
			get;
			set;
		}
		/// <returns> ref
		/// </returns>
		/// <summary> To set the Current Transit Response Ref Level
		/// 
		/// </summary>
		double CTRRefLevel
		{
			get;
			set;
		}
		/// <returns> the CurrentTransientResponseMathDestination
		/// </returns>
		/// <summary> sets Current Transit Response Math Destination
		/// 
		/// </summary>
		string CurrentTransientResponseMathDestination
		{
			get;
			set;
		}
		/// <returns> the CTRHysterisisAbsolute
		/// </returns>
		/// <summary> sets Current Transit Response Hysterisis as absolute value
		/// 
		/// </summary>
		double CTRHysterisisAbsolute
		{
			get;
			set;
		}
		/// <returns> the CTRRefLevelAbsolute
		/// </returns>
		/// <summary> sets Current Transit Response Ref Level as absolute value
		/// 
		/// </summary>
		double CTRRefLevelAbsolute
		{
			get;
			set;
		}
		
		/// <returns> the CTRRefLevelType
		/// </returns>
		/// <summary> To get the Current Transit Response RefLevel type
		/// 
		/// </summary>
		string getCTRRefLevelType();
		/// <param name="newlevelType">
		/// </param>
		/// <summary> To set the Current Transit Response RefLevel type
		/// 
		/// </summary>
		void  setCTRlevelType(string newlevelType);
	}
}
