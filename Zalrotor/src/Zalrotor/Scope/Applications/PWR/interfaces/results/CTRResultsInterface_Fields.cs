using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
	using Zalrotor.Scope.Applications.PWR.interfaces.config;
	using Zalrotor.Scope.Applications.PWR.interfaces.constants;
	using PWRAlgorithm = Zalrotor.Scope.Applications.PWR.meas.PWRAlgorithm;

	//The folowing interface speks what all measurements that the loadtransient response needs
	//as the results area always talk with the measurement area in form of standard functions
	//defined in the interface

	//So the forLoadTransient should speake to the loadTransient Response result area for what
	//they want.

	public struct CTRResultsInterface_Fields
	{
		/// <summary>
		/// Names of the two reference-level modes for current transient results, giving levels
		/// either as absolute amperes or as a percentage.
		/// </summary>
		public static readonly System.String CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_AMPERE = "Absolute";
		public static readonly System.String CURRENT_TRANSIENT_RESPONSE_REF_LEVEL_PERCENTAGE = "Percentage";
	}
}
