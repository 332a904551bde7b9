/*
 * An empty class with only a parameterless constructor and no members.
 */
#region Using directives


using meas = Zalrotor.Scope.Applications.PWR.meas;

#endregion

namespace Zalrotor.Scope.Applications.PWR.meas
{
	public class RDSOnMeasurement
	{
		public RDSOnMeasurement()
		{
		}
	}
}
