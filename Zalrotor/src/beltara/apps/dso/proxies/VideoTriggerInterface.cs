/*
 * Video trigger settings, each a getter and setter taking the trigger name first. Line and field
 * counts, flex-format field and line counts and the HDTV rate are ints. Flex-format times and
 * field rate are doubles. Source, sync, standard, field type and the NTSC and PAL modes are
 * strings.
 */
namespace beltara.apps.dso.proxies
{
    public interface VideoTriggerInterface
    {
        void setSource(string aTrigger, string aChannel);

        string getSource(string aTrigger);

        int getLine(string aTrigger);
        void setLine(string aTrigger, int aCount);

        int getField(string aTrigger);
        void setField(string aTrigger, int aCount);

        string getSync( string aTrigger );
        void setSync( string aTrigger, string aSlope );

        string getStandard(string aTrigger);
        void setStandard(string aTrigger, string aStandard);

        int getFlexFormatFields(string aTrigger);
        void setFlexFormatFields(string aTrigger, int aCount);
        
        int getFlexFormatLines(string aTrigger);
        void setFlexFormatLines(string aTrigger, int aLineCount);

        /// <summary>
        /// Flex-format times are keyed by a time name, so each named time is read and written
        /// separately under the same trigger and name.
        /// </summary>
        double getFlexFormatTime(string aTrigger, string aTimeName);
        void setFlexFormatTime(string aTrigger, string aTimeName, double aDuration);
        
        double getFlexFormatFieldRate(string aTrigger);
        void setFlexFormatFieldRate(string aTrigger, double aRate);

		int getHdtvRate(string aTrigger);
		void setHdtvRate( string aTrigger, int aFrameRate);

		string getFieldType(string aTrigger);
		void setFieldType( string aTrigger, string aType);

		string getNtscMode(string aTrigger);
		void setNtscMode( string aTrigger, string aMode);

		string getPalMode(string aTrigger);
		void setPalMode( string aTrigger, string aMode);
    }
}
