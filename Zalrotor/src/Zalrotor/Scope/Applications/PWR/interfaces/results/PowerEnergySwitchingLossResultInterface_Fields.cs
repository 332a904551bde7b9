/*
 * Holds fixed text labels for energy and loss result fields; the struct has no instance state, so
 * callers read its static members directly by type name.
 */
namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
	public struct PowerEnergySwitchingLossResultInterface_Fields
	{
		public static readonly string TOTAL_ENERGY = "Total Energy";
		public static readonly string TOTAL_LOSS = "Total Loss";
		/// <summary>
		/// TON and TOFF energy each come with max and min variants, while the TON and TOFF losses
		/// have only a single value.
		/// </summary>
		public static readonly string TON_ENERGY = "TON Energy";
		public static readonly string TOFF_ENERGY = "TOFF Energy";
		public static readonly string MAX_TON_ENERGY = "Max TON Energy";
		public static readonly string MIN_TON_ENERGY = "Min TON Energy";
		public static readonly string MAX_TOFF_ENERGY = "Max TOFF Energy";
		public static readonly string MIN_TOFF_ENERGY = "Min TOFF Energy";
		public static readonly string TON_LOSS = "TON Loss";
		public static readonly string TOFF_LOSS = "TOFF Loss";

	}
}
