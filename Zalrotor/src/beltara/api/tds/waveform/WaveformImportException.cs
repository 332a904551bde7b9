/*
 * Signals a failed scope waveform import; ScopeWaveformImporter raises it.
 */
using System;

namespace beltara.api.tds.waveform
{
	
	[Serializable()]
	public class WaveformImportException:WaveformIOException
	{
		public WaveformImportException()
		{
		}
	}
}
