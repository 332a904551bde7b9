/*
 * Holds one shared read-only string, MEAS_CHANGED, for code that needs this key.
 */
using System.Reflection.Emit;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
    public struct MeasurementConfigInterface_Fields
    {
        public static readonly string MEAS_CHANGED = "measurementChanged";
    }
}
