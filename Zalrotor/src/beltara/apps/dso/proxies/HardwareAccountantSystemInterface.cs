namespace beltara.apps.dso.proxies
{
    /// <summary>
    /// Interface for interacting with HardwareAccountantSystemProxy class.
    /// </summary>
    public interface HardwareAccountantSystemInterface
    {
        /// <summary>
        /// Answers per application number whether that application is permanent.
        /// </summary>
        bool isPermanent(int appNumber);
    }

}
