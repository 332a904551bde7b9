/*
 * Defines the total power quality measurement algorithm on top of PWRQualityAlgo. It takes its
 * name from a constants field, registers with the remote variable dispatcher when the
 * beltaraProgrammable property is set, and turns automatic frequency off when it is constructed.
 */
using System.Collections;
using beltara.dso.meas;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.meas
{
    public class TotalPowerQualityPowerQualityAlgorithm : PWRQualityAlgo, beltara.util.Programmable
    {
        public override string Name
        {
            get
            {
                return Constants_Fields.MEAS_TOTAL_POWER_QUALITY_POWER_QUALITY;
            }
        }

        public TotalPowerQualityPowerQualityAlgorithm(AbstractMeasurement aParent) : base(aParent)
        {
            // The algorithm registers for remote variables only when the beltaraProgrammable property
            // exists.
            if (SupportClass.GetProperties().Get("beltaraProgrammable") != null)
            {
                beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
            }

            isAutoFreq = false;
        }

        /// <summary>
        /// Returns a new, empty synchronized list, so this algorithm exposes no property names.
        /// </summary>
        public override ArrayList submitPropertyNames()
        {
            ArrayList sysVariables = ArrayList.Synchronized(new ArrayList(10));

            return sysVariables;
        }
    }
}
