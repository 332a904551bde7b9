using System;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results 
{
	/// <summary> This interface houses names of result fields for magnetic property measurements.</summary>
	public struct MagneticPropertyResultsInterface_Fields
	{
		/// <summary>
		/// These strings are the names the results are stored and looked up under, so renaming one
		/// breaks every lookup that uses the old text.
		/// </summary>
		public static readonly System.String B_PEAK = "Bpeak";
		public static readonly System.String BR = "Br";
		public static readonly System.String HC = "Hc";
		public static readonly System.String HC_MAX = "Hmax";
		/// <summary>
		/// This name contains a space and a period, so any code that matches it must use the exact
		/// text.
		/// </summary>
		public static readonly System.String HYS_LOSS = "Hys. Loss";
		public static readonly System.String PERMEABILITY = "Permeability";
		public static readonly System.String RIPPLE_CURRENT = "I-ripple";
	}
}
