namespace Zalrotor.Scope.Applications.PWR.interfaces.results

{
    /// <summary>
    /// Interface to provide the results support
    /// </summary>
    public interface ResultSupportInterface
    {
        /// <summary>
        /// Tells listeners that new results are ready.
        /// </summary>
        void notifyResults();
    }
}
