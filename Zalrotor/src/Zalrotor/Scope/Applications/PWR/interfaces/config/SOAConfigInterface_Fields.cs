namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
    /// <summary>
    /// This interface represents the SOA Configuration data.
    /// All classes that relate to SOA Configuration must 
    /// implement this interface.
    /// </summary>
    public struct SOAConfigInterface_Fields
    {
        /// <summary>
        /// Keys that name the three SOA plot modes; any saved settings or lookups that use these
        /// exact strings stop matching if a key is renamed.
        /// </summary>
        public static readonly string SOA_PLOT_SINGLE_SHOT = "SOAPlotSingleShot";
        public static readonly string SOA_PLOT_SINGLE_SHOT_GATED = "SOAPlotSingleShotGated";
        public static readonly string SOA_PLOT_SCOPE_FREE_RUN = "SOAPlotScopeFreeRun";
    }
}
