/*
 * Save and recall of setups, waveforms, acquisition data and histogram images. Setups have
 * overloads by slot number and by file path. Waveforms can be saved to a reference named by number
 * or by string. Reference allocation is read by number through getAllocateWaveformRef. checkErrors
 * and checkFileErrors take no arguments and return nothing.
 */
namespace beltara.apps.dso.proxies
{
    /// <summary>
    /// Interface of SaveRecallSystemProxy class.
    /// </summary>
    public interface SaveRecallSystemInterface
    {
        int AllocateWaveformFree { get;}
        string SaveWaveformFileFormat{get;set;}
        
        /// <summary>
        /// allocateWaveform names its target by string and allocateWaveformRef by number; both take
        /// a length.
        /// </summary>
        void allocateWaveform(string target, int length);
        void allocateWaveformRef(int target, int length);
        void checkErrors();
        void checkFileErrors();
        void deleteSetup(int setupNumber);
        void deleteSetupAll();
        void deleteWaveform(string aWfmName);      
        int getAllocateWaveformRef(int referenceNumber);
        void recallAcqData(string source, string target);
        void recallFactorySetup();
        void recallImageHistogram(string source);
        void recallSetup(int setupNumber);
        void recallSetup(string filepath);
        void recallWaveform(string source, int target);
        void saveAcqData(string source, string target);
        void saveImageHistogram(string filePath);
        void saveSetup(int setupNumber);
        void saveSetup(string filepath);
        void saveWaveform(string source, string target);
        void saveWaveformToRef(string source, int target);
        void saveWaveformToRef(string source, string target);
       
        void verifyProxyCommands();
    }
}
