/*
 * Same members as MeasurementInterface: an algorithm name, selection by name, and pwrExecute.
 */
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	public interface MeasurementConfigInterface:PropertySupport
	{
		string AlgorithmName
		{
			get;
			
		}
		
		void  pwrExecute();
		void  selectAlgorithmNamed(string anAlgorithmName);
	}
}
