namespace Zalrotor.Scope.Applications.PWR.meas
{
	using System.Windows.Forms;
	using Zalrotor.Scope.Applications.PWR.meas.device;
	using Zalrotor.Scope.Applications.PWR.util;

	using LoggerImports = Zalrotor.Scope.Applications.PWR.util.Logger;
	using PERSONALITY_STRINGS = Zalrotor.Scope.Applications.PWR.PersonalityStrings;
	using TDS = Zalrotor.Scope.Applications.PWR.meas.device.ZalrotorDeviceServer;
	using SunLogger = global::Utilities.Logger;
	using frontetcSafeArea = Zalrotor.Scope.Applications.PWR.util.FrontEndConfigUtil.SafeArea;
	using BHELPER_CONSTANTS = Zalrotor.Scope.Applications.PWR.interfaces.constants.BHelperConstants;
	using SWLO_CONSTANTS = Zalrotor.Scope.Applications.PWR.interfaces.constants.SwitchingLossesConstants;
	using HPF_CONSTANTS = Zalrotor.Scope.Applications.PWR.interfaces.constants.HiPowerFinderConstants;
	using SOA_CONSTANTS = Zalrotor.Scope.Applications.PWR.interfaces.constants.SafeOperatingAreaConstants;
	using SF_CONSTANTS = Zalrotor.Scope.Applications.PWR.interfaces.constants.SafeOperatingAreaConstants.SelectFrame;
	using CONSTANTS = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants;

	/// <summary>
	/// Holds no state and does nothing yet; the using aliases above are not referenced by anything
	/// in this class.
	/// </summary>
	public class SOAMeasurement
	{
		/// <summary>
		/// Creates a new SOAMeasurement object
		/// </summary>
		public SOAMeasurement()
		{
		}
	}
}
