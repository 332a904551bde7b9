/*
 * Declares an empty class whose constructor takes no arguments and does nothing.
 */
namespace Zalrotor.Scope.Applications.PWR.meas
{
	public class MagneticPropertyMeasurement
	{
		public MagneticPropertyMeasurement()
		{
		}
	}
}
