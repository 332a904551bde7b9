namespace Zalrotor.Scope.Applications.PWR.interfaces.config

{
    /// <summary>
    /// Interface to provide the needed service for Total Loss
    /// </summary>
    public interface TotalLossConfigInterface
    {
        /// <summary>
        /// Set the TotalLossAveragePlotSourceType
        /// </summary>
        string TotalLossAveragePlotSourceType { get; set; }

        /// <summary>
        /// Set the TotalLossAveragePlotVoltageSource
        /// </summary>
        string TotalLossAveragePlotVoltageSource { get; set; }

        /// <summary>
        /// Set the TotalLossAveragePlotCurrentSource
        /// </summary>
        string TotalLossAveragePlotCurrentSource { get; set; }

        /// <summary>
        /// Set the TotalLossAveragePlotIProbeType
        /// </summary>
        string TotalLossAveragePlotIProbeType { get; set; }

        /// <summary>
        /// Set the TotalLossAveragePlotAM503SProbeType
        /// </summary>
        string TotalLossAveragePlotAM503SProbeType { get; set; }

        /// <summary>
        /// Set the TotalLossAveragePlotAM503SRangeAsDouble
        /// </summary>
        double TotalLossAveragePlotAM503SRangeAsDouble { get; set; }

        /// <summary>
        /// Set the TotalLossAveragePlotAM503SRangeAsString
        /// </summary>
        string TotalLossAveragePlotAM503SRangeAsString { get; set; }
    
        /// <summary>
        /// Takes no argument, so the transfer impedance is worked out from the current average plot
        /// probe settings and not passed in.
        /// </summary>
        void setTotalLossAveragePlotIProbeTransferImpedance();

        /// <summary>
        /// The transfer impedance is returned as a string, not as a number.
        /// </summary>
        string getTotalLossAveragePlotIProbeTransferImpedance();

        /// <summary>
        /// Set the TotalLossPowerLossAM503SProbeType
        /// </summary>
        string TotalLossPowerLossAM503SProbeType { get; set; }

        /// <summary>
        /// Set the TotalLossPowerLossAM503SRangeAsDouble
        /// </summary>
        double TotalLossPowerLossAM503SRangeAsDouble { get; set; }

        /// <summary>
        /// Set the TotalLossPowerLossAM503SRangeAsString
        /// </summary>
        string TotalLossPowerLossAM503SRangeAsString { get; set; }

        /// <summary>
        /// Set the TotalLossPowerLossCurrentSource
        /// </summary>
        string TotalLossPowerLossCurrentSource { get; set; }

        /// <summary>
        /// Set the TotalLossPowerLossIProbeType
        /// </summary>
        string TotalLossPowerLossIProbeType { get; set; }

        /// <summary>
        /// Set the TotalLossPowerLossSourceType
        /// </summary>
        string TotalLossPowerLossSourceType { get; set; }

        /// <summary>
        /// Set the TotalLossPowerLossVoltageSource
        /// </summary>
        string TotalLossPowerLossVoltageSource { get; set; }

        /// <summary>
        /// Power loss counterpart of the average plot transfer impedance getter, also returned as a
        /// string.
        /// </summary>
        string getTotalLossPowerLossIProbeTransferImpedance();

        /// <summary>
        /// Takes no argument, so the value is derived from the current power loss probe type and
        /// range.
        /// </summary>
        void setTotalLossPowerLossIProbeTransferImpedance();
    }
}
