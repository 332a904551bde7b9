using System;

namespace beltara.api.tds.waveform
{
	/// <summary>
	/// Interface for waveform exporter
	/// </summary>
	public interface WaveformExporter
	{
        /// <summary>
        /// Gets/sets the saved waveform file name
        /// </summary>
        String DestinationName { get; set; }

        /// <summary>
        /// Gets/sets the input waveform
        /// </summary>
        Waveform Waveform { get; set; }

		/// <summary>
		/// Exports waveform points, start with the 0th point.
		/// </summary>
        void exportWaveform();

		/// <summary>
		/// Exports waveform points, only exports the defined number trace points.
		/// </summary>
		/// <param name="startPoint">The specified starting point.</param>
		/// <param name="exportLength">The points to be saved</param>
		void exportWaveform(int startPoint, int exportLength);
	}
}
