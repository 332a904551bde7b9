/*
 * Reads and writes three edge trigger settings, each held as a string per trigger. Every getter
 * takes the same trigger name that its matching setter takes as its first argument.
 */
namespace beltara.apps.dso.proxies
{
    /// <summary>
    /// Interface of EdgeTriggerSystemProxy class.
    /// </summary>
    public interface EdgeTriggerInterface
    {
        string getCoupling(string aTrigger);
        string getSlope(string aTrigger);
        string getSource(string aTrigger);

        void setCoupling(string aTrigger, string aString);
        void setSlope(string aTrigger, string aString);
        void setSource(string aTrigger, string aSource);


        void verifyProxyCommands();
    }
}
