/*
 * Empty class whose sole member is a constructor that does nothing.
 */
namespace Zalrotor.Scope.Applications.PWR.meas
{
    public class CurrentHarmonicsMeasurement
    {
        public CurrentHarmonicsMeasurement()
        {
        }
    }
}
