using System;
using beltara.dso.meas;

using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.meas
{

	/// <summary>
	/// Algorithm block for the <i>power</i> and <i>energy</i> measurement.
	/// </summary>

	public class DevicePowerEnergyAlgo : PWRAlgorithm
	{
		
		/// <summary>
		/// Gets the Name of this Block.
		/// </summary>
		public override System.String Name
		{
			get
			{
				return Constants_Fields.MEAS_POWER_ENERGY;
			}
			
		}

		/// <summary>
		/// Creates an algorithm object
		/// </summary>
		public DevicePowerEnergyAlgo(AbstractMeasurement aParent) : base(aParent)
		{
			// The constructor only hands the parent measurement to the base class and keeps no
			// state of its own.
			return ;
		}

		/// <summary>
		/// Execute the PWR algorithm
		/// </summary>
		public override void  pwrExecute()
		{
			// Running this block does nothing, so it produces no power or energy results.
			return ;
		}

		/// <summary>
		/// Configure the algorithm for a Sequencer measurement
		/// </summary>
		public virtual void  configureForSequencing()
		{
			// Preparing this block for the sequencer changes nothing here, and subclasses may
			// override it.
			return ;
		}
	}
}
