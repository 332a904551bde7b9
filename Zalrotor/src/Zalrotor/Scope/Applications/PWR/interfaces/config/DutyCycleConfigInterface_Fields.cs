/*
 * String option values for duty-cycle setup: whether the reference level is absolute or a
 * percentage, which edge is used, and which polarity. They are static readonly fields rather than
 * constants.
 */
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	
	public struct DutyCycleConfigInterface_Fields
	{
		/// <summary>
		/// The voltage reference level is stored as "Absolute", the same text that
		/// CTRConfigInterface_Fields uses for LEVEL_ABSOLUTE.
		/// </summary>
		public static readonly System.String DUTY_CYCLE_REF_LEVEL_VOLTAGE = "Absolute";
		public static readonly System.String DUTY_CYCLE_REF_LEVEL_PERCENTAGE = "Percentage";
		public static readonly System.String DUTY_CYCLE_EDGE_RISING = "Rise";
		public static readonly System.String DUTY_CYCLE_EDGE_FALLING = "Fall";
		public static readonly System.String DUTY_CYCLE_POLARITY_POSITIVE = "Positive";
		public static readonly System.String DUTY_CYCLE_POLARITY_NEGATIVE = "Negative";
	}
}
