namespace Zalrotor.Scope.Applications.PWR.XYplots.Util
{
	/// <summary>
	/// Results table for an XY plot application: parallel label and value arrays plus a count.
	/// </summary>
	public interface XYResultsInterface
	{
		/// <returns> the ResultsLabels
		/// </returns>
		string[] ResultsLabels
		{
			get;
			
		}
		/// <returns> the ResultsValues
		/// </returns>
		string[] ResultsValues
		{
			get;
			
		}
		/// <returns> the no_Of_Results
		/// </returns>
		int NumberOfResults
		{
			get;
			
		}
		
		/// <summary>
		/// Refreshes all results from the first size entries of wfmIndexArray.
		/// </summary>
		void  updateResults(int[] wfmIndexArray, int size);
		/// <summary> Update the results.</summary>
		/// <param name="wfmIndexArray">array structure containing the active forms</param>
		/// <param name="size">size of the array structure
		/// </param>
		void  updateCurrentResult(int[] wfmIndexArray, int size, int index, bool linkToWfm);
		/// <summary> This method resets the results .</summary>
		void  clearResults();
		/// <summary> This method is called by XYPlotParent Aplication when a stop is requested.</summary>
		void  stopRequested();
		/// <summary> This method is called by XYPlotParent Aplication when a start is requested</summary>
		void  startRequested();
	}
}
