using System;
using Zalrotor.Scope.Applications.PWR.meas;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results

{
    /// <summary>
    /// Interface to provide the results for current harmonics
    /// </summary>
    public interface CurrentHarmonicsResultsInterface
    {


        /// <summary>
        /// Returns the EquipClassType
        /// </summary>
        string CurrentHarmonicsEquipClassType { get; }
        
        /// <summary>
        /// Returns the Exported CSV file name
        /// </summary>
        string CurrentHarmonicsExportCSVFileName { get; set; }

        /// <summary>
        /// Returns the Filtered Harmonic Limit Values as Double array 
        /// </summary>
        double[] CurrentHarmonicsLimitValuesAsArray { get; }


        /// <summary>
        /// Returns the LineFrequency
        /// </summary>
        string CurrentHarmonicsLineFrequency { get; }


        /// <summary>
        /// Returns the Filtered Harmonic Margin Values as Double array 
        /// </summary>
        double[] CurrentHarmonicsMarginValuesAsArray { get; }


        /// <summary>
        /// Returns the Filtered Harmonic Measured Values as Double array 
        /// </summary>
        double[] CurrentHarmonicsMeasuredValuesAsArray { get; }

        /// <summary>
        /// Returns the Filtered Harmonic perc. of fundamental Values as Double array 
        /// </summary>
        double[] CurrentHarmonicsPercFundamentalArray { get;}

        /// <summary>
        /// Returns the mARGIN type
        /// </summary>
        string CurrentHarmonicsMarginType { get; set; }

        /// <summary>
        /// Returns the Filtered Harmonic PASSFAILStatus Values  as string array 
        /// </summary>
        string[]CurrentHarmonicsPASSFAILStatusArray { get; }


        /// <summary>
        /// Returns the TestType
        /// </summary>
        string CurrentHarmonicsTestType { get; }


        /// <summary>
        /// Returns the THD
        /// </summary>
        double CurrentHarmonicsTotalHarmonicDistortion { get; }


        /// <summary>
        /// Returns the Harmonic Units
        /// </summary>
        string CurrentHarmonicsUnits { get; set; }


        /// <summary>
        /// Returns the ViewType
        /// </summary>
        string CurrentHarmonicsViewType { get; set; }

        /// <summary>
        /// Returns the Standard Type
        /// </summary>
        string CurrentHarmonicsStandardType { get; }

        /// <summary>
        /// Returns the set CSV path
        /// </summary>
        string CurrentHarmonicsCSVFilePath { get; }

        /// <summary>
        /// Returns whether csvfile is valid or not
        /// </summary>
        bool CurrentHarmonicsCSVFileValidFlag { get; }

        /// <summary>
        /// Returns the Current
        /// </summary>
        double CurrentHarmonicsCurrent { get; }


        /// <summary>
        /// Returns the selected HarmonicAlgo type
        /// </summary>
        PWRAlgorithm CurrentHarmonicsSelectedAlgo { get; }


        /// <summary>
        /// Returns the Voltage
        /// </summary>
        double CurrentHarmonicsVoltage { get; }


        /// <summary>
        /// Returns whether A14 filter is enabled or not
        /// </summary>
        bool CurrentHarmonicsAmendment14FilterEnabled { get; }

        /// <summary>
        /// Returns the TruePower
        /// </summary>
        double CurrentHarmonicsTruePower { get; }

        /// <summary>
        /// Returns the THD perc. of fundamental
        /// </summary>
        double CurrentHarmonicsVTotalHarmonicDistortion { get; }



    }
}
