/*
 * Main and delayed trigger settings as properties, with MainLevelToStandard write-only.
 * getDelayCount returns an int while setDelayCount takes a long, so a count above the int range
 * fits the setter's type but not the getter's.
 */
namespace beltara.apps.dso.proxies
{
    /// <summary>
    /// Interface of TriggerSystemProxy class.
    /// </summary>
    public interface TriggerSystemInterface
    {
        string DelayBy{get;set;}
        double DelayLevel{get;set;}
        double DelayTime{get;set;}
        double MainHoldoff{get;set;}
        double MainLevel{get;set;}
        string MainTriggerMode{get;set;}
        string MainTriggerType{get;set;}
        string MainLevelToStandard { set; }

        int getDelayCount();
        void setDelayCount(long aCount);
        void setDelayLevelTo50Percent();
        void setMainLevelTo50Percent();

        void verifyProxyCommands();
    }
}
