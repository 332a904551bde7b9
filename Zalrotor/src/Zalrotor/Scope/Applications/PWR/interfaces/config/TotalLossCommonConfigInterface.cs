namespace Zalrotor.Scope.Applications.PWR.interfaces.config

{
    /// <summary>
    /// Interface to provide the needed service for Common Components for Total Loss
    /// </summary>
    public interface TotalLossCommonConfigInterface
    {
        /// <summary>
        /// Set the HysterisisForTotalLoss
        /// </summary>
        double HysterisisForTotalLoss { get; set; }
        /// <summary>
        /// Set the MathDestinationForMagneticLoss
        /// </summary>
        string MathDestinationForMagneticLoss { get; set; }
        /// <summary>
        /// Set the MathDestinationForPowerLoss
        /// </summary>
        string MathDestinationForPowerLoss { get; set; }
        /// <summary>
        /// Set the ReferenceLevelForTotalLoss
        /// </summary>
        double ReferenceLevelForTotalLoss { get; set; }
        /// <summary>
        /// Returns the TotalLossSourceType
        /// </summary>
        string TotalLossSourceType { get; }
        /// <summary>
        /// Set the LevelTypeForTotalLoss
        /// </summary>
        string LevelTypeForTotalLoss { get; set; }
        /// <summary>
        /// Set the AbsoluteHysterisis
        /// </summary>
        double AbsoluteHysterisis { get; set; }
        /// <summary>
        /// Set the AbsoluteIlevel
        /// </summary>
        double AbsoluteIlevel { get; set; }
        /// <summary>
        /// Set the AbsoluteReflevel
        /// </summary>
        double AbsoluteReflevel { get; set; }
        /// <summary>
        /// Set the AbsoluteVlevel
        /// </summary>
        double AbsoluteVlevel { get; set; }
        /// <summary>
        /// Set the DeviceType
        /// </summary>
        string DeviceType { get; set; }
        /// <summary>
        /// Set the NpChannel
        /// </summary>
        string NpChannel { get; set; }
        /// <summary>
        /// Set the PercentageHysterisis
        /// </summary>
        double PercentageHysterisis { get; set; }
        /// <summary>
        /// Set the PercentageIlevel
        /// </summary>
        double PercentageIlevel { get; set; }
        /// <summary>
        /// Set the PercentageRefLevel
        /// </summary>
        double PercentageRefLevel { get; set; }
        /// <summary>
        /// Set the PercentageVlevel
        /// </summary>
        double PercentageVlevel { get; set; }
        /// <summary>
        /// Set the RdsONvalue
        /// </summary>
        double RdsONvalue { get; set; }
        /// <summary>
        /// Set the RdsOnValueEnabled
        /// </summary>
        bool RdsOnValueEnabled { get; set; }
        /// <summary>
        /// Set the SignalConditioning
        /// </summary>
        bool SignalConditioning { get; set; }
        /// <summary>
        /// Set the VceValue
        /// </summary>
        double VceValue { get; set; }
        /// <summary>
        /// Set the setVnIlevelTypeto
        /// </summary>
        void setVnIlevelType(string newVnIlevelType);
        /// <summary>
        /// Set the CursorGating
        /// </summary>
        bool CursorGating { get; }
        /// <summary>
        /// Set the setcursorGating
        /// </summary>
        void setcursorGating(bool a);
        /// <summary>
        /// Set the FilterCurrent
        /// </summary>
        bool FilterCurrent { get; set; }
    }
}
