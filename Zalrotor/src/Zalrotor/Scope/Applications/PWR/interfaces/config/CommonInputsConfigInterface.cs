namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	/// <summary>
	/// Common voltage and current source setup shared by the applications, including probe range
	/// and shunt or non-Beltara connection parameters.
	/// </summary>
	public interface CommonInputsConfigInterface:CommonInputsConfigValidationInterface, PropertySupport
	{
		/// <returns> the commonConfigIProbeType
		/// </returns>
		/// <summary> set the AM503S probe type
		/// 
		/// </summary>
		string CommonConfigIProbeType
		{
			set;
			get;
		}
		/// <returns> the commonConfigCurrentSource
		/// </returns>
		/// <summary> set the common configuration current source
		/// 
		/// </summary>
		string CommonConfigCurrentSource
		{
			set;
			get;
		}
		/// <returns> the commonConfigSourceType
		/// </returns>
		/// <summary> set the common configuration source type
		/// 
		/// </summary>
		string CommonConfigSourceType
		{
			set;
			get;
		}
		/// <returns> the commonConfigVoltageSource
		/// </returns>
		/// <summary> set the common configuration voltage source
		/// 
		/// </summary>
		string CommonConfigVoltageSource
		{
			set;
			get;
		}
		
		/// <returns> the aM503SProbeRange
		/// </returns>
		string AM503SProbeRangeAsString
		{
			// The same probe range, once as display text and once as a number.
			get;
			
		}
		
		/// <returns> the aM503SProbeRange
		/// </returns>
		double AM503SProbeRangeAsDouble
		{
			get;
			
		}
		/// <returns> the CurrentShuntTransferImpedance
		/// </returns>
		/// <summary> set the CurrentShuntTransferImpedance
		/// 
		/// </summary>
		double CurrentShuntTransferImpedance
		{
			get;
			set;
		}
		/// <returns> the nonBeltaraConnectMuxFactor
		/// </returns>
		/// <summary> set the nonBeltaraConnectMuxFactor
		/// 
		/// </summary>
		double NonBeltaraConnectMuxFactor
		{
			get;
			set;
		}
		/// <returns> the nonBeltaraConnectPropagationDelay
		/// </returns>
		/// <summary> set the NonBeltaraConnectPropagationDelay
		/// 
		/// </summary>
		double NonBeltaraConnectPropagationDelay
		{
			get;
			set;
		}
		
		
		/// <param name="str">
		/// </param>
		/// <summary> sets the probe type.</summary>
		void  setAM503SProbeType(string str);
		
		/// <summary> Gets the probe type.</summary>
		string getAM503SProbeType();
		
		/// <param name="str">
		/// </param>
		/// <summary> sets the probe range.</summary>
		void  setAM503SProbeRange(string str);
		
		/// <summary> To set the default setup.</summary>
		void  defaultSetup();
		
		/// <summary> To set the OKCancel Values</summary>
		int IProbeOKCancel
		{
			// Write-only. Passes back the OK or Cancel choice from the current probe dialog.
			set;
			
		}
	}
}
