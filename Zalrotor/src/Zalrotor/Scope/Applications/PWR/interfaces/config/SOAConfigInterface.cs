namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
    /// <summary>
    /// Interface to provide necessary service for SOA
    /// </summary>
    public interface SOAConfigInterface
    {
        /// <summary>
        /// Set the MaskEnabled
        /// </summary>
        bool MaskEnabled { get; set; }

        /// <summary>
        /// Set the SoaPlotType
        /// </summary>
        void setSOAPlotType(string str);
        /// <summary>
        /// Get the SoaPlotType
        /// </summary>
        string getSOAPlotType();

    }
}
