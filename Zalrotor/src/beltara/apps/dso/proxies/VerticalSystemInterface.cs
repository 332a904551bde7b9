/*
 * Per-channel vertical settings are read and written by channel name, and math settings by math
 * name. Selection and display state are keyed by waveform name. getSourceList returns an ArrayList
 * of sources, while isSourceAvailable, isSelectedWaveform and isWaveformDisplayed each answer a
 * question about one name. SelectControl is the only property.
 */
using System.Collections;

namespace beltara.apps.dso.proxies
{
    /// <summary>
    /// Interface of VerticalSystemProxy class.
    /// </summary>
    public interface VerticalSystemInterface
    {
        string SelectControl {get;set;}

        string getBandwidthForChannel(string aChName);
        string getCouplingForChannel(string aChName);
        string getDefinitionForMath(string aMathName);
        double getDeskewForChannel(string aChName);
        string getImpedanceForChannel(string aChName);
        string getLabelForChannel(string aChName);
        int getNumavgForMath(string aMathName);
        double getOffsetForChannel(string aChName);
        double getPositionForChannel(string aChName);
        /// <summary>
        /// getProbeCalForChannel and getProbeForChannel have getters only; no setter for either
        /// appears on this interface.
        /// </summary>
        string getProbeCalForChannel(string aChName); 
        double getProbeForChannel(string aChName);
        /// <summary>
        /// The Extatten and Extdbatten pairs each take and return a double. The interface does not
        /// relate the two.
        /// </summary>
        double getProbefuncExtattenForChannel(string aChName);
        double getProbefuncExtdbattenForChannel(string aChName);
        string getProcessingForMath(string aMathName);
        double getScaleForChannel(string aChName);
        string getSelectedStateForWaveform(string waveform);
        ArrayList getSourceList();
        bool isSelectedWaveform(string aWfmName);
        bool isSourceAvailable(string aSource);
        bool isWaveformDisplayed(string aWfmName);

        void setBandwidthForChannel(string aChName, string bandwidth);
        void setCouplingForChannel(string aChName, string coupling);
        void setDefinitionForMath(string aMathName, string definition);
        void setDeskewForChannel(string aChName, double deskew);
        void setImpedanceForChannel(string aChName, string impedance);
        void setLabelForChannel(string aChName, string aLabel);
        void setNumavgForMath(string aMathName, int numavg);
        void setOffsetForChannel(string aChName, double aValue);
        void setPositionForChannel(string aChName, double aValue);
        void setProbefuncExtattenForChannel(string aChName, double atten);
        void setProbefuncExtdbattenForChannel(string aChName, double atten);
        void setProcessingForMath(string aMathName, string mode);
        void setScaleForChannel(string aChName, double aValue);
        /// <summary>
        /// Selection is written as a string here, read back as a string by
        /// getSelectedStateForWaveform, and read as a bool by isSelectedWaveform.
        /// </summary>
        void setSelectedStateForWaveform(string waveform, string state);
        
        void verifyProxyCommands();
    }
}
