
namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// Summary description for SwitchingLossMeasurement
	/// </summary>
	public class SwitchingLossMeasurement
	{
		/// <summary>
		/// The constructor takes no arguments and does nothing; the class holds no state or
		/// behaviour.
		/// </summary>
		public SwitchingLossMeasurement()
		{
			
		}
	}
}
