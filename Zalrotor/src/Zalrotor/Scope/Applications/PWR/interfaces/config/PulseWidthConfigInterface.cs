namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
    /// <summary>
    /// Interface to provide the services needed for Pulse Width Model
    /// </summary>
    public interface PulseWidthConfigInterface
    {
        /// <summary>
        /// Set the PulseWidthSource
        /// </summary>
        string PulseWidthSource { get; set; }

        /// <summary>
        /// Set the PulseWidthRefDestination
        /// </summary>
        string PulseWidthRefDestination { get; set; }

        /// <summary>
        /// Set the PulseWidthReflLevelType
        /// </summary>
        string PulseWidthRefLevelType { get; set; }

        /// <summary>
        /// Set the PulseWidthMidReflevel
        /// </summary>
        double PulseWidthMidReflevel { get; set; }

        /// <summary>
        /// Set the PulseWidthAbsoluteMidReflevel
        /// </summary>
        double PulseWidthAbsoluteMidReflevel { get; set; }

        /// <summary>
        /// Set the PulseWidthHysteresisReflevel
        /// </summary>
        double PulseWidthHysteresisReflevel { get; set; }

        /// <summary>
        /// Set the PulseWidthAbsoluteHysteresisReflevel
        /// </summary>
        double PulseWidthAbsoluteHysteresisReflevel { get; set; }

        /// <summary>
        /// Set the PulseWidthPolarity
        /// </summary>
        string PulseWidthPolarity { get; set; }

        /// <summary>
        /// Set the PulseWidthModulationGatedEnabled
        /// </summary>
        bool PulseWidthModulationGatedEnabled { get; }

        /// <summary>
        /// Set the IsPulseWidthModulationGatedEnabled
        /// </summary>
        bool IsPulseWidthModulationGatedEnabled { set; }

    }
}
