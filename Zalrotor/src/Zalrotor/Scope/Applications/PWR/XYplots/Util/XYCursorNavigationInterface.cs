namespace Zalrotor.Scope.Applications.PWR.XYplots.Util
{
	/// <summary> This Interface defines the different methods available for displaying the
	/// quick results of XYPlot Applications </summary>
	
	public interface XYCursorNavigationInterface
	{
		/// <returns> ResultStrings
		/// </returns>
		/// <summary> To Access the Result Values of XY Plot Quick Results
		/// 
		/// </summary>
		string[] ResultStrings
		{
			get;
			
		}
		/// <returns> ResultLabels
		/// </returns>
		/// <summary> To Access the Result Labels of XY Plot Quick Results
		/// 
		/// </summary>
		string[] ResultLabels
		{
			get;
			
		}
		/// <returns> no of results
		/// 
		/// </returns>
		/// <summary> To access the Number of results in Physical Results Table
		/// for XY Plot Quick Results window
		/// </summary>
		int NumberOfResults
		{
			get;
			
		}
		
		
		/// <summary> This method is used to calculate the reqd. parameters like Peak, 
		/// RMS, Histogram</summary>
		/// <param name="start">integer value indicating start index.</param>
		/// <param name="stop">integer value indicating stop index.
		/// </param>
		double calculate(int start, int stop);
	}
}
