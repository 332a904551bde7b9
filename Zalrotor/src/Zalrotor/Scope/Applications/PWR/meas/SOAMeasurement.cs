namespace Zalrotor.Scope.Applications.PWR.meas
{
	using System.Windows.Forms;
	using Zalrotor.Scope.Applications.PWR.util;

	using CONSTANTS = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants;

	/// <summary>
	/// Holds no state and does nothing yet; the using aliases above are not referenced by anything
	/// in this class.
	/// </summary>
	public class SOAMeasurement
	{
		/// <summary>
		/// Creates a new SOAMeasurement object
		/// </summary>
		public SOAMeasurement()
		{
		}
	}
}
