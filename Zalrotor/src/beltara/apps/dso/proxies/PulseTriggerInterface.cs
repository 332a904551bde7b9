/*
 * Pulse trigger settings for the glitch, runt, slew rate, timeout and width classes. Each is
 * reached by a getter and a setter whose first argument is the trigger name. Time and voltage
 * values are doubles, and selections, polarities and when-conditions are strings.
 */
namespace beltara.apps.dso.proxies
{
    /// <summary>
    /// Interface of PulseTriggerSystemProxy class.
    /// </summary>
    public interface PulseTriggerInterface
    {
        string getGlitchFilter(string aTrigger);
        string getGlitchPolarity(string aTrigger);
        double getGlitchWidth(string aTrigger);
        string getPulseClass(string aTrigger);
        /// <summary>
        /// setPulseSource takes a channel name string and getPulseSource returns a string, so this
        /// pair round-trips through strings.
        /// </summary>
        string getPulseSource(string aTrigger);
        string getRuntPolarity(string aTrigger);
        /// <summary>
        /// Runt and slew rate thresholds take a level name as a second key, so each level is read
        /// and written separately under the same two string keys.
        /// </summary>
        double getRuntThreshold(string aTrigger, string aLevel);
        string getRuntWhen(string aTrigger);
        double getRuntWidth(string aTrigger);
        double getSlewrateDeltaTime(string aTrigger); 
        string getSlewratePolarity(string aTrigger);
        double getSlewrateThreshold(string aTrigger, string aLevel);
        string getSlewrateWhen(string aTrigger);   
        string getTimeoutPolarity(string aTrigger);
        double getTimeoutTime(string aTrigger);
        /// <summary>
        /// Width limits are keyed by a limit name in the same way, with the getter and setter
        /// sharing the trigger and limit arguments.
        /// </summary>
        double getWidthLimit(string aTrigger, string aLimit);
        string getWidthPolarity(string aTrigger);
        string getWidthWhen(string aTrigger);

        void setGlitchFilter(string aTrigger, string aSelection);
        void setGlitchPolarity(string aTrigger, string aSelection);
        void setGlitchWidth(string aTrigger, double aTimeInSeconds);
        void setPulseClass(string aTrigger, string aClass);
        void setPulseSource(string aTrigger, string aChannel);
		void setRuntPolarity(string aTrigger, string aSelection);
		void setRuntThreshold(string aTrigger, string aLevel, double aVoltage);
		/// <summary>
		/// This and setSlewrateThresholdsToStandard have no getters and take the standard voltage
		/// as a string, not as a double like the per-level threshold setters.
		/// </summary>
		void setRuntThresholdsToStandard(string aTrigger, string aStandardVoltage); 			
		void setRuntWhen(string aTrigger, string aLogicValue);
		void setRuntWidth(string aTrigger, double aTimeInSeconds);
		void setSlewrateDeltaTime(string aTrigger, double aTimeInSeconds); 			
		void setSlewratePolarity(string aTrigger, string aSelection);
		void setSlewrateThreshold(string aTrigger, string aLevel, double aVoltage);
		void setSlewrateThresholdsToStandard(string aTrigger, string aStandardVoltage); 			
		void setSlewrateWhen(string aTrigger, string aSelection);   
		void setTimeoutPolarity(string aTrigger, string aSelection);
		void setTimeoutTime(string aTrigger, double aTimeInSeconds);
		void setWidthLimit(string aTrigger, string aLimit, double aTimeInSeconds);
		void setWidthPolarity(string aTrigger, string aSelection);
		void setWidthWhen(string aTrigger, string anArea);

		void verifyProxyCommands();
	}
}
