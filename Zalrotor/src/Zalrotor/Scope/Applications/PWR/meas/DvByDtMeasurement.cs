namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// DvByDt measurement class
	/// 
	/// </summary>
	public class DvByDtMeasurement
	{
	} // end class DvByDtMeasurement
}
