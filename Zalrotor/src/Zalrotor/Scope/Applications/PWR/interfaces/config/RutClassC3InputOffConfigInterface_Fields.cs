using System;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	/// <summary>
	/// Summary description for RutClassC3InputOffConfigInterface.
	/// </summary>
	public struct RutClassC3InputOffConfigInterface_Fields
	{

		/// <summary>
		/// Rut Class C3 Input off Signal Type InRush
		/// </summary>
		public static readonly string RUT_C3_INPUT_OFF_SIGNAL_TYPE_INRUSH = "InRush";

		/// <summary>
		/// Rut Class C3 Input off Signal Type RUN 
		/// </summary>
		public static readonly string RUT_C3_INPUT_OFF_SIGNAL_TYPE_RUN = "Run";
	}
}
