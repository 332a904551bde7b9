/*
 * Maps WAM error IDs to user-facing messages, with optional detail text after a colon. The table
 * is filled by the private constructor. getExceptionString runs that constructor on its first call
 * by creating the instance held in welt.
 */
using System;
using System.Collections;
namespace beltara.apps.dso.algo.wam.util
{
	
	/// <summary>
	/// WAM exception lookup table.
	/// </summary>
	public sealed class WAMExceptionLookupTable : Object
	{

		/// <summary>
		/// Synchronized wrapper so reads and writes from several threads are serialized. The
		/// constructor stores its messages under the keys WAM1 to WAM6.
		/// </summary>
		internal static Hashtable errorLookup = Hashtable.Synchronized(new Hashtable());
		internal static WAMExceptionLookupTable welt = null;

		private WAMExceptionLookupTable() : base()
		{
			errorLookup[new System.Text.StringBuilder().Append("WAM").Append(1).ToString()] = " Too many edges.\n Sampling frequency is too low.";
			errorLookup[new System.Text.StringBuilder().Append("WAM").Append(2).ToString()] = " Possible reason(s):\n\n 1. Waveform lies above the \n     hysteresis band.\n\n 2. Level is too low.";
			errorLookup[new System.Text.StringBuilder().Append("WAM").Append(3).ToString()] = " Possible reason(s):\n\n  1. Waveform lies below the \n     hysteresis band.\n\n  2. Level is too high.";
			errorLookup[new System.Text.StringBuilder().Append("WAM").Append(4).ToString()] = " Possible reason(s):\n\n 1. Level is too high.\n\n 2. Waveform doesn't cross \n     the hysteresis band.";
			errorLookup[new System.Text.StringBuilder().Append("WAM").Append(5).ToString()] = " Possible reason(s):\n\n 1. Level is too low.\n\n 2. Waveform doesn't cross \n     the hysteresis band.";
			errorLookup[new System.Text.StringBuilder().Append("WAM").Append(6).ToString()] = " Possible reason(s):\n\n 1. Level is too low.\n\n 2. Waveform doesn't cross \n     the hysteresis band.";
		}

		/// <summary>
		/// Returns the error string associated with the error code.
		/// </summary>
		/// <param name="errorID">Exception error code.</param>
		public static string getExceptionString(string errorID)
		{
			string result = null;
			int i = errorID.IndexOf(":");
			if(welt == null)
			{
				welt = new WAMExceptionLookupTable(); // perform static initialization
			}
			// With no colon, the whole ID is the key. With a colon, the text before the first
			// colon is the key and the rest is appended, e.g. "WAM4:x" gives the WAM4 message
			// followed by "x". An unknown key gives null, or only the detail text in the colon
			// case. A null errorID throws at IndexOf.
			if(i == - 1)
			{
				result = (string)errorLookup[errorID];
			}
			else
			{
				string detailID = errorID.Substring(i + 1);
				result = ((string)errorLookup[errorID.Substring(0, i)]) + detailID;
			}
			return result;
		}
	}
}
