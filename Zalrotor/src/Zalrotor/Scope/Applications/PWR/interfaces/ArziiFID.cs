/*
 * Holds the numeric field ids, as short constants, for each setting and result value of the total
 * power quality and voltage transient response rows, plus the common configuration fields they
 * share. Because they are const, each id is copied into the code that uses it at compile time, so
 * a changed number reaches a caller only after that caller is rebuilt.
 */
namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	/// <summary>
	/// Report-generator field ids of the total power quality and voltage transient response rows (the numbers of TPQFidList and VTRFidList in ArziiDataProvider).
	/// </summary>
	public sealed class ArziiFID
	{
		/// <summary>
		/// The ids are grouped by the row they belong to, not sorted: values run out of order
		/// between 42 and 570. No two names share a value, so a lookup by id finds exactly one
		/// field.
		/// </summary>
		public const short PWRResult_CommonConfig_VoltageProbeType = 42;
		public const short PWRResult_CommonConfig_CurrentProbeType = 43;
		public const short PWRResult_CommonConfig_CurrentProbeRange = 44;
		public const short PWRResult_CommonConfig_CurrentProbeImpedance = 45;
		public const short PWRResult_CommonConfig_NTConnectDelay = 338;
		public const short PWRResult_CommonConfig_NTConnectVoltageDivFactor = 356;
		/// <summary>
		/// The CurrentHarmonics ids are spread apart in value; for example, the IEC group uses 549
		/// to 551 while the AMD14 filter and power fields use 390 to 392. Find them by name, not by
		/// number range.
		/// </summary>
		public const short PWRResult_TotalPowerQuality_CurrentHarmonicsIProbeTable = 127;
		public const short PWRResult_TotalPowerQuality_PowerMathDestination = 326;
		public const short PWRResult_TotalPowerQuality_EnergyMathDestination = 327;
		public const short PWRResult_TotalPowerQuality_CurrentHarmonicsStandardStandard = 361;
		public const short PWRResult_TotalPowerQuality_PowerQualityVRms = 183;
		public const short PWRResult_TotalPowerQuality_PowerQualityIRms = 184;
		public const short PWRResult_TotalPowerQuality_PowerQualityPowerFactor = 185;
		public const short PWRResult_TotalPowerQuality_PowerQualityCycleFrequency = 186;
		public const short PWRResult_TotalPowerQuality_PowerQualityApparentPower = 187;
		public const short PWRResult_TotalPowerQuality_PowerQualityTruePower = 188;
		public const short PWRResult_TotalPowerQuality_PowerQualityVoltageCrestFactor = 189;
		public const short PWRResult_TotalPowerQuality_PowerQualityCurrentCrestFactor = 190;
		public const short PWRResult_TotalPowerQuality_CurrentHarmonicsTotalHarmonicDistortion = 191;
		public const short PWRResult_TotalPowerQuality_CurrentHarmonicsStandardType = 329;
		public const short PWRResult_TotalPowerQuality_CurrentHarmonicsIECOrigSignalType = 549;
		public const short PWRResult_TotalPowerQuality_CurrentHarmonicsIECFreqTable = 550;
		public const short PWRResult_TotalPowerQuality_CurrentHarmonicsIECClassType = 551;
		public const short PWRResult_TotalPowerQuality_CurrentHarmonicsAMD14FilterEnabled = 392;
		public const short PWRResult_TotalPowerQuality_CurrentHarmonicsAMD14SignalType = 552;
		public const short PWRResult_TotalPowerQuality_CurrentHarmonicsAMD14FreqTable = 553;
		public const short PWRResult_TotalPowerQuality_CurrentHarmonicsAMD14ClassType = 554;
		public const short PWRResult_TotalPowerQuality_CurrentHarmonicsMILOrigSignalType = 555;
		public const short PWRResult_TotalPowerQuality_CurrentHarmonicsAMD14MinPowerFactor = 391;
		public const short PWRResult_TotalPowerQuality_CurrentHarmonicsAMD14InputPower = 390;
		public const short PWRResult_TotalPowerQuality_VoltageSource = 569;
		public const short PWRResult_TotalPowerQuality_VoltageSourceMathDefinition = 570;
		public const short PWRResult_VTR_RefLevelHighString = 344;
		public const short PWRResult_VTR_RefLevelLowString = 345;
		public const short PWRResult_VTR_EdgeNumber = 346;
		public const short PWRResult_VTR_Slope = 347;
		public const short PWRResult_Config_VTRLevelType = 440;
		public const short PWRResult_Config_VTRRefLevel = 441;
		public const short PWRResult_Config_VTRHysterisis = 442;
		public const short PWRResult_Config_VTRRefLevelAbsolute = 443;
		public const short PWRResult_Config_VTRHysterisisAbsolute = 444;
		/// <summary>
		/// VTRMathDestination is 59, far below the other VTR config ids (440 to 444), even though
		/// it is declared in the same group.
		/// </summary>
		public const short PWRResult_Config_VTRMathDestination = 59;
		public const short PWRResult_CommonConfig_VoltageSource = 560;
	}
}
