/*
 * Declares two empty classes whose only member is a constructor that does nothing.
 */
namespace Zalrotor.Scope.Applications.PWR.meas  
{
	public class PeriodMeasurement
	{
		public PeriodMeasurement()
		{
		}
	}

	public class DutyCycleMeasurement
	{
		public DutyCycleMeasurement()
		{
		}
	}
}
