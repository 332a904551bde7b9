using System.Collections;

using Zalrotor.Scope.Applications.PWR.data;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.totalloss
{
	/// <summary> Total Loss & Magnetic Loss Configuration class which stores common inputs user configuration
	/// 
	/// </summary>
	public class TotalLossMagneticLossCommonInputsConfig:CommonInputs, TotalLossMagneticLossCommonInputsConfigValidationInterface
	{
		///	<summary> Sets the default voltage and current sources
		/// </summary>
		public TotalLossMagneticLossCommonInputsConfig()
		{		
			// The constructor always starts from the live voltage and current source defaults.
			voltageSource = DefaultValues_Fields.DEFAULT_TL_AP_LIVE_VOLTAGE_SOURCE;
			currentSource = DefaultValues_Fields.DEFAULT_TL_AP_LIVE_CURRENT_SOURCE;
		}

		/// <summary> Method that returns the non editable properties of this object
		/// 
		/// </summary>
		public override ArrayList submitPropertyNames()
		{
			// Returns a new, empty, synchronized list each call, so this class reports no
			// non-editable properties.
			ArrayList tempAL = new ArrayList(10);
			tempAL = ArrayList.Synchronized(tempAL);
			return tempAL;
		}

		/// <summary> Notifies subscribers to listen for property changes and updates its own property as well
		/// 
		/// </summary>
		public override void propertyChange(object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
		}
	}
}
