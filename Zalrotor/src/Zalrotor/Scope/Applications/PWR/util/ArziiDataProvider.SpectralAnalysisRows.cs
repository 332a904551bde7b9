/*
 * Builds the spectral analysis rows for the PWR client in RG as a string table, with one row per
 * entry in SpectralAnalysisFidList. Each recognised field id is looked up on the spectral analysis
 * configuration reached through PWR2App.Application.DataController. Each row holds three columns:
 * the value, a flag, and the field id as text. Most rows carry flag "A". The math definition row
 * instead carries "N" with an empty value when the source is not a Math source. The image field id
 * also passes the default image path to bc before that path is written into its row.
 */
namespace Zalrotor.Scope.Applications.PWR.util
{
    using System;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using Zalrotor.Scope.Applications.PWR;
    using Zalrotor.Scope.Applications.PWR.SpectralPlot;

    /// <summary>
    /// Class Definition stores data in a format thats is required by the PWR client in RG.
    /// </summary>
    public partial class ArziiDataProvider
    {
        /// <summary>
        /// Function which fills the spectral analysis data to RG.
        /// </summary>
        /// <param name="p_arrayRGData">Data to be sent to RG.</param>
        /// <param name="index">Current Index.</param>
        /// <returns>Array of Strings.</returns>
        public virtual string[,] fillSpectralAnalysisDataforRG(string[,] p_arrayRGData, int index)
        {
            // The array passed in is replaced rather than filled, so the caller's array is never
            // written to; only the returned array holds the rows. It has one row per listed field
            // id and three columns.
            p_arrayRGData = new string[SpectralAnalysisFidList.Length, 3];

            // Rows are written at index, not at i. For example, with SpectralAnalysisFidList {394,
            // 395} and index 0, row 0 becomes {source, "A", "394"} and row 1 becomes {start
            // frequency text, "A", "395"}.
            for (int i = 0; i < SpectralAnalysisFidList.Length; i++)
            {
                // Ids that match no case fall to default and write nothing. Their rows stay null
                // and index does not advance for them.
                switch (SpectralAnalysisFidList[i])
                {
                    case 394:
                        {
                            string spectrum_source = PWR2App.Application.DataController.SpectralAnalysisConfigInterface.SpectralAnalysisSource;
                            p_arrayRGData[index, 0] = spectrum_source;
                            p_arrayRGData[index, 1] = "A";
                            // index is advanced only on the last column's write, so the three
                            // writes in each case land in the same row. The next matched id then
                            // moves to the following row.
                            p_arrayRGData[index++, 2] = SpectralAnalysisFidList[i].ToString();
                            break;
                        }

                    case 395:
                        {
                            double start_freq = PWR2App.Application.DataController.SpectralAnalysisConfigInterface.SpectralAnalysisStartFrequency;
                            // double.ToString() with no format uses the current culture, so the
                            // decimal separator follows the machine's settings; 1.5 becomes "1.5"
                            // or "1,5".
                            p_arrayRGData[index, 0] = start_freq.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = SpectralAnalysisFidList[i].ToString();
                            break;
                        }

                    case 396:
                        {
                            double stop_freq = PWR2App.Application.DataController.SpectralAnalysisConfigInterface.SpectralAnalysisStopFrequency;
                            p_arrayRGData[index, 0] = stop_freq.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = SpectralAnalysisFidList[i].ToString();
                            break;
                        }

                    case 397:
                        {
                            double rbw = PWR2App.Application.DataController.SpectralAnalysisConfigInterface.getSpectralAnalysisRBW();
                            p_arrayRGData[index, 0] = rbw.ToString();
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = SpectralAnalysisFidList[i].ToString();
                            break;
                        }
                    case 398:
                        {
                            bool spectrum_autoSetup = PWR2App.Application.DataController.SpectralAnalysisConfigInterface.SpectralAnalysisAutoSetupReq;
                            // The literals "true" and "false" are written because bool.ToString()
                            // would give "True" or "False".
                            if (spectrum_autoSetup)
                            {
                                p_arrayRGData[index, 0] = "true";
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = SpectralAnalysisFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "false";
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = SpectralAnalysisFidList[i].ToString();
                            }
                            break;
                        }
                    case 399:
                        {
                            bool autoRippleSetupEnabled = PWR2App.Application.DataController.SpectralAnalysisConfigInterface.SpectralAnalysisRippleAutoSetupReq;
                            // Same pattern as the auto setup row, using the ripple auto setup
                            // flag.
                            if (autoRippleSetupEnabled)
                            {
                                p_arrayRGData[index, 0] = "true";
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = SpectralAnalysisFidList[i].ToString();
                            }
                            else
                            {
                                p_arrayRGData[index, 0] = "false";
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = SpectralAnalysisFidList[i].ToString();
                            }
                            break;
                        }
                    case 400:
                        {
                            string window_type = PWR2App.Application.DataController.SpectralAnalysisConfigInterface.SpectralAnalysisWindowType;
                            p_arrayRGData[index, 0] = window_type;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = SpectralAnalysisFidList[i].ToString();
                            break;
                        }
                    case 566:
                        {
                            string spectrum_source = PWR2App.Application.DataController.SpectralAnalysisConfigInterface.SpectralAnalysisSource;
                            // Only a source whose name begins with "Math" has a definition to
                            // report; the match is case-sensitive, so "math1" would not match.
                            if (spectrum_source.StartsWith("Math"))
                            {
                                // The definition text comes from aVerticalProxy for that Math
                                // source name.
                                p_arrayRGData[index, 0] = aVerticalProxy.getDefinitionForMath(spectrum_source);
                                p_arrayRGData[index, 1] = "A";
                                p_arrayRGData[index++, 2] = SpectralAnalysisFidList[i].ToString();
                            }
                            else
                            {
                                // Non-Math sources still produce a row, so the id is always
                                // reported. The empty value is marked "N" instead of "A".
                                p_arrayRGData[index, 0] = "";
                                p_arrayRGData[index, 1] = "N";
                                p_arrayRGData[index++, 2] = SpectralAnalysisFidList[i].ToString();
                            }

                            break;
                        }
                    case 401:
                        {
                            // The same default image path is handed to bc and then reported as
                            // this row's value.
                            string p_aBaseFileName = PSPlotConstants_Fields.PS_DEFAULTIMAGE_PATH;
                            RGSaveImageEventArgs bcArgs = new RGSaveImageEventArgs(p_aBaseFileName);
                            // bc is invoked before the row is written, so the row is filled only
                            // after that call returns.
                            bc.Invoke(bcArgs);

                            p_arrayRGData[index, 0] = p_aBaseFileName;
                            p_arrayRGData[index, 1] = "A";
                            p_arrayRGData[index++, 2] = SpectralAnalysisFidList[i].ToString();
                            break;
                        }
                    default:
                        break;
                }
            }

            // The returned table has one row per listed id. Rows are filled in list order,
            // skipping any ids with no case.
            return p_arrayRGData;
        }
    }
}
