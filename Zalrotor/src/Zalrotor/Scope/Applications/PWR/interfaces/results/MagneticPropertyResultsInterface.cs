namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
    /// <summary>
    /// Interface to provide the necessary funtion for magnetic property
    /// </summary>
    public interface MagneticPropertyResultsInterface 
    {

        /// <summary>
        /// Magnetic property values, also collected as strings in MagneticPropertyResultValue.
        /// </summary>
        double CoerciveForce { get;}
        double HysterisisLoss { get; }
        double MaxCoerciveForce { get; }
        double PeakSaturationFluxDensity { get; }
        double Permeability { get; }
        double RemenanceFluxDensity { get; }
        string[] MagneticPropertyResultValue { get; }
    }
}
