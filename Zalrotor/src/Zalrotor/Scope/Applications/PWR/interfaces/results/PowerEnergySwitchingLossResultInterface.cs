/*
 * Exposes switching-loss results only as a read-only string array.
 */
using System;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
    public interface PowerEnergySwitchingLossResultInterface
    {

        String[] Results
        {
            get;
        }
    }
}
