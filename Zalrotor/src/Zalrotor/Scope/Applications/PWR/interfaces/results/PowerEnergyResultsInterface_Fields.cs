/*
 * Gives the display label text for switching energy and loss results as static fields of a struct
 * that has no instance state.
 */
using System.Reflection.Emit;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
    /// <summary>
    /// Display labels for switching energy and loss results, held as static readonly strings rather
    /// than constants.
    /// </summary>
    public struct PowerEnergyResultsInterface_Fields
    {
        /// <summary>
        /// These are readonly fields, so the text is read at run time; unlike a const, a changed
        /// label reaches callers without recompiling them.
        /// </summary>
        public static readonly string TOTAL_ENERGY = "Total Energy";
        public static readonly string TOTAL_LOSS = "Total Loss";
        public static readonly string TON_ENERGY = "TON Energy";
        public static readonly string TOFF_ENERGY = "TOFF Energy";
        public static readonly string MAX_TON_ENERGY = "Max TON Energy";
        public static readonly string MIN_TON_ENERGY = "Min TON Energy";
        public static readonly string MAX_TOFF_ENERGY = "Max TOFF Energy";
        public static readonly string MIN_TOFF_ENERGY = "Min TOFF Energy";
        public static readonly string TON_LOSS = "TON Loss";
        public static readonly string TOFF_LOSS = "TOFF Loss";
    }

}
