using System;
using System.IO;

namespace Zalrotor.Scope.Applications.PWR.XYplots.Util
{
    /// <summary>
    /// Reads one waveform sample per text line into a buffer the caller supplies.
    /// </summary>
    public class WFReader
    {
        /// <summary>
        /// Returns data from specified waveform file(.wfm)
        /// </summary>
        /// <param name="WfFilePath"> absolute path to the.wfm file
        /// </param>
        /// <param name="data"> array of the required size, passed to store the WF data
        /// </param>
        /// <returns> the int array containing WF data read from .wfm specifed file.
        /// </returns>
        public short[] WfDataFromFile(String WfFilePath, short[] data)
        {

            // Any failure (missing file, too few lines, text that is not a short) is written to
            // the error console and the partly filled array is returned, so entries past the
            // failure keep their earlier values.
            try
            {
                StreamReader wfReader = new StreamReader(WfFilePath);
                for (int i = 0; i < data.Length; i++)
                {
                    // Each line is trimmed before parsing, so surrounding spaces are accepted; a
                    // value outside -32768..32767 raises an overflow and stops the read.
                    data[i] = short.Parse(wfReader.ReadLine().Trim());
                }
                // Close is skipped when a line fails to parse, because it sits inside the try.
                wfReader.Close();
            }
            catch (Exception ex)
            {
                SupportClass.WriteStackTrace(ex, Console.Error);
            }
            return data;
        }
    }
}
