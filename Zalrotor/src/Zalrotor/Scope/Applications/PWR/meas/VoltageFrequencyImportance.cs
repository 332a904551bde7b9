namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// The line frequency choices of the power quality measurement: 50 Hz, 60 Hz or a custom
	/// frequency (the MIL and AM14 choices are in CurrentHarmonicsConfigInterface_Fields).
	/// </summary>
	public enum VoltageFrequencyImportance
	{
		FREQ50HZ = 0,
		FREQ60HZ = 1,
		CUSTOMFREQ = 2
	}
}
