/*
 * Declares the peak-finder contract over a power/energy waveform: power range values, peak count
 * and index, cursor placement across peaks, switching energy and on-time, and sorting of power
 * values into lists for display.
 */
using System;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
    /// <summary>
    /// Interface to provide the results for Power Energy peak finder
    /// </summary>
    public interface PowerEnergyPeakFinderResultsInterface
    {
        double MaxPowerValue { get; }
        double MinPowerValue { get; }
        int Numberofpeaks { get;}

        bool ZoomEnabled { get;set;}
        String PeakType { get; }
        int PeakIndex { get; }
        int LastPeak { get; }


        /// <summary>
        /// Returns nothing, so any result must come back through the caller's peak array or through
        /// the properties.
        /// </summary>
        void findPeakBetweenRanges(double range1, double range2,double[] peak);

        int CursorForPowerValue { set; }
        double[] getPowerValues();

        /// <summary>
        /// Maps an index to a time value returned as an int, not a double.
        /// </summary>
        int getTimeValue(int index);
        double SwitchingEnergy { get;}
        double SwitchingOntime { get; }
        void switchingController();

        void switchingNextCursorPlacer();
        void switchingPreviousCursorPlacer();
        void switchingCursorPlacer();
        /// <summary>
        /// Overload that takes two explicit cursor positions instead of the current peak.
        /// </summary>
        void switchingCursorPlacer(int cursorValue1, int cursorValue2);
        void switchingFinderUpdate(int value);
        bool FirstEnabled { get; }
        bool LastEnabled { get; }
        /// <summary>
        /// Sorts a power array together with a parallel index array, with recordLength giving the
        /// count.
        /// </summary>
        void sort(double[] powerArray, int[] arrayIndex, int recordLength);
        void sortPowerStringValues();
        String[] SortedPowerValuesList { get; }

        double[] SortedPowerValuesListAsObjArray { get; }

        bool IsDisableBoth { get; set; }
        int NumberOfCycles { get; }
    }
}
