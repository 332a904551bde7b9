
/*
 * Collects horizontal timebase and FastFrame settings into properties and a few methods.
 * AcqDuration, AcqLength and the FastframeTimestamp Delta, Position and Ref values are read-only,
 * while FastframeTimestampSnapshot is write-only. Timestamps for one frame or between two frames
 * are fetched by frame number through the two getFastframeTimestamp methods.
 */
namespace beltara.apps.dso.proxies
{
    /// <summary>
    /// Interface of HorizontalProxy class.
    /// </summary>
    public interface HorizontalSystemInterface 
	{
		double AcqDuration{get;}
		int AcqLength{get;}
		string DelayMode{get;set;}
		double DelayScale{get; set;}
		double DelayTime{get; set;}
		double DelayTimeRunsAfter{get;set;}
		double DelayTimeTrigAfter{get;set;}
		string ExtdAcqState{get;set;}
        int FastframeCount { get; set; }
		string FastframeFramelockState{get;set;}
		int FastframeLength{get;set;}
		int FastframePosition{get;set;}
		int FastframeRef{get;set;}
		string FastframeState{get;set;}
		string FastframeTimestampDelta{get;}
		string FastframeTimestampPosition{get;}
		string FastframeTimestampRef{get;}
		string FastframeTimestampSnapshot{set;}
		string FastframeTimestampState{get;set;}
		string FitToScreen{get;set;}
		string HorizontalMode{get;set;}
		double MainScale{get;set;}
		double Position{
            get;
            set;
		}

		int RecordLength{get;set;}
		double Recordstart{get; set;}
		int TriggerPosition{get;set;}

		string getFastframeTimestampBetween(int frame1, int frame2);
		string getFastframeTimestampFrame(int frame);
        /// <summary>
        /// Trigger position appears twice: as the int TriggerPosition property and as this double
        /// getter with setTriggerPos. The interface does not tie the two together.
        /// </summary>
        double getTriggerPos();
		void setTriggerPos(double aValue);

		void verifyProxyCommands();
	}
}
