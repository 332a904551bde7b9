/*
 * Declares a measurement class with no state or logic; its sole member is an empty public
 * parameterless constructor, so instances carry nothing.
 */
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.util;
using beltara.dso.meas;
using beltara.util;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	public class IvsIntegralVMeasurement
	{
		public IvsIntegralVMeasurement()
		{
		}
	}
}
