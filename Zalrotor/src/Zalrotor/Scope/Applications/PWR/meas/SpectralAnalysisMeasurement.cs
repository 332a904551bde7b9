/*
 * Declares an empty measurement type with a constructor that does nothing.
 */
namespace Zalrotor.Scope.Applications.PWR.meas
{
	public class SpectralAnalysisMeasurement
	{
		public SpectralAnalysisMeasurement()
		{

		}
	}
}
