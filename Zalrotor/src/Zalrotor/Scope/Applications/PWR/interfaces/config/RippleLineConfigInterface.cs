namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
    /// <summary>
    /// Interface to provide necessary services for Ripple line
    /// </summary>
    public interface RippleLineConfigInterface : AbstractRippleConfigInterface, PropertySupport
    {
        /// <summary>
        /// Set the ChannelSource
        /// </summary>
        string ChannelSource { get; set; }

        /// <summary>
        /// Set the RippleFreq
        /// </summary>
        string RippleFreq { get; set; }
        /// <summary>
        /// Set the RippleLineAcquisitionMode
        /// </summary>
        string RippleLineAcquisitionMode { get; set; }
        /// <summary>
        /// Set the RippleLineBandWidthLimit
        /// </summary>
        string RippleLineBandWidthLimit { get; set; }

        /// <summary>
        /// Set the RippleLineCoupling
        /// </summary>
        string RippleLineCoupling { get; set; }
    }
}
