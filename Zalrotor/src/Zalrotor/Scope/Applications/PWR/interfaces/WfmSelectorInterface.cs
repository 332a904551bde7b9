namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	/// <summary>This interface will indicate which all Measurements Required by user.
	/// 
	/// </summary>
	public interface WfmSelectorInterface
	{
		/// <returns> the CurrentWfmReqd
		/// </returns>
		bool CurrentWfmRequired
		{
			get;
			
		}
		/// <returns> the VoltageWfmreqd
		/// </returns>
		bool VoltageWfmReqd
		{
			get;
			
		}
		/// <returns> the CurrentMidEdgeReqd
		/// </returns>
		bool CurrentMidEdgeRequired
		{
			get;
			
		}
		/// <returns> the VoltageMidEdgeReqd
		/// </returns>
		bool VoltageMidEdgeRequired
		{
			get;
			
		}
		/// <returns> the ChunkingRequired
		/// </returns>
		bool ChunkingRequired
		{
			get;
			
		}
	}
}
