using beltara.api.dso.result;
using beltara.api.dso.meas;
using beltara.api.tds;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.util;
using beltara.util;
using Zalrotor.Scope.Applications.Common.Visa.VC;
using Zalrotor.Scope.Applications.Common.Visa.Proxies;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// Class for computing the turnon time of the I vs Integral V curve
	/// </summary>
	public class TurnOnTimeMeasurement
	{
		public TurnOnTimeMeasurement ()
		{
		}
	}
}
