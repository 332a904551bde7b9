/*
 * Declares a class with no fields and no behaviour beyond an empty parameterless constructor.
 */
namespace Zalrotor.Scope.Applications.PWR.meas
{
    public class SwitchingRippleMeasurement
    {
        public SwitchingRippleMeasurement()
        {

        }

    }//class
}//namespace
