namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	/// <summary>This interface Varifies the Attributes of Scope
	/// 
	/// </summary>
	public interface ApplicationInputsInterface
	{
		/// <summary> To get the NOOFmathChannel </summary>
		int NOOFmathChannel
		{
			get;
			
		}
		/// <summary> To get the Scope type Is 7000B or not </summary>
		bool SCOPE7000BSeries
		{
			get;
			
		}
		/// <summary> To get the Scope type Is Grizzly or not </summary>
		bool Grizzly
		{
			get;
			
		}
		/// <summary> To get the Scope type Is Python
		/// 
		/// </summary>
		bool Python
		{
			get;
			
		}
		/// <summary> To get the Scope type Is QuickSilver
		/// 
		/// </summary>
		bool QuickSilver
		{
			get;
			
		}
		/// <summary> To get the Scope type Is TwoChannel
		/// 
		/// </summary>
		bool TwoChannel
		{
			get;
			
		}
		/// <summary> To get the Scope type Is IsDPOTigerShark
		/// 
		/// </summary>
		bool IsDPOTigerShark
		{
			get;
			
		}
		
		/// <returns> MaximumRecordlength
		/// 
		/// </returns>
		/// <summary> To get the Maximum Recordlength </summary>
		int getMaxRecordlength();
		/// <returns> NOOFChannel
		/// 
		/// </returns>
		/// <summary> To get the No.Of.Channel </summary>
		int getNOOFChannel();
		/// <returns> SCOPEModel
		/// 
		/// </returns>
		/// <summary> To get the SCOPEModel </summary>
		string getSCOPEModel();
		/// <returns> ScopeCorrectModel
		/// 
		/// </returns>
		/// <summary> To get the ScopeCorrectModel </summary>
		string getScopeCorrectModel();
		/// <returns> FirmwareVersion
		/// 
		/// </returns>
		/// <summary> To get the FirmwareVersion </summary>
		string getFirmwareVersion();
	}
}
