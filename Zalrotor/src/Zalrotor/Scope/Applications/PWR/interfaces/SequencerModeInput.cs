using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	
	/// <summary> This interface provides methods to check the selected sequencer mode.</summary>
	public interface SequencerModeInput
	{
		/// <returns> the checkForFreeRun
		/// </returns>
		bool FreeRun
		{
			get;
			
		}
		/// <returns> the checkForSingleNoAcq
		/// </returns>
		bool SingleNoAcq
		{
			get;
			
		}
		/// <returns> the checkForSingle
		/// </returns>
		bool Single
		{
			get;
			
		}
	}
}
