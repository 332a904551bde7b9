namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	/// <summary> This interface represents all the commands a measurement algorithm must
	/// implement.
	/// 
	/// </summary>
	
	public interface MeasurementInterface:PropertySupport
	{
		/// <summary>
		/// Name of the algorithm currently selected with selectAlgorithmNamed.
		/// </summary>
		string AlgorithmName
		{
			get;
			
		}
		
		/// <summary>
		/// Runs the selected algorithm.
		/// </summary>
		void  pwrExecute();
		void  selectAlgorithmNamed(string anAlgorithmName);
	}
}
