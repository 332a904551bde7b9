using System;
using interfaces = Zalrotor.Scope.Applications.PWR.interfaces;
using System.Collections;
using System.Text;
using System.ComponentModel;

namespace Zalrotor.Scope.Applications.PWR.data
{
	/// <summary>
	/// Holds the voltage, current and gate channel choices, defaulting to CH1, CH2 and CH3, and
	/// raises a change event when one changes.
	/// </summary>
	public class SourceConfigurationData
	{
		/// <summary>
		/// Name of the change events that are available through this interface.
		/// </summary>	
		public const string VOLTAGE_SOURCE_PROP_CHANGE = "VoltSourcePropChange";
		public const string CURRENT_SOURCE_PROP_CHANGE = "CurrentSourcePropChange";
		public const string GATE_SOURCE_PROP_CHANGE = "GateSourcePropChange";

		/// <summary>
		/// Static, so every instance raises through the same subscriber list and listeners cannot
		/// tell instances apart except by sender.
		/// </summary>
		public static event PropertyChangedEventHandler PropertyChange;
		string m_objVoltageSource = interfaces.constants.Constants.CH1;
		string m_objCurrentSource = interfaces.constants.Constants.CH2;
		string m_objGateSource = interfaces.constants.Constants.CH3;
		Hashtable m_chanHashtable = new Hashtable();

		public SourceConfigurationData()
		{
			// Maps the channel constants to short labels; other sources such as math or reference
			// keep their own names.
			m_chanHashtable = new Hashtable();
			m_chanHashtable.Add(interfaces.constants.Constants.CH1, "Ch1");
			m_chanHashtable.Add(interfaces.constants.Constants.CH2, "Ch2");
			m_chanHashtable.Add(interfaces.constants.Constants.CH3, "Ch3");
			m_chanHashtable.Add(interfaces.constants.Constants.CH4, "Ch4");
		}

		#region Properties and Methods
		public string VoltageSource
		{
			get { return (m_objVoltageSource); }
			set 
			{ 
				string currentVal = this.m_objVoltageSource;

				//Check if the value has changed before performing any action
				if(currentVal !=value)
				{
					this.m_objVoltageSource = value;
					// Fire the event that the Value has been changed to notify all the views
					PropertyChangedEventArgs propChangedArgs = new PropertyChangedEventArgs(VOLTAGE_SOURCE_PROP_CHANGE);
					this.OnPropertyChange(propChangedArgs);
				}
			}
		}
		public string CurrentSource
		{
			get { return (m_objCurrentSource); }
			set 
			{ 
				string currentVal = this.m_objCurrentSource;

				//Check if the value has changed before performing any action
				if(currentVal !=value)
				{
					this.m_objCurrentSource = value;
					// Fire the event that the Value has been changed to notify all the views
					PropertyChangedEventArgs propChangedArgs = new PropertyChangedEventArgs(CURRENT_SOURCE_PROP_CHANGE);
					this.OnPropertyChange(propChangedArgs);
				}
			}
		}
		public string GateSource
		{
			get { return (m_objGateSource); }
			set 
			{ 

				string currentVal = this.m_objGateSource;

				//Check if the value has changed before performing any action
				if(currentVal !=value)
				{
					this.m_objGateSource = value;
					// Fire the event that the Value has been changed to notify all the views
					PropertyChangedEventArgs propChangedArgs = new PropertyChangedEventArgs(GATE_SOURCE_PROP_CHANGE);
					this.OnPropertyChange(propChangedArgs);
				}
			}
		}

		#endregion
	
		#region Helper Methods

		protected virtual void OnPropertyChange(PropertyChangedEventArgs e)
		{
            if (PropertyChange != null)
            {
                PropertyChange(this, e);
            }
		}

		public string ConstructDescriptiveSourceNames()
		{
			StringBuilder retStr = new StringBuilder("V:");
			retStr.Append(MapChanToShortNames(this.VoltageSource));
			// The current part is left out for dV/dt, dI/dt, pulse width, duty cycle, period and
			// frequency. The non-short-circuit & evaluates every comparison, which gives the same
			// result here. Example: "V:Ch1     I:Ch2".
			if((PWR2App.Application.PWRMeasurementController.MeasurementName != interfaces.constants.Constants.DV_DT) &
				(PWR2App.Application.PWRMeasurementController.MeasurementName != interfaces.constants.Constants.DI_DT) &
				(PWR2App.Application.PWRMeasurementController.MeasurementName != interfaces.constants.Constants.PULSE_WIDTH) &
				(PWR2App.Application.PWRMeasurementController.MeasurementName != interfaces.constants.Constants.DUTY_CYCLE) &
				(PWR2App.Application.PWRMeasurementController.MeasurementName != interfaces.constants.Constants.PERIOD) &
				(PWR2App.Application.PWRMeasurementController.MeasurementName != interfaces.constants.Constants.FREQUENCY))
			{
				retStr.Append("     I:");
				retStr.Append(MapChanToShortNames(this.CurrentSource));
			}
			// Only switching loss and the high-power finder add a gate part, for example "V:Ch1
			// I:Ch2     G:Ch3".
			if((PWR2App.Application.PWRMeasurementController.MeasurementName == interfaces.constants.Constants.SWITCHING_LOSS) ||
				(PWR2App.Application.PWRMeasurementController.MeasurementName == interfaces.constants.Constants.HI_POWER_FINDER))
			{
				retStr.Append("     G:");
				retStr.Append(MapChanToShortNames(this.GateSource));
			}
			return retStr.ToString();
		}

		private string MapChanToShortNames(string p_chan)
		{
			string retStr = p_chan;
			// Unmapped names, including null, are returned unchanged.
			if(m_chanHashtable.Contains(p_chan))
			{
				retStr = (string)m_chanHashtable[p_chan];
			}
			return retStr;
		}
		#endregion
	}
}
