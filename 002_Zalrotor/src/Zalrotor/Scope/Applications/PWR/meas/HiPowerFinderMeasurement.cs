using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.Common.Visa.Proxies;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.Util;
using beltara.dso.meas;
using beltara.dso.property;
using beltara.RemoteVariables;
using beltara.util;
using Logger = beltara.message.notifier.Logger;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// Placeholder measurement. It holds no state and performs no work.
	/// </summary>
	public class HiPowerFinderMeasurement
	{
		public HiPowerFinderMeasurement()
		{
		}
	}
}
