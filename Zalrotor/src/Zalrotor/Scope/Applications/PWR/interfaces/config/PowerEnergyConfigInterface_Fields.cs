/*
 * Holds the string values that name power-energy modes, level kinds, edge and power-factor types,
 * RDS(on) sources and device kinds for switching loss. Callers compare against them by text, so
 * two constants with equal text cannot be told apart.
 */
using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	/// <summary>
	/// used by autodiag, resultprovider,AutoDiagnosisApp,AutoModel
	/// </summary>

    public struct PowerEnergyConfigInterface_Fields
    {
        /// <summary>
        /// Holds the same text as POWER_ENERGY_SWITCHING_LOSS, so a text comparison matches both.
        /// </summary>
        public static readonly System.String POWER_ENERGY_POWER_LOSS = "PowerEnergySwitchingLoss";

        public static readonly System.String POWER_ENERGY_POWER_FINDER = "PowerEnergyHiPowerFinder";

        public static readonly System.String POWER_ENERGY_SWITCHING_LOSS = "PowerEnergySwitchingLoss";

        /// <summary>
        /// "Percentage" and "Absolute" are shared by three level groups, so a stored value alone
        /// does not show which group it came from.
        /// </summary>
        public static readonly System.String POWER_ENERGY_POWER_LOSS_LEVEL_PERCENTAGE = "Percentage";

        public static readonly System.String POWER_ENERGY_POWER_LOSS_LEVEL_ABSOLUTE = "Absolute";

        public static readonly System.String SWITCHING_LOSS_EDGE_LEVEL_PERCENTAGE = "Percentage";

        public static readonly System.String SWITCHING_LOSS_EDGE_LEVEL_ABSOLUTE = "Absolute";

        public static readonly System.String SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE = "Percentage";

        public static readonly System.String SWITCHING_LOSS_VNI_LEVEL_ABSOLUTE = "Absolute";

        public static readonly System.String SWITCHING_LOSS_POWER_FACTOR_TYPE_GATING = "SwitchingLossPowerFactorTypeGating";

        public static readonly System.String SWITCHING_LOSS_POWER_FACTOR_TYPE_AUTOMATIC = "SwitchingLossPowerFactorTypeAutomatic";

        public static readonly System.String SWITCHING_LOSS_EDGE_TYPE_SWITCHING = "SwitchingLossEdgeTypeSwitching";

        public static readonly System.String SWITCHING_LOSS_EDGE_TYPE_GATING = "SwitchingLossEdgeTypeGating";

        public static readonly System.String SWITCHING_LOSS_RDSON_USER_TYPE = "SwitchingLossRDSOnUserType";

        public static readonly System.String SWITCHING_LOSS_RDSON_MEAS_TYPE = "SwitchingLossRDSOnMeasType";

        public static readonly System.String SWITCHING_LOSS_PCHANNEL = "P-Channel";

        public static readonly System.String SWITCHING_LOSS_NCHANNEL = "N-Channel";

        public static readonly System.String SWITCHING_LOSS_MOSFET = "MOSFET";

        /// <summary>
        /// One value stands for both BJT and IGBT devices.
        /// </summary>
        public static readonly System.String SWITCHING_LOSS_BJT = "BJT / IGBT";
    }
}
