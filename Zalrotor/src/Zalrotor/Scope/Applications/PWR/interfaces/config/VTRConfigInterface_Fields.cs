/*
 * Holds two shared read-only strings, "Percentage" and "Absolute", naming the two level settings
 * other code can compare against.
 */
using System.Reflection.Emit;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
    public struct VTRConfigInterface_Fields
    {
        public static readonly string LEVEL_PERCENTAGE = "Percentage";
        public static readonly string LEVEL_ABSOLUTE = "Absolute";
    }
}
