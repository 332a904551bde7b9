/*
 * Mask testing settings come in three forms: ordinary read-write properties, read-only bool flags
 * and write-only properties. Several write-only properties pair with a read-only flag under
 * another name, such as MaskInvert and MaskInverted. Per-mask data is reached by an integer mask
 * index, with points passed as strings in two forms, plain and Pcnt.
 */
namespace beltara.apps.dso.proxies
{
    /// <summary>
    /// Interface of MaskSystemProxy class.
    /// </summary>
    public interface MaskSystemInterface
    {
        string AutosetMode { get;set;}
        string AutosetStandard {get;set;}
        int CountTotal{get;}
        int CountWaveforms{get;}
        double MarginPercent {get;set;}
        string MaskStandard {get;set;}
        bool PassFailState {get;set;}
        string PassFailStatus {get;}
        int PassFailThreshold{get;set;}
        int PassFailWaveform {get;set;}
        string Source {get;set;}
        double TBPosition {get;set;}
		bool AutosetOffsetadj { get; set; }
		/// <summary>
		/// Read-only flags. The write-only properties below use different names, so the value
		/// written and the value read go through different members.
		/// </summary>
		bool BellOn { get; }
        bool CountStateActive { get; }
        bool MarginEnabled { get; }
        bool MaskDisplayed { get; }
        bool MaskFilterEnabled { get; }
        bool MaskInverted { get; }

		string Bell { set; }
        bool CountState { set; }
        /// <summary>
        /// DeleteMask takes an int and has no getter.
        /// </summary>
        int DeleteMask { set; }
        bool MarginState {set;}
        bool MaskDisplay { set; }
        bool MaskFilterEnable { set; }
        bool MaskInvert { set; }

        int getMaskCount(int maskIndex);
        string getMaskPoints(int maskIndex);
        string getMaskPointsPcnt(int maskIndex);
        int getNr_pt(int maskIndex);
        void setCountReset();
        void setMaskPoints(int maskIndex, string maskdefinition);
        void setMaskPointsPcnt(int maskIndex, string maskdefinition);

        void verifyProxyCommands();
    }
}
