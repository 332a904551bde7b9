using System;
using beltara.api.gpib;
using beltara.apps.dso.proxies;

namespace beltara.tds.proxies
{
	
	public class ApplicationBridgeProxy : beltara.apps.dso.proxies.AbstractGpibProxy, beltara.apps.dso.proxies.ApplicationBridgeInterface
	{
		virtual public bool ExtAppState
		{
			set
			{
				string cmd = null;
				if (value)
				{
					cmd = "RUNNING";
				}
				else
				{
					cmd = "NOTRUNNING";
				}
				Device.send("APPLICATION:EXTAPP:STATE " + cmd);
			}
			
			get
			{
				string reply = Device.getReplyForQuery("APPLICATION:EXTAPP:STATE?");
				// Any reply other than exactly "RUNNING", including abbreviations or different
				// case, reads as false.
				if (reply.Equals("RUNNING"))
					return true;
				else
					return false;
			}
			
		}
		virtual public double KnobMaxValue
		{
			get
			{
				return knobMaxValue;
			}
			
			set
			{
				knobMaxValue = value;
			}
			
		}
		virtual public double KnobMinValue
		{
			get
			{
				return knobMinValue;
			}
			
			set
			{
				knobMinValue = value;
			}
			
		}
		virtual public GPKnobOwner KnobOwner
		{
			get
			{
				return fieldKnobOwner;
			}
			
			set
			{
				// Reassigning the same owner does not release it. Any other value, including null,
				// first releases the current owner.
				if (value == fieldKnobOwner)
				{
					// No problema, this is a No-Op.
                }
                else
                {
                    // Release the knob from the current owner.
                    if (!(null == fieldKnobOwner))
                    {
                        // The knob may already be released?....
                        fieldKnobOwner.releaseKnob();
                    }
                    // Assign the new owner, it could be set to nothing.
                    fieldKnobOwner = value;
                }
			}
			
		}
		virtual public double KnobResolution
		{
			get
			{
				return knobResolution;
			}
			
			set
			{
				knobResolution = value;
			}
			
		}
		virtual public double KnobValue
		{
			get
			{
				string toss;
				// read the ring counts from far knob
				int current, count = 0;

				//Executing ths method first necessitates that GPKnob Value is Relative.
				toss = Device.getReplyForQuery("APPLICATION:GPKNOB:VALUE?");
				// The query reply is assumed to be a plain integer count; KnobActive must have
				// been set true first so knobSetting holds a baseline.
				current = System.Int32.Parse(toss);
				//Ten times the difference took out the "baseline" effect of the knob.
				count = 10 * (current - knobSetting);
				// The baseline moves forward, so every read consumes the movement since the
				// previous one.
				knobSetting = current;
				
				//and finally get mode (coarse or fine)
				toss = Device.getReplyForQuery("APPLICATION:GPKNOB:MODE?");
				if (toss.Equals("FINE"))
					count /= 10;
				
				// The result is clamped to the min/max range; with both at their default 0, the
				// value always stays 0.
				knobValue += (count) * knobResolution;
				if (knobValue < knobMinValue)
					knobValue = knobMinValue;
				else if (knobValue > knobMaxValue)
					knobValue = knobMaxValue;
				
				return knobValue;
			}
			
			set
			{
				knobValue = value;
			}
			
		}
		virtual public bool KnobActive
		{
			set
			{
				string cmd = null;
				if (value)
				{
					cmd = "ON";
					// Records the knob's current count as the baseline before activation, so the
					// first KnobValue read measures from here.
					string temp = Device.getReplyForQuery("APPLICATION:GPKNOB:VALUE?");
					knobSetting = Int32.Parse(temp);
                }
                else
                {
                    cmd = "OFF";
                }
                Device.send("APPLICATION:GPKNOB:ACTIVE " + cmd);
			}
			
		}
		virtual public string KnobLabel
		{
			set
			{
			}
			
		}
		private GPKnobOwner fieldKnobOwner = null;
		private double knobResolution = 0; // This may need adjusting from time to time.
		private double knobMaxValue = 0.0;
		private double knobMinValue = 0.0;
		private double knobValue = 0.0;
		private System.String knobUnits = null;
		private int knobSetting = 0;
		
		public ApplicationBridgeProxy(GpibDevice aGpibDevice)
		{
			Device = aGpibDevice;
		}
		
		public virtual string getKnobUnits()
		{
			return knobUnits;
		}
		
		public virtual string getScopeAppWindow()
		{
			return Device.getReplyForQuery("APPLICATION:SCOPEAPP:WINDOW?");
		}
		
		public virtual string getVariable(System.String aVarName)
		{
			// An empty reply is returned as is, because stripQuotes would throw on index 0.
			string value_Renamed = Device.getReplyForQuery("VARIABLE:VALUE? \"" + aVarName + "\"");
			if (0 < value_Renamed.Length)
				value_Renamed = stripQuotes(value_Renamed);
			return value_Renamed;
		}
		
		public virtual void  knobChangeEventReceived()
		{
			// Reading KnobValue queries the device and consumes the pending movement.
			double lKnobValue = KnobValue;
			firePropertyChange("knobValue", null, (System.Object) lKnobValue);
		}
		
		public virtual void  removeVariable(System.String aVarName)
		{
			Device.send("VARIABLE:REMOVE \"" + aVarName + "\"");
		}
		
		public virtual void  resetAllVariables()
		{
			Device.send("VARIABLE RESETALL");
		}
		
		public virtual void  setKnobUnits(System.String unitsString)
		{
			knobUnits = unitsString;
		}
		
		public virtual void  setScopeAppWindow(System.String window)
		{
			Device.send("APPLICATION:SCOPEAPP:WINDOW " + window);
		}
		
		/// <summary>
		/// This overload changes the external-app state, not the window, sending the same command
		/// as ExtAppState.
		/// </summary>
		public virtual void  setScopeAppWindow(bool isActive)
		{
			string cmd = null;
			if (isActive)
			{
				cmd = "RUNNING";
			}
			else
			{
				cmd = "NOTRUNNING";
			}
			Device.send("APPLICATION:EXTAPP:STATE " + cmd);
		}
		
		/// <summary> Changes the variable's value to the string indicated, or adds a new
		/// variable if it didn't exist already.
		/// 
		/// Parameter aVarName is a String that is variable name. Parameter aValueString
		/// is some String, such as "89" or "(Yellow Slice)".  Implicitly the double
		/// quotes are added BEFORE sending this command to the HOST.
		/// </summary>
		public virtual void  setVariableToValue(System.String aVarName, System.String aValueString)
		{
			Device.send("VARIABLE:VALUE \"" + aVarName + "\" , \"" + aValueString + "\"");
		}
	}
}
