/*
 * Limit test settings are properties. getCompare and setCompare pair a waveform name with a
 * reference name. storeTemplate takes no arguments, so anything it depends on can only come from
 * properties already set.
 */
namespace beltara.apps.dso.proxies
{
    public interface LimitTestSystemInterface
    {
        string BellState { get; set; }
        string HardcopyState { get; set; }
        string State { get; set; }
        string TemplateDestination { get; set; }
        string TemplateSource { get; set; }
        double TemplateToleranceHorizontal { get; set; }
        double TemplateToleranceVertical { get; set; }

        string getCompare(string waveform);
        void setCompare(string waveform, string reference);

        void storeTemplate();

        void verifyProxyCommands();
    }
}
