/*
 * Holds the fixed text and integer settings for AC turn-on time: converter-type labels, one
 * settings key name, AC and DC converter labels, and an edge buffer size of two.
 */
using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	
	public struct ACturnOnConfigInterface_Fields
	{
		public static readonly String AC_TURN_ON_TIME_CONVERTER_TYPE_AC_DC = "AC-DC";
		public static readonly String AC_TURN_ON_TIME_CONVERTER_TYPE_DC_DC = "DC-DC";
		public static readonly System.String AC_TURN_ON_TIME_AC_DC_CUSTOM_FREQUENCY_VALUE = "ACTurnOnTimeACDCCustomFrequencyValue";
		public static readonly System.String AC_ON_CONVERTOR = "AC";
		public static readonly System.String DC_ON_CONVERTOR = "DC";
		public static readonly int EDGEBUFFERSIZE = 2;
	}
}
