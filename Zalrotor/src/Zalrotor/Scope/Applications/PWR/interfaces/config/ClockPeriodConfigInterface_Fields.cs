/*
 * Defines static readonly strings naming the two clock-period reference-level forms, absolute and
 * percentage, and the two edge directions.
 */
using System;

namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
    public struct ClockPeriodConfigInterface_Fields
    {

        public static readonly String CLOCK_PERIOD_REF_LEVEL_VOLTAGE = "Absolute";

        public static readonly String CLOCK_PERIOD_REF_LEVEL_PERCENTAGE = "Percentage";

        public static readonly String CLOCK_PERIOD_EDGE_RISING = "Rise";

        public static readonly String CLOCK_PERIOD_EDGE_FALLING = "Fall";
    }
}
