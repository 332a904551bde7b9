/*
 * Waveform preamble values. Most getters come in two overloads, one with no arguments and one
 * taking a waveform name. DataStart, DataStop, Destination and Source are read-write, and Width is
 * write-only. The encoding is read with getEncdg and written with setEncdg.
 */
namespace beltara.apps.dso.proxies
{
    /// <summary>
    /// Interface for interacting with WfmpreSystemProxy class.
    /// </summary>
    public interface WfmpreSystemInterface
    {
        int DataStart {get;set;}
        int DataStop {get;set;}
        string Destination {get;set;}
        string Source {get;set;}
        int Width {set;}
        
        /// <summary>
        /// getAvailableRecLength and getRecordLength exist only with a waveform name argument.
        /// getEncdg has only the no-argument form.
        /// </summary>
        int getAvailableRecLength(string aWfm);
        int getBit_nr();
        int getBit_nr(string aWfm);
        string getBn_Fmt();
        string getBn_Fmt(string aWfm);
        int getByte_nr();
        int getByte_nr(string aWfm);
        string getEncdg();
        int getNr_pt();
        int getNr_pt(string aWfm);
        string getPt_fmt();
        string getPt_fmt(string aWfm);
        int getPt_off();
        int getPt_off(string aWfm);
        int getRecordLength(string aWfm);
        string getWfmId();
        string getWfmId(string aWfm);
        /// <summary>
        /// The X, Y and Z groups follow one pattern: zero and increment or multiplier values are
        /// doubles, offsets are doubles except Pt_off, and units are strings, each with both
        /// overloads.
        /// </summary>
        double getXincr();
        double getXincr(string aWfm);
        string getXunit();
        string getXunit(string aWfm);
        double getXzero();
        double getXzero(string aWfm);
        double getYmult();
        double getYmult(string aWfm);
        double getYoff();
        double getYoff(string aWfm);
        string getYunit();
        string getYunit(string aWfm);
        double getYzero();
        double getYzero(string aWfm);
        double getZmult();
        double getZmult(string aWfm);
        double getZoff();
        double getZoff(string aWfm);
        string getZunit();
        string getZunit(string aWfm);
        double getZzero();
        double getZzero(string aWfm);
        void setEncdg(string aString);

        void verifyProxyCommands();
    }
}
