/*
 * Defines cursor constants for measurements: strings for cursor type, on/off state, tracking mode,
 * cursor name and position units, plus the numbers of the two cursors.
 */
using System;

namespace Zalrotor.Scope.Applications.PWR.interfaces.cam 
{
	/// <summary> Constants to be used by the measurement for cursor access methods</summary>
	public struct CAMConstants_Fields
	{
		public static readonly System.String CURSOR_TYPE_HBARS = "HBARS";
		public static readonly System.String CURSOR_TYPE_VBARS = "VBARS";
		public static readonly System.String CURSOR_TYPE_PAIRED = "PAIRED";
		public static readonly System.String CURSOR_TYPE_SPLIT = "SPLIT";
		public static readonly System.String CURSOR_STATE_ON = "ON";
		public static readonly System.String CURSOR_STATE_OFF = "OFF";
		public static readonly System.String CURSOR_MODE_INDEPENDENT = "Independent";
		public static readonly System.String CURSOR_MODE_TRACK = "Track";
		public static readonly System.String CURSOR_NAME_ONE = "CURSOR1";
		public static readonly System.String CURSOR_NAME_TWO = "CURSOR2";
		public static readonly System.String CURSOR_POSITION_TIME_STAMP = "TimeStamp";
		public static readonly System.String CURSOR_POSITION_PERCENTAGE = "Percentage";
		public static readonly System.String CURSOR_POSITION_DATA_INDEX = "DataIndex";
		/// <summary>
		/// These are static readonly rather than const, so assemblies that reference them read the
		/// values at run time instead of copying them in when they are built.
		/// </summary>
		public static readonly int CURSOR_NUM_ONE = 1;
		public static readonly int CURSOR_NUM_TWO = 2;
	}
}
