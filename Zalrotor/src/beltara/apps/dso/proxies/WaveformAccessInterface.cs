/*
 * Moves waveform data between sources and exporter or importer objects, and answers questions
 * about a source by name. Export and reset each have a whole-waveform overload and one bounded by
 * a start index and a length. Import can be capped by a maximum point count. Sources are turned
 * on, turned off and selected by name.
 */
using beltara.api;
using beltara.api.tds.waveform;
using beltara.tds.util;

namespace beltara.apps.dso.proxies
{
    /// <summary>
    /// Interface of WaveformAccess class.
    /// </summary>
    public interface WaveformAccessInterface
    {
        void selectSource(string aSource);
        void turnOffSource(string aSource);
        void turnOnSource(string aSource);

		void debugExportWaveformFor( WaveformExporter anExporter );
        void exportWaveformFor(WaveformExporter anExporter);
		/// <summary>
		/// startIndex and exportLength bound the export. exportWaveformFor7k and the second
		/// resetWaveformFor overload take the same three arguments.
		/// </summary>
		void exportWaveformFor(WaveformExporter anExporter, int startIndex, int exportLength);
		void exportWaveformFor7k(WaveformExporter anExporter, int startIndex, int exportLength);
        void importWaveformFor(WaveformImporter anImporter);
        void importWaveformFor(WaveformImporter anImporter, int maxPoints);
		bool isReferenceAllocated(string aRefName);
		bool isSourceAcquired(string aSource);
		bool isSourceMath(string aSource);
		bool isSourceOn(string aSource);
		bool isSourceReference(string aSource);
		void resetWaveformFor(WaveformExporter anExporter);
		void resetWaveformFor(WaveformExporter anExporter, int startIndex, int exportLength);
    }
}
