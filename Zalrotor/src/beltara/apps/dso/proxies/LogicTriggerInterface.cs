/*
 * Logic trigger settings are reached through get and set pairs whose first argument names the
 * trigger. Many also take a second key such as a channel, limit, source or attribute name. Getters
 * return a string or a double, and most setters take the same keys followed by the new value.
 */
namespace beltara.apps.dso.proxies
{
    /// <summary>
    /// Interface of LogicTriggerSystemProxy class.
    /// </summary>
    public interface LogicTriggerInterface
    {
        string getLogicClass(string aTrigger);
        string getLogicFunction(string aTrigger);
        string getLogicInput(string aTrigger, string aChannel);
        double getLogicThreshold(string aTrigger, string aChannel);
        string getPatternCh4Input(string aTrigger);
        string getPatternWhen(string aTrigger);
        double getPatternWhenLimit(string aTrigger, string aLimit);
        string getSetupAndHoldClockEdge(string aTrigger);
        double getSetupAndHoldLevel(string aTrigger, string aSource); 	 	
        /// <summary>
        /// Unlike the neighbouring setup-and-hold getters, which return doubles, this one returns a
        /// string. Its setter takes a channel name string as its third argument.
        /// </summary>
        string getSetupAndHoldSource(string aTrigger, string aSource);
        double getSetupAndHoldTime(string aTrigger, string anAttribute);
        string getStateCh4Input(string aTrigger);
        string getStateWhen(string aTrigger);

        void setLogicClass(string aTrigger, string aClass);
        void setLogicFunction(string aTrigger, string aFunction);
        void setLogicInput(string aTrigger, string aChannel, string aLogicValue);
        void setLogicThreshold(string aTrigger, string aChannel, double aVoltage);
        void setPatternCh4Input(string aTrigger, string aLogicValue);
        void setPatternWhen(string aTrigger, string aLogicValue);
        void setPatternWhenLimit(string aTrigger, string aLimit, double aTimeInSeconds);
        void setSetupAndHoldClockEdge(string aTrigger, string aValue);
        void setSetupAndHoldLevel(string aTrigger, string aSource, double aVoltage); 	 	
        void setSetupAndHoldSource(string aTrigger, string aSource, string aChannel); 	
        /// <summary>
        /// The only setter here with no matching getter. It takes its voltage as a string, not as a
        /// double like setSetupAndHoldLevel.
        /// </summary>
        void setSetupAndHoldThresholdsToStandard(string aTrigger, string anAttribute, string aStandardVoltage);
        void setSetupAndHoldTime(string aTrigger, string anAttribute, double aTimeInSeconds);
        void setStateCh4Input(string aTrigger, string aLogicValue);
        void setStateWhen(string aTrigger, string aLogicValue);
        void verifyProxyCommands();
    }
}
