namespace Zalrotor.Scope.Applications.PWR.meas
{
    /// <summary>
    /// Inductance measurement algorithm class
    /// </summary>
    public class InductanceMeasurement
    {
    } // end class InductanceMeasurement
}
