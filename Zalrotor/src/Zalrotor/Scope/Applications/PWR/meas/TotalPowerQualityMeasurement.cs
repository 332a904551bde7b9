/*
 * Declares a measurement type with no state and a constructor that does nothing.
 */
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.cam;
using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	public class TotalPowerQualityMeasurement
	{
		public TotalPowerQualityMeasurement()
		{
          
		}
	}
}
