using System;
using System.IO;

namespace beltara.api.tds.waveform
{
    /// <summary> Exception to wrap the underlying instrument exception if there is one.
    /// 
    /// </summary>
    [Serializable]
    public class WaveformIOException : IOException
    {
        public WaveformIOException()
        {
        }

    }
}
