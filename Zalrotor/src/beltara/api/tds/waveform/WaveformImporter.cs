using System;
namespace beltara.api.tds.waveform
{
    /// <summary>
    /// Interface for importing waveform
    /// </summary>
    public interface WaveformImporter
    {
        #region Properties

        /// <summary>
        /// Get/set the source to import. Can be a filename, scope reference, or scope channel.
        /// </summary>
        String SourceName
        {
            // The source may be a file name, a reference or a channel.
            get; set;
        }

        /// <summary>
        /// Get/set the starting point. Used with StopPercent to indicate a section 
        /// of the waveform to import.
        /// </summary>
        double StartPercent
        {
            // Start and stop are percentages that pick out the section of the waveform used by
            // importWaveform(int).
            get; set;
        }

        /// <summary>
        /// Get/set the ending point. Used with StartPercent to indicate a section 
        /// of the waveform to import.
        /// </summary>
        double StopPercent
        {
            get; set;
        }

        /// <summary>
        /// Get/set the waveform
        /// </summary>
        Waveform Waveform
        {
            // Holds the result of the import.
            get; set;
        }
	
        #endregion

        #region Methods

        /// <summary>
        /// Imports the specified source into a waveform, imports the 
        /// entire specified source.
        /// </summary>
        void importWaveform();
        
        /// <summary>
        /// Imports the specified source into a waveform. Sets beginning 
        /// and ending points based on the StartPercent and StopPercent 
        /// properties.
        /// </summary>
        void importWaveform(int maxElements);
        
        #endregion
    }
}
