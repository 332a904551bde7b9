/*
 * Adds no members to CommonConfiguration, so it behaves as the base class, whose constructor does
 * all the setup.
 */
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.wfm;
using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.totalloss
{
	public class TotalLossCommonConfiguration : CommonConfiguration
	{
		public TotalLossCommonConfiguration()
		{
		}
	}
}
