/*
 * Keeps channel, hysteresis and hysteresis-unit settings in static fields, so one value is shared
 * by all subclasses and callers. They start at 15, 2.5 and true. Subclasses supply only SlopeOne.
 */
namespace beltara.apps.dso.algo.wam.util
{
	public abstract class AbstractExpectedInputs
	{
        private static double hysteresis = 2.5;
		private static bool isHysteresisInVolt_Renamed_Field = true;
        public static sbyte channel = 15;
		
		public static sbyte Channel
		{
			get
			{
				return channel;
			}
			
			set
			{
				channel = value;
			}
			
		}
		public static double Hysteresis
		{
			get
			{
				return hysteresis;
			}
			
			set
			{
				hysteresis = value;
			}
			
		}
		public static bool HysteresisInVolt
		{
			get
			{
				return isHysteresisInVolt_Renamed_Field;
			}
			
			set
			{
				isHysteresisInVolt_Renamed_Field = value;
			}
			
		}
		public abstract sbyte SlopeOne
		{
			get;
			set;
		}

	}
}
