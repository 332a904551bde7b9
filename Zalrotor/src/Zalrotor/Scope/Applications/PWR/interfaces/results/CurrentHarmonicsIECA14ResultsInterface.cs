using System;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results

{
    /// <summary>
    /// Interface to provide the needed service for IEC A14
    /// </summary>
    public interface CurrentHarmonicsIECA14ResultsInterface : CurrentHarmonicsResultsInterface
    {

        /// <summary>
        /// Returns the Filtered Harmonic Limit Values as Double array 
        /// </summary>
        double[] CurrentHarmonicsA14FilLimitValuesAsArray { get;}

        /// <summary>
        /// Returns the Filtered Harmonic Margin Values as Double array 
        /// </summary>
        double[] CurrentHarmonicsA14FilMarginValuesAsArray { get;}

        /// <summary>
        /// Returns the Filtered Harmonic Measured Values as Double array 
        /// </summary>
        double[] CurrentHarmonicsA14FilValuesAsArray { get;}

        /// <summary>
        /// Returns the Filtered Partial Harmonic Current
        /// </summary>
        double CurrentHarmonicsA14PartialHarmonicCurrent { get;}
        /// <summary>
        /// Returns the Filtered Partial Harmonic Limit
        /// </summary>
        double CurrentHarmonicsA14PartialHarmonicLimit { get; }
        /// <summary>
        /// Returns the Filtered Partial Harmonic Margin
        /// </summary>
        double CurrentHarmonicsA14PartialHarmonicMargin { get;}
        /// <summary>
        /// Returns the Filtered Partial Harmonic Result
        /// </summary>
        String CurrentHarmonicsA14PartialHarmonicResult { get;}

        /// <summary>
        /// Returns the Filtered Test Result
        /// </summary>
        String CurrentHarmonicsA14TestResult { get; }

        /// <summary>
        /// Returns whether filter is enabled or not
        /// </summary>
        bool CurrentHarmonicsA14FilterEnabled { get; }

        /// <summary>
        /// Returns the Filtered Harmonic perc. of fundamental Values as Double array 
        /// </summary>
        double[] CurrentHarmonicsA14FilPercFundamentalArray { get;}
    }
}
