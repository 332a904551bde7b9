using System;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.ISDBClient;
using System.Runtime.InteropServices;


namespace Zalrotor.Scope.Applications.UI.CommonControls
{
	/// <summary>
	/// Holds a knob value kept between MinimumValue and MaximumValue and rounded to a coarse or
	/// fine step, and links the knob to the ISDB MPK parameters while active.
	/// </summary>
	public class PWRKnobControllerModel
	{
		public event ValueChangedDelegate ValueChangedEvent;


		private double m_dMaximumValue;
		private double m_dMinimumValue;
		private double m_dResolution;
		private string m_StrUnits = "";
		private double m_dValue;

		private CISDBParameter m_objISDBMPKInteger = null;
		private int m_MPKindex = 1;
		private double m_dFineResolution;
		private bool m_bKeypadMode = false;

		public PWRKnobControllerModel()
		{
			Initialize();
		}

		private void Initialize()
		{
			// Resolution is set before the limits and the value, because their setters round with
			// the step in force at that moment.
			Resolution = 1e-15;
			MinimumValue = -1e-15;
			MaximumValue = 1e-15;
			Units = "?";
			Value = 0.0;
			FineResolution = 1e-15;
		}

		public virtual double MaximumValue
		{
			get
			{
				return m_dMaximumValue;
			}
			set
			{
				// The limit is rounded with the step in force when it is set, so changing
				// Resolution later does not re-round a limit already stored.
				m_dMaximumValue = RoundToResolution(value);
			}
		}

		public virtual double MinimumValue
		{
			get
			{
				return m_dMinimumValue;
			}
			set
			{
				m_dMinimumValue = RoundToResolution(value);
			}
		}

		public virtual double Resolution
		{
			get
			{
				return m_dResolution;
			}
			set
			{
				m_dResolution = value;
			}
		}

		public virtual bool KeypadMode
		{
			get
			{
				return m_bKeypadMode;
			}
			set
			{
				m_bKeypadMode = value;
			}
		}

		public virtual string Units
		{
			get
			{
				return m_StrUnits;
			}
			set
			{
				m_StrUnits = value;
			}
		}

		public virtual double Value
		{
			get
			{
				return m_dValue;
			}
			set
			{
				// This is just a safety thing to prevent the fine resolution
				//   from being the same or larger than the coarse resolution
				//   and causing headaches
				if(Resolution - FineResolution < 1e-12)
				{
					// Example: with Resolution 0.1 and FineResolution 0.1 the gap is under 1e-12,
					// so FineResolution becomes 0.01.
					FineResolution = Resolution / 10;
				}

				// Round the value to the resolution of the knob
				value = RoundToResolution(value);
				// Make sure the value doesn't go beyond the valid range
				value = ForceInRange(value);

				// The value is rounded before it is clamped, so a limit that is not a whole number
				// of steps is stored as it stands.
				m_dValue = value;

				// Fire an event
				OnValueChanged();
			}
		}

		public virtual double FineResolution
		{
			get
			{
				return m_dFineResolution;
			}
			set
			{
				m_dFineResolution = value;
			}
		}

		internal virtual int MPKIndex
		{
			get
			{
				return m_MPKindex;
			}
			set
			{
				m_MPKindex = value;
			}
		}

		private void BasicSetValue(double aValue)
		{
			m_dValue = aValue;
		}

		private double ForceInRange(double value)
		{
			// If MinimumValue is above MaximumValue, the second test wins and the result is
			// MinimumValue.
			value = value > MaximumValue ? MaximumValue : value;
			value = value < MinimumValue ? MinimumValue : value;

			return value;
		}

		private double RoundToResolution(double value)
		{
			double res = 0.0;

			// Fine steps are used if the MPK mode for the current index is "EXTAPPfine" or keypad
			// mode is on; otherwise coarse steps are used.
			CISDBParameter objISDBMKMode = CISDBClient.ISDBParameter["extAppMgr.MPKMode"];

			string aMode = "";
			if (objISDBMKMode != null)
			{
				aMode = objISDBMKMode[MPKIndex].Parameter.StringValue;
			}

			if (aMode.Equals("EXTAPPfine") || KeypadMode == true)
			{
				res = FineResolution;
			}
			else
			{
				res = Resolution;
			}

			// Some times, the value is garbage, causing the floor function to throw an exception
			try
			{
				// Rounds half up to the nearest step, e.g. 0.37 with step 0.1 gives Floor(4.2) *
				// 0.1 = 0.4. A zero step makes the division give Infinity or NaN, which is passed
				// through here.
				value = Math.Floor(value/res + .5) * res;
			} 
			catch
			{
				return value;
			}

			return value;
		}

		// callback function for ISDB.  It should receive Value from the ISDB
		protected void NotifyUI(CNotifyChangedParameterData p_NotifyObject)
		{
			Console.WriteLine("In the Notify");
			string parName = p_NotifyObject.ParameterName;
			long parIndex = p_NotifyObject.ParameterIndex;
	
			// we're only listening to the current channel
			if (parIndex != MPKIndex)
			{
				return;
			}

			// listen for MPK parameters coming in
			if (parName == m_objISDBMPKInteger.Parameter.Name &&
				p_NotifyObject.EventType == Zalrotor.Scope.ISDBClient.EventType.CurValueUpdated)
			{
				// The incoming count of knob steps may be negative. Zero means nothing to apply.
				long incdec = m_objISDBMPKInteger[MPKIndex].lValue;
				if (incdec != 0) 
				{
					Console.WriteLine("new Val: " + incdec);
					SetMPKValueFor(incdec, parIndex);
					Console.WriteLine("set Value: " + Value);
					// The count is cleared after it is applied so the same steps are not applied
					// twice.
					m_objISDBMPKInteger[MPKIndex].lValue = 0;
				}
			}

		}

		public string Activate(bool p_bActive)
		{      
			string stringValue = "";

			// If Active, connect to the MPK parameters in the ISDB
			if (p_bActive)
			{
				// The parameter is looked up only once and reused for both connect and disconnect.
				ConnectISDBParams();

				// Never show the MPK readouts
				CISDBParameter MPKDisplayReadoutsPar = CISDBClient.ISDBParameter["extAppMgr.MPKdisplayReadouts"];
				if (MPKDisplayReadoutsPar != null)
				{
					string displayReadoutState = MPKDisplayReadoutsPar.StringValue;
					if (displayReadoutState != "EXTAPPneverVisible")
					{
						MPKDisplayReadoutsPar.StringValue = "EXTAPPneverVisible";
					}
				}
			}
			else
			{
				DisconnectISDBParams();
			}

			// Set the MPK active state to ON/OFF
			CISDBParameter objISDBMKMode = CISDBClient.ISDBParameter["extAppMgr.MPKActive"];
			if (objISDBMKMode != null)
			{
				// ON when turned on, OFF when turned off
				stringValue = p_bActive ? "ON" : "OFF";
				objISDBMKMode[MPKIndex].StringValue = stringValue;
			}

			return stringValue;
		}

		private void ConnectISDBParams()
		{
			if (m_objISDBMPKInteger == null)
			{
				m_objISDBMPKInteger = CISDBClient.ISDBParameter["extAppMgr.MPKInteger"];
			}
			if (m_objISDBMPKInteger != null)
			{
				m_objISDBMPKInteger.AddNotification(new ISDBParameterNotify(NotifyUI));
			}
		}

		private void DisconnectISDBParams()
		{
			if (m_objISDBMPKInteger == null)
			{
				m_objISDBMPKInteger = CISDBClient.ISDBParameter["extAppMgr.MPKInteger"];
			}
			if (m_objISDBMPKInteger != null)
			{
				// clear out the parameter on deactivation
				m_objISDBMPKInteger[MPKIndex].lValue = 0;

				// A new delegate over the same method counts as equal to the one that was added,
				// which lets it be matched for removal.
				m_objISDBMPKInteger.RemoveNotification(new ISDBParameterNotify(NotifyUI));
			}
		}

		/// <summary>
		/// Moves the value by the given step count times the coarse or fine step picked from the
		/// mode at the given index, then returns the clamped target before rounding. Value may
		/// differ from it after rounding.
		/// </summary>
		internal double SetMPKValueFor(long p_ISDB_MPKInteger, long p_ISDB_MPKInteger_Index)
		{
			double d = 0;

			// Make sure which way our sensitivity is set up,
			//    coarse or fine when we're not using the MPK to increase
			//    or decrease using buttons.
			CISDBParameter objISDBMKMode = CISDBClient.ISDBParameter["extAppMgr.MPKMode"];
			string aMode = "";
			if (objISDBMKMode != null)
			{
				// Get the value from ISDB
				aMode = objISDBMKMode[p_ISDB_MPKInteger_Index].Parameter.StringValue;
			}

			// Set the amount that we will change by
			double changeAmount = 0;
			if (aMode == "EXTAPPfine")
			{
				// This is just a safety thing to prevent the fine resolution from
				//   being set to the same or higher resolution as the coarse
				//   and causing a headache
				if(Resolution - FineResolution < 1e-12)
				{
					FineResolution = Resolution / 10;
				}

				changeAmount = FineResolution * p_ISDB_MPKInteger;
			}
			else
			{
				changeAmount = Resolution * p_ISDB_MPKInteger;
			}

			// Figure out what the absolute value will be using the resolution 
			//    that we decided on above and make sure it is in range
			d = Value + changeAmount;
			// The clamp here comes before rounding, while the Value setter clamps after rounding.
			if (d < MinimumValue)
			{
				d = MinimumValue;
			} 
			else if (d > MaximumValue)
			{
				d = MaximumValue;
			}
			// Set the value
			// Note that this property will take care of the rounding and ranging
			Value = d;

			return d;
		}	// End of SetMPKValueFor()

		protected virtual void OnValueChanged()
		{
			// The value passed on is the stored one, after rounding and clamping.
			if(ValueChangedEvent != null)
			{
				ValueChangedEvent(this, Value);
			}
		}

	} // End of class PWRKnobControllerModel
}
