using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
	/// <summary>
	/// The Voltage Transient Response Measurement Refinement contains fields
	/// that describe the available choices.
	/// typedef opt<VTRResultsInterface> VTRResultsInterfaceMeasRefinement ;
	/// </summary>
	public struct VTRResultsInterface_Fields
	{
		/// <summary>
		/// These strings are the refinement choices; callers compare against them by value, so
		/// changing the text changes which choice matches.
		/// </summary>
		public static readonly System.String VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_VOLTAGE = "Absolute";
		public static readonly System.String VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE = "Percentage";
	}
}
