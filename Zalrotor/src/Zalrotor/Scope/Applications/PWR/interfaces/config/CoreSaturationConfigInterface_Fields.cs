/*
 * Defines the string labels for core-saturation plots, level modes and unit systems as static
 * readonly fields on an empty struct, so callers compare against them by value.
 */
using System;
using Zalrotor.Scope.Applications.PWR.meas;
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	/// <summary>
	/// Summary description for CoreSaturationConfigInterface.
	/// typedef list<opt<OUT_CoreSaturation>> CoreSaturationConfigInterfaceMeasRefinement ;
	/// </summary>
	public struct CoreSaturationConfigInterface_Fields
	{
		public static readonly System.String CORE_SATURATION_CORE_PLOT = "I Vs Integral V Plot";
		public static readonly System.String CORE_SATURATION_AVERAGE_PLOT = "Inductance";
		public static readonly System.String MAGNETIC_PROPERTY_PLOT = "Magnetic Property";
		public static readonly System.String CORE_SATURATION_MAGNETIC_LOSS = "Magnetic Loss";
		/// <summary>
		/// The Percentage and Absolute labels repeat for the inductance level and the
		/// magnetic-property level, so a string comparison alone cannot tell which setting a value
		/// came from.
		/// </summary>
		public static readonly System.String CORE_SATURATION_INDUCTANCE_LEVEL_PERCENTAGE = "Percentage";
		public static readonly System.String CORE_SATURATION_INDUCTANCE_LEVEL_ABSOLUTE = "Absolute";
		public static readonly System.String CORE_SATURATION_MAGNETIC_PROPERTY_LEVEL_PERCENTAGE = "Percentage";
		public static readonly System.String CORE_SATURATION_MAGNETIC_PROPERTY_ABSOLUTE = "Absolute";
		public static readonly System.String CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_SI_UNITS = "SI";
		public static readonly System.String CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_CGS_UNITS = "CGS";
		
	}
}
