/*
 * String values for the two ways a CTR level can be given, as a percentage or as an absolute
 * value.
 */
#region Using directives


#endregion

namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
    public struct CTRConfigInterface_Fields
    {
        public static readonly string LEVEL_PERCENTAGE = "Percentage";
        public static readonly string LEVEL_ABSOLUTE = "Absolute";
    }
}
