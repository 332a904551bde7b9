using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	/// <summary>
	/// Summary description for CommonInputsConfigInterface.
	/// </summary>
	public struct CommonInputsConfigInterface_Fields
	{	
		///<summary>
		///DEFAULT_CURRENT_SOURCE =CH1
		///</summary>
		public static readonly string DEFAULT_CURRENT_SOURCE = Constants_Fields.CH1;
		
		///<summary>
		///DEFAULT_VOLTAGE
		///</summary>
		public static readonly string DEFAULT_VOLTAGE_SOURCE = Constants_Fields.CH2;

		///<summary>
		///DEFAULT_PROBE_TYPE=TEKPROBE
		///</summary>
		public static readonly string DEFAULT_PROBE_TYPE = Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE;
		
		///<summary>
		///COMMON_CONFIG_SOURCE_TYPE = CommonConfigSourceType
		///</summary>
		public static readonly string COMMON_CONFIG_SOURCE_TYPE = "CommonConfigSourceType";
		
		///<summary>
		///COMMON_CONFIG_VOLTAGE_SOURCE = CommonConfigVoltageSource
		///</summary>
		public static readonly string COMMON_CONFIG_VOLTAGE_SOURCE = "CommonConfigVoltageSource";
		
		///<summary>
		///COMMON_CONFIG_CURRENT_SOURCE = CommonConfigCurrentSource
		///</summary>
		public static readonly string COMMON_CONFIG_CURRENT_SOURCE = "CommonConfigCurrentSource";
		
		///<summary>
		///GATE_SOURCE_PROP_CHANGE = GateSourcePropChange
		///</summary>
		public static readonly string GATE_SOURCE_PROP_CHANGE = "GateSourcePropChange";

		///<summary>
		///COMMON_CONFIG_IPROBE_TYPE = CommonConfigIProbeType
		///</summary>
		public static readonly string COMMON_CONFIG_IPROBE_TYPE = "CommonConfigIProbeType";
	
		///<summary>
		///AM503S_PROBE_TYPE = AM503SProbeType
		///</summary>
		public static readonly string AM503S_PROBE_TYPE = "AM503SProbeType";
		
		///<summary>
		///AM503S_PROBE_RANGE = AM503SProbeRange
		///</summary>
		public static readonly string AM503S_PROBE_RANGE = "AM503SProbeRange";
		
		///<summary>
		///CURRENT_SHUNT_TRANSFER_IMPEDANCE=CurrentShuntTransferImpedance
		///</summary>
		public static readonly string CURRENT_SHUNT_TRANSFER_IMPEDANCE = "CurrentShuntTransferImpedance";

		///<summary>
		///NON_BELTARA_CONNECT_MUX_FACTOR=NonBeltaraConnectMuxFactor
		///</summary>
		public static readonly string NON_BELTARA_CONNECT_MUX_FACTOR = "NonBeltaraConnectMuxFactor";

		///<summary>
		///NON_BELTARA_CONNECT_DELAY=NonBeltaraConnectDelay
		///</summary>
		public static readonly string NON_BELTARA_CONNECT_DELAY = "NonBeltaraConnectDelay";

		///<summary>
		///IPROBE_OK_CANCEL=IprobeOkCancel
		///</summary>
		public static readonly string IPROBE_OK_CANCEL = "IprobeOkCancel";
	}

}
