using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces.cam
{
	
	/// <summary> Interface specifying methods to handle CAM application inputs like
	/// setting wfm zoom limits,selecting source etc.
	/// </summary>
	
	public interface CAMInputsInterface
	{
		/// <returns> whether the wfm has to be zoomed or not.
		/// 
		/// </returns>
		/// <summary> Sets wfm zoom.
		/// 
		/// </summary>
		bool ZoomNeeded
		{
			get;
			
			set;
			
		}
		/// <returns> if the wfm start and stop has to be set or not
		/// 
		/// </returns>
		bool WfmStartStopSetReq
		{
			get;
			
		}
		/// <summary> set wfm start and stop values to either cursors or zoom settings.
		/// 
		/// </summary>
		bool WfmStartStopReq
		{
			set;
			
		}
		/// <returns> the zoom factor
		/// </returns>
		/// <summary> sets the zoom factor
		/// 
		/// </summary>
		int ZoomFactor
		{
			// Zoom factor applied when ZoomNeeded is true.
			set;
			
			get;
			
		}
		/// <summary> Sets the Vertical-0 Position-Option.</summary>
		string VerticalZoomSourceOne
		{
			// Write-only vertical zoom position options for the three zoom sources.
			set;
			
		}
		
		/// <summary> Sets the Vertical-2 Position-Option.</summary>
		string VerticalZoomSourceThree
		{
			set;
			
		}
		
		/// <summary> Sets the Vertical-1 Position-Option.</summary>
		string VerticalZoomSourceTwo
		{
			set;
			
		}
		
		/// <summary> Sets the number of divisions of the waveform.</summary>
		int WfmNoOfDiv
		{
			set;
			
		}
		
		
		/// <summary> Sets the specified CursorMode of horizontal-mode.</summary>
		/// <param name="cursorMode">
		/// </param>
		void  setCursorMode(string cursorMode);
		
		/// <summary> Sets the specified position Type for cursors.</summary>
		/// <param name="positionType">
		/// </param>
		void  setCursorPositionType(string positionType);
		
		/// <summary> sets the specified cursor type.</summary>
		/// <param name="cursorType">
		/// </param>
		void  setCursorType(string cursorType);
		
		/// <summary> Sets the number of cursors needed.</summary>
		/// <param name="noOfCursors">
		/// </param>
		void  setNumberOfCursors(int noOfCursors);
		
		/// <summary> Selects the specified source</summary>
		/// <param name="source">
		/// </param>
		void  setSource(string source);
		/// <summary>
		/// Record length for the selected source.
		/// </summary>
		void  setRecordLength(int recordLength);
		
		/// <summary> Resets all members to default values.</summary>
		void  reset();
	}
}
