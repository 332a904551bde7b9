using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	
	/// <summary>
	/// Edge index and time buffers for two channels. Only the first TimeEdgeBufferLength entries of
	/// each array hold valid data.
	/// </summary>
	public interface WamControllerInterface
	{
		/// <returns> the IndexEdgeBuffer1
		/// </returns>
		int[] IndexEdgeBuffer1
		{
			get;
			
		}
		/// <returns> the IndexEdgeBuffer2
		/// </returns>
		int[] IndexEdgeBuffer2
		{
			get;
			
		}
		/// <returns> the TimeEdgeBuffer1
		/// </returns>
		double[] TimeEdgeBuffer1
		{
			get;
			
		}
		/// <returns> the TimeEdgeBuffer2
		/// </returns>
		double[] TimeEdgeBuffer2
		{
			get;
			
		}
		/// <returns> the TimeEdgeBufferlength1
		/// </returns>
		int TimeEdgeBufferLength1
		{
			get;
			
		}
		/// <returns> the TimeEdgeBufferlength2
		/// </returns>
		int TimeEdgeBufferLength2
		{
			get;
			
		}
		/// <summary> Sets the Length of the Buffer to 'len' </summary>
		int EdgeBufferLength1
		{
			set;
			
		}
		/// <summary> Sets the Length of the Buffer to 'len' </summary>
		int EdgeBufferLength2
		{
			set;
			
		}
		
		/// <returns> bytevalue for the respective values
		/// </returns>
		/// <summary> To retrieves byte values to set the WAM channelSource
		/// </summary>
		sbyte getWamChannelSourcebyte(string chSource);
	}
}
