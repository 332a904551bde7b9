using System;

namespace beltara.api.tds.waveform
{
    /// <summary> Exception raised when a waveform cannot be exported.
    /// </summary>
    [Serializable]
    public class WaveformExportException : WaveformIOException
    {
        public WaveformExportException()
        {
        }

    }
}
