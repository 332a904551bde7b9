namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	/// <summary>
	/// Read-only checks of which sources the current setup requires, and whether the choices
	/// conflict.
	/// </summary>
	public interface CommonInputsConfigValidationInterface:PropertySupport
	{
		/// <returns> the commonConfigCurrentSourceReq
		/// </returns>
		bool CommonConfigCurrentSourceReq
		{
			get;
			
		}
		/// <returns> the commonConfigLiveApplicable
		/// </returns>
		bool CommonConfigLiveApplicable
		{
			get;
			
		}
		/// <returns> the commonConfigMathSourceReqForVoltage
		/// </returns>
		bool CommonConfigMathSourceReqForVoltage
		{
			get;
			
		}
		/// <returns> the commonConfigRefApplicable
		/// </returns>
		bool CommonConfigRefApplicable
		{
			get;
			
		}
		/// <returns> the commonConfigVoltageSourceReq
		/// </returns>
		bool CommonConfigVoltageSourceReq
		{
			get;
			
		}
		/// <returns> the conflictDetected
		/// </returns>
		bool ConflictDetected
		{
			get;
			
		}
	}
}
