/*
 * Histogram settings as properties. Box and BoxPcnt each take and return a double array, and
 * setCountReset is a no-argument command.
 */
namespace beltara.apps.dso.proxies
{
    public interface HistogramSystemInterface
    {
        double[] Box { get;set;}
        double[] BoxPcnt { get;set;}
        string Display {get;set;}
        string Mode {get;set;}
        double Size {get;set;}
        string Source {get;set;}
        void setCountReset();

        void verifyProxyCommands();
    }
}
