namespace Zalrotor.Scope.Applications.PWR.interfaces.config

{
    /// <summary>
    /// Interface to provide the needed service for Total Power Quality Config
    /// </summary>
    public interface TotalPowerQualityConfigInterface : CurrentHarmonicsConfigInterface
    {
        /// <summary>
        /// Set the TotalPowerQuailtyEnergyMathDestination
        /// </summary>
        string TotalPowerQuailtyEnergyMathDestination { get; set; }

        /// <summary>
        /// Set the TotalPowerQuailtyPowerMathDestination
        /// </summary>
        string TotalPowerQuailtyPowerMathDestination { get; set; }
    }
}
