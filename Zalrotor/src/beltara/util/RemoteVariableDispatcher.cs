namespace beltara.util
{
	using System;
	using System.Collections;
	
	using ApplicationBridgeInterface=beltara.apps.dso.proxies.ApplicationBridgeInterface;
	using ScopeProxyRegistry=beltara.apps.dso.proxies.ScopeProxyRegistry;	
	
	public class RemoteVariableDispatcher
	{
		private static RemoteVariableDispatcher fieldDispatcher;
		private beltara.apps.dso.proxies.ApplicationBridgeInterface fieldApplicationBridge;
		private System.Collections.ArrayList programmables;
		protected internal virtual beltara.apps.dso.proxies.ApplicationBridgeInterface ApplicationBridge
		{
			get
			{
				return fieldApplicationBridge;
			}
			
			set
			{
				fieldApplicationBridge = value;
			}
			
		}
		public static beltara.util.RemoteVariableDispatcher Dispatcher
		{
			get
			{
				// Created lazily with no locking. The setter can swap in another instance, for
				// example in tests.
				if (null == fieldDispatcher)
				{
					fieldDispatcher = new RemoteVariableDispatcher();
				}
				return fieldDispatcher;
			}
			
			set
			{
				fieldDispatcher = value;
			}
			
		}
		protected internal virtual System.Collections.ArrayList Programmables
		{
			get
			{
				return programmables;
			}
			
			set
			{
				programmables = value;
			}
			
		}
		public RemoteVariableDispatcher()
		{
			initialize();
		}
		
		/// <summary>Adds our MeasurementVariable class as a PropertyChangeListener
		/// to the scope.
		/// </summary>
		public virtual void  activateProgrammables()
		{
			System.Collections.IEnumerator itr = Programmables.GetEnumerator();
			while (itr.MoveNext())
			{
				Programmable p = (Programmable) itr.Current;
				// Registration goes to the event dispatcher, not this list. The list itself is
				// never cleared.
				beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.EventDispatcherProxy.addProgrammable(p);
			}
		}
		
		/// <summary>adds a Programmable object to the list of those to activate and
		/// get updates of remote variable values for.
		/// </summary>
		public virtual void  addProgrammable(Programmable anObj)
		{
			Programmables.Add(anObj);
		}

        /// <summary> Sets up default/commonly needed state.
        /// 
        /// </summary>
        protected internal virtual void  initialize()
        {
            beltara.apps.dso.proxies.ApplicationBridgeInterface bridge = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.ApplicationBridgeProxy;
            ApplicationBridge = bridge;
            // A synchronized wrapper lets addProgrammable be called from several threads.
            // Enumeration in activateProgrammables is still not protected against a concurrent
            // Add.
            Programmables = ArrayList.Synchronized(new System.Collections.ArrayList(10));
		}
		/// <summary>Tells whether the given name and value differ from the current
		/// property change event.
		/// </summary>
		/// <param name="aName">a remote variable's name
		/// </param>
		/// <param name="aValue">a remote variable's value
		/// </param>
		/// <returns> true if the name or value differs from the current event.
		/// </returns>
		protected internal virtual bool isPropertyValueChanged(System.String aName, System.String aValue)
		{
			SupportClass.PropertyChangingEventArgs pce;
			bool result = true;
			
			pce = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.EventDispatcherProxy.getCurrentPropertyChangeEvent();
			// If either argument is null, result stays true and the method reports no change. The
			// cast throws if the event's NewValue is not a string.
			if (aName != null && aValue != null)
				result = aName.Equals(pce.PropertyName) && aValue.Equals((System.String) pce.NewValue);
			return !result;
		}

		/// <summary>Checks to see whether a String will pass as the filename
		/// part of a STORE command.
		/// </summary>
		/// <param name="aString">the string
		/// 
		/// </param>
		public virtual bool isValidFileName(System.String aString)
		{
			bool result = true; //optimism algorithm.  check for negation as much
			//and early in the algorithm as you can for
			//this to work
			int aLen = aString.Length;
			// Only 1 to 8 letters or digits are accepted. Empty or 9+ characters are rejected, and
			// a null string throws.
			if (0 < aLen && aLen < 9)
			{
				char[] arr = aString.ToCharArray();
				for (int i = 0; i < aLen; i++)
				{
					if (!System.Char.IsLetterOrDigit(arr[i]))
					{
						result = false;
						break;
					}
				}
			}
			else
			{
				result = false;
			}
			return result;
		}
		
		/// <summary>returns the string in the event message which represents the new
		/// value of the remote variable whose property/name has been changed.
		/// </summary>
		protected internal virtual System.String processEvent(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
			System.String result;
			if (null != (System.Object) anEvt.NewValue)
			{
				result = anEvt.NewValue.ToString();
			}
			else
			{
				// A null new value is sent on as an empty string, not null.
				result = ""; // we might allow this to be an empty string so that
				// we don't have to repeatedly send scpi cmd parameters like
				// being "Channel" or "Waveform"; probably not a good idea.
			}
			return result;
		}
		
		/// <summary>Upates our internal table; gives callback to apps.
		/// </summary>
		public virtual void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs evt)
		{
			System.String prop = evt.PropertyName;
			System.String val = null;
			if (null != (System.Object) prop)
			{
				val = processEvent(event_sender, evt);
				
				// Only values that differ from the dispatcher's current event are forwarded, which
				// avoids echoing back a value the application just set.
				if (isPropertyValueChanged(prop, val))
				{
					ApplicationBridge.setVariableToValue(prop, val);
				}
			}
		}

		/// <summary>removes a Programmable object from the list of those to activate and
		/// get updates of remote variable values for.
		/// </summary>
		public virtual void  removeProgrammable(Programmable anObj)
		{
			beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.EventDispatcherProxy.removeProgrammable(anObj);
		}
		
		/// <summary>converts a [string of form "CHx" (x a single digit 1 - 4)
		/// to form "Chx" else returns null, as don't know how it was called.
		/// 
		/// </summary>
		/// <param name="aString">string to transform
		/// 
		/// </param>
		/// <returns> null if the arguement was out of keeping with our expectations,
		/// eg.  aString="banana" or "Ch1"
		/// 
		/// </returns>
		public virtual System.String toChannelString(System.String aString)
		{
			// Matching is case-insensitive, but a null argument throws rather than returning null.
			// The same applies to the other to*String methods.
			System.String resultString = aString.ToUpper();
			System.String chanString = null;
			if (resultString.Equals("CH1"))
			{
				chanString = "Ch1";
			}
			else if (resultString.Equals("CH2"))
			{
				chanString = "Ch2";
			}
			else if (resultString.Equals("CH3"))
			{
				chanString = "Ch3";
			}
			else if (resultString.Equals("CH4"))
			{
				chanString = "Ch4";
			}
			return chanString;
		}
		
		/// <summary>converts a [string of form "MATHx" (x a single digit 1 - 3)
		/// to form "Mathx" else returns null, as don't know how it was called.
		/// 
		/// </summary>
		/// <param name="aString">string to transform
		/// 
		/// </param>
		/// <returns> null if the arguement was out of keeping with our expectations,
		/// eg.  aString="banana" or "Math1"
		/// 
		/// </returns>
		public virtual System.String toMathString(System.String aString)
		{
			System.String resultString = aString.ToUpper();
			System.String mathString = null;
			if (resultString.Equals("MATH1"))
			{
				mathString = "Math1";
			}
			else if (resultString.Equals("MATH2"))
			{
				mathString = "Math2";
			}
			else if (resultString.Equals("MATH3"))
			{
				mathString = "Math3";
			}
			return mathString;
		}
		
		/// <summary>converts a "ON" or "OFF" string into Ux.PropEditor On or Off format.
		/// 
		/// </summary>
		/// <param name="aString">ON or OFF
		/// 
		/// </param>
		/// <returns> null if aString is not ON or OFF.
		/// 
		/// </returns>
		public virtual System.String toOnOffString(System.String aString)
		{
			System.String resultString = aString.ToUpper();
			System.String onOffString = null;
			if (resultString.Equals("ON"))
			{
				onOffString = "On";
			}
			else if (resultString.Equals("OFF"))
			{
				onOffString = "Off";
			}
			return onOffString;
		}
		
		/// <summary>converts a [string of form "REFx" (x a single digit 1 - 4)
		/// to form "Refx" else returns null, as don't know how it was called.
		/// Can handle correct lower-case param, too, of course.
		/// 
		/// </summary>
		/// <param name="aString">string to transform
		/// 
		/// </param>
		/// <returns> null if the arguement was out of keeping with our expectations,
		/// eg.  aString="banana" or "Ref1"
		/// 
		/// </returns>
		public virtual System.String toRefString(System.String aString)
		{
			System.String resultString = aString.ToUpper();
			System.String refString = null;
			if (resultString.Equals("REF1"))
			{
				refString = "Ref1";
			}
			else if (resultString.Equals("REF2"))
			{
				refString = "Ref2";
			}
			else if (resultString.Equals("REF3"))
			{
				refString = "Ref3";
			}
			else if (resultString.Equals("REF4"))
			{
				refString = "Ref4";
			}
			return refString;
		}
		
		/// <summary>converts a variable into a waveform source string.
		/// May return either a REFx, CHx, or MATHx, in string form, as
		/// the waveform param of the scpi meas commands.  Null if param is not
		/// something we can transform to one of those.
		/// </summary>
		public virtual System.String toWaveformSource(System.String aString)
		{
			// Channels are tried first, then references, then math. The first non-null result
			// wins, and null means none matched.
			System.String sourceString = toChannelString(aString);
			if (null == (System.Object) sourceString)
			{
				sourceString = toRefString(aString);
				if (null == (System.Object) sourceString)
				{
					sourceString = toMathString(aString);
				}
			}
			return sourceString;
		}
	}
}
