using System;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
	/// <summary>
	/// Interface the CurrentHarmonics Measurement
	/// </summary>
	public interface CurrentHarmonicsMILResultsInterface: AbstractResultsInterface
	{
		/// <summary>
		///This method encapsulates calculating the resultant value.
		/// </summary>       
		System.String CurrentHarmonicsMILLineFrequency
		{
			// Implementations return the measured line frequency as text;
			// CurrentHarmonicsMILAlgorithm returns it in scientific format followed by "Hz".
			get;			
		}
	}
}
