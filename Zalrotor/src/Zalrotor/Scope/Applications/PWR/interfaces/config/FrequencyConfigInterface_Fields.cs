/*
 * Names the frequency reference-level modes (absolute voltage or percentage) and edge choices
 * (rising or falling) as fixed strings, assigned once in the static constructor.
 */
namespace Zalrotor.Scope.Applications.PWR.interfaces.config {
    public struct FrequencyConfigInterface_Fields {
        public static readonly string FREQUENCY_REF_LEVEL_VOLTAGE;

        public static readonly string FREQUENCY_REF_LEVEL_PERCENTAGE;

        public static readonly string FREQUENCY_EDGE_RISING;

        public static readonly string FREQUENCY_EDGE_FALLING;

        static FrequencyConfigInterface_Fields() {
            FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_VOLTAGE = "Absolute";
            FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_PERCENTAGE = "Percentage";
            FrequencyConfigInterface_Fields.FREQUENCY_EDGE_RISING = "Rise";
            FrequencyConfigInterface_Fields.FREQUENCY_EDGE_FALLING = "Fall";
        }
    }
}
