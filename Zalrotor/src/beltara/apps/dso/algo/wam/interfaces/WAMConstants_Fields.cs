using System;
using System.Runtime.CompilerServices;

namespace beltara.apps.dso.algo.wam.interfaces {
    /// <summary>	
    /// This structure contains constants that are common throughout the WAM
    /// implementation. 
    /// </summary>
    public struct WAMConstants_Fields {
        #region Fields
        /// <summary>
        /// Constant IDs share one sbyte number space so that the ranges do not collide. Edge IDs
        /// are 11 to 13, channels 15 to 18, refs 22 to 25 and math 26 to 29.
        /// </summary>
        public const string WAM_ID = "WAM";
        // Levels
        public const sbyte MAX_EDGE_TYPES = 3;
        /// <summary>
        /// Indexes 0 to 2 fit within MAX_EDGE_TYPES, which is 3.
        /// </summary>
        public const sbyte HIGH_INDEX = 0;
        public const sbyte MID_INDEX = 1;
        public const sbyte LOW_INDEX = 2;

        // Slope - Don't change idetifiers, they are used elsewhere as-is
        public const sbyte RISE_SLOPE = 1;
        /// <summary>
        /// BOTH_SLOPE is 3, the sum of rise 1 and fall 2.
        /// </summary>
        public const sbyte FALL_SLOPE = 2;
        public const sbyte BOTH_SLOPE = 3;
        public const sbyte HIGH_EDGE = 6;
        public const sbyte MID_EDGE = 7;
        public const sbyte LOW_EDGE = 8;
        // Direction
        public const sbyte LOW_TO_HIGH = -1;
        /// <summary>
        /// A crossing direction sign, where 0 means the level is between high and low.
        /// </summary>
        public const sbyte MID_REF_LIMBO = 0;
        public const sbyte HIGH_TO_LOW = 1;

        // Edge Type ID
        public const sbyte SEFA = 9;
        /// <summary>
        /// Edge type IDs 9, 10 and 14 lie outside the edge ID range of 11 to 13.
        /// </summary>
        public const sbyte TEFA = 10;
        public const sbyte NEFA = 14;

        // Edge ID - Zero is invalid, 9 and 10 are edge types.
        public const sbyte ZERO = 0;
        public const sbyte EDGE_ONE = 11;
        public const sbyte EDGE_TWO = 12;
        public const sbyte EDGE_THREE = 13;
        /// <summary>
        /// Error lies outside every ID range, so it cannot be confused with an edge ID.
        /// </summary>
        public const sbyte Error = sbyte.MinValue;
        // The carryover must be no less than hysteresis in sample points/2.
        // The value 5 is the theoretical min, but experiments show  
        // that numbers of 3 or less produce artifacts in some cases.
        public const sbyte MAX_CARRYOVER = 5;
        /// <summary>
        /// Carryover sizes for sine and linear interpolation.
        /// </summary>
        public const sbyte MAX_SINE_CARRYOVER = 5;
        public const sbyte MAX_LIN_CARRYOVER = 2;

        // Reference - Match Channel IDs
        public const sbyte CH1 = 15;
        public const sbyte CH2 = 16;
        public const sbyte CH3 = 17;
        public const sbyte CH4 = 18;
        public const sbyte REF1 = 22;
        public const sbyte REF2 = 23;
        public const sbyte REF3 = 24;
        public const sbyte REF4 = 25;
        public const sbyte MATH1 = 26;
        public const sbyte MATH2 = 27;
        public const sbyte MATH3 = 28;
        public const sbyte MATH4 = 29;
        /// <summary>
        /// The values 19 to 21 lie between the channel and reference IDs.
        /// </summary>
        public const sbyte NOT_WANT = 19; // Reserved values cannot be used
        public const sbyte POLYN = 20;
        public const sbyte SINEX = 21;

        // Other
        public const sbyte PK_PK_FRACTION = 40;
        #endregion
    }
}
