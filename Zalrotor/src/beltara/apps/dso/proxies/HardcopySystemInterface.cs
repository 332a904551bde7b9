/*
 * Exposes hardcopy settings as string properties, with State write-only, plus two no-argument
 * methods, waitOnBusy and verifyProxyCommands.
 */
namespace beltara.apps.dso.proxies
{
    //*****************************************************************************************
    /// <summary>
    /// Interface for interacting with HardcopySystemProxy class.
    /// </summary>
    public interface HardcopySystemInterface
    {
        string Filename { get; set; }
        string Format { get; set; }
        string Layout { get; set; }
		string Palette { get; set; }
        string Port { get; set; }
        /// <summary>
        /// Write-only: there is no way to read State back through this interface.
        /// </summary>
        string State { set; }

        void verifyProxyCommands();
		void waitOnBusy();
    }
}
