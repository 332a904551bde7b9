namespace Zalrotor.Scope.Applications.PWR.interfaces.config

{
    /// <summary>
    /// Interface to provide the necessary function to support Ripple measurment
    /// </summary>
    public interface RippleConfigInterface : AbstractRippleConfigInterface, PropertySupport
    {
        /// <summary>
        /// Set the ChannelSource
        /// </summary>
        string ChannelSource { get; set; }

        /// <summary>
        /// Returns the custom ripple frequency in use, paired with setRippleCustomFrequencyValue
        /// below.
        /// </summary>
        double getRippleCustomFrequencyValue();

        void setRippleCustomFrequencyValue(double freqValue);

        /// <summary>
        /// Acquisition mode, bandwidth limit and coupling are held as strings for the ripple
        /// measurement.
        /// </summary>
        string RippleAcquisitionMode { get; set; }

        string RippleBandWidthLimit { get; set; }

        string RippleCoupling { get; set; }
    }
}
