using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	
	/// <summary>The DeskewConfigModel interface describes the functions that must be
	/// provided by a model for the DeskewConfigPanel.  The DeskewConfigUI
	/// supplies an implementation of this interface to the DeskewConfigPanel.
	/// </summary>
	public interface DeskewConfigInterface
	{
		/// <returns> the FromHysteresisLevel
		/// </returns>
		/// <summary> sets the Hysteresis Level of the 'from' channel.
		/// 
		/// </summary>
		double FromHysteresisLevel
		{
			get;
			set;
		}
		/// <returns> the FromRefLevel
		/// </returns>
		/// <summary> sets the Reference Level of the 'from' channel.
		/// 
		/// </summary>
		double FromRefLevel
		{
			get;
			set;
		}
		/// <returns> the FromSource
		/// </returns>
		/// <summary> sets the source of the 'from' channel 
		/// 
		/// </summary>
		string FromSource
		{
			get;
			set;
		}
		/// <returns> the deskwNumEdgesParameter
		/// </returns>
		/// <summary> sets the number of edges 
		/// 
		/// </summary>
		int NumEdges
		{
			// Valid range is 1 to 50 edges.
			get;
			set;
		}
		/// <returns> the Slope
		/// </returns>
		/// <summary> sets the slope 
		/// 
		/// </summary>
		sbyte Slope
		{
			// Takes RISE_SLOPE (1) or FALL_SLOPE (2).
			get;
			set;
		}
		/// <returns> the SourceType
		/// </returns>
		/// <summary> sets the source Type 
		/// 
		/// </summary>
		string SourceType
		{
			get;
			set;
		}
		
		/// <returns> the ToHysteresisLevel
		/// </returns>
		/// <summary> sets the Hysteresis Level of the 'to' channel.
		/// 
		/// </summary>
		double ToHysteresisLevel
		{
			get;
			set;
		}
		/// <returns> the ToRefLevel
		/// </returns>
		/// <summary> sets the Reference Level of the 'to' channel.
		/// 
		/// </summary>
		double ToRefLevel
		{
			get;
			set;
		}
		/// <returns> the ToSource
		/// </returns>
		/// <summary> sets the source of the 'to' channel 
		/// 
		/// </summary>
		string ToSource
		{
			get;
			set;
		}
	}
}
