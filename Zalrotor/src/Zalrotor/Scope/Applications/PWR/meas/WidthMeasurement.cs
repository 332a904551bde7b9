using beltara.api.tds;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.util;
using beltara.util;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// Class for computing width of the I vs Intefgral V curve
	/// </summary>
	public class WidthMeasurement
	{
		public WidthMeasurement ()
		{
		}
	}
}
