namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
    /// <summary>
    /// Interface to provide the services needed for VTR
    /// </summary>
    public interface VTRConfigInterface
    {
        /// <summary>
        /// Set the VoltageTransientResponseMathDestination
        /// </summary>
        string VoltageTransientResponseMathDestination { get; set; }

        /// <summary>
        /// Set the VTRHysterisis
        /// </summary>
        double VTRHysterisis { get; set; }

        /// <summary>
        /// Set the VTRlevelType
        /// </summary>
        string VTRlevelType { get; set; }

        /// <summary>
        /// Set the VTRRefLevel
        /// </summary>
        double VTRRefLevel { get; set; }

        /// <summary>
        /// Set the VTRHysterisisAbsolute
        /// </summary>
        double VTRHysterisisAbsolute { get; set; }

        /// <summary>
        /// Set the VTRRefLevelAbsolute
        /// </summary>
        double VTRRefLevelAbsolute { get; set; }

    }
}
