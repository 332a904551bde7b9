using System;
using System.IO;
using beltara.apps.dso.proxies;

namespace beltara.util
{
	
	/// <summary>
	/// This class is a gating object. The object models
	/// the waveform domain gating. The domain is stored as a double
	/// ranging from 0 to 100, percentage of the entire wavefrom.
	/// </summary>
	public class PositionGate : SaveRecallObject, Programmable
	{
		virtual public double StartPosition
		{
			
			get
			{
				double start = 0.0;
				double tmp_pos1 = 0.0;
				double tmp_pos2 = 0.0;
				// When the gate is inactive it covers the whole waveform, from 0 to 100 percent.
				if (isActive())
				{
					tmp_pos1 = ScopeProxyRegistry.Registry.CursorSystemProxy.VbarsPosition1AsPercent;
					tmp_pos2 = ScopeProxyRegistry.Registry.CursorSystemProxy.VbarsPosition2AsPercent;
					
					// The smaller cursor is the start, so cursors given in either order still
					// produce start <= stop.
					if (tmp_pos1 < tmp_pos2)
						start = tmp_pos1;
					else
						start = tmp_pos2;
					
					start = clipValueToPercentRange(start);
				}
				else
				{
					start = 0.0;
				} // end else - gating is not active
				return start;
			}
			
		}
		virtual public double StopPosition
		{
			
			get
			{
				double stop = 0.0;
				double tmp_pos1 = 0.0;
				double tmp_pos2 = 0.0;
				
				if (isActive())
				{
					tmp_pos1 = ScopeProxyRegistry.Registry.CursorSystemProxy.VbarsPosition1AsPercent;
					tmp_pos2 = ScopeProxyRegistry.Registry.CursorSystemProxy.VbarsPosition2AsPercent;
					
					if (tmp_pos1 > tmp_pos2)
						stop = tmp_pos1;
					else
						stop = tmp_pos2;
					
					stop = clipValueToPercentRange(stop);
				}
				else
				{
					stop = 100.0;
				} // end else - gating is not active
				
				return stop;
			}
			
		}
		
		//##ModelId=479275A801D8
		private string fieldActive;
		
		private void  InitBlock()
		{
		}
		
		/// <summary> 
		/// Constructor
		/// </summary>
		public PositionGate()
		{
			InitBlock();
			// If the Remote Variable Dispatcher is loaded then submit this
			// object to the dispatcher.  The default settings on the GUI will
			// then be updated accordingly.
			if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
				RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
			// A new gate starts Off, and because it is Off the vertical bar cursors are not
			// changed.
			this.setActive("Off");
		}
		
		/// <summary> 
		/// Description:
		/// 
		/// </summary>
		/// <param name="aValue">The value to check to see if it's between 0->100</param>
		public virtual double clipValueToPercentRange(double aValue)
		{
			// clip the value - base on preconditions ( 0<value<100 )
			if (aValue < 0.0)
			{
				System.Console.Error.WriteLine("Cursor pct < 0 - clipping \n");
				aValue = 0.0;
			}
			if (aValue > 100.0)
			{
				System.Console.Error.WriteLine("Cursor pct > 100 - clipping \n");
				aValue = 100.0;
			}
			return aValue;
		}
		
		/// <summary> 
		/// Please override if default settings matter. The GUI or Controller can
		/// glean the default settings by invoking this method.
		/// </summary>
		public virtual string defaultSettingString()
		{
			string ret = "[Position Gate]\r\nState=Off\r\n";
			return ret;
		}
		
		/// <summary> 
		/// Description:
		/// 
		/// </summary>
		protected internal virtual void  ensureVbarsAreActive()
		{
			string cursorFunction;
			CursorSystemInterface vbarControl = ScopeProxyRegistry.Registry.CursorSystemProxy;
			
			cursorFunction = vbarControl.Function;
			// The cursor function is changed only from these three values. Any other function is
			// left as it is.
			if (cursorFunction.Equals("OFF") || cursorFunction.Equals("0") || cursorFunction.Equals("HBARS"))
			{
				vbarControl.Function = "VBARS";
				return ;
			} // end if - if the cursors aren't already on
		}
		
		
		//##ModelId=4791BA1C03C0
		public virtual void  firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
		{
			// The event object is built but never raised or stored.
			SupportClass.PropertyChangingEventArgs aChangeEvent = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
		}
		
		/// <summary> 
		/// An accessor for the string that determines whether or not the gate is active.
		/// </summary>
		//##ModelId=4791BA1C0361
		public virtual string getActive()
		{
			return fieldActive;
		}
		
		/// <summary> 
		/// A convenience function that checks the state for "On", ignoring case.
		/// </summary>
		protected internal virtual bool isActive()
		{
			// The check ignores case, but setActive turns on the vertical bars only for exactly
			// "On". A value such as "ON" activates the gate without changing the cursors.
			return getActive().ToUpper().Equals("On".ToUpper());
		}
		
		/// <summary> 
		/// This is a dispatched response to a property change by a Remote Variable.
		/// </summary>
		public virtual void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
			string propertyName = anEvt.PropertyName;
			System.String state;
			RemoteVariableDispatcher dispatcher = RemoteVariableDispatcher.Dispatcher;
			if (propertyName.Equals("gating"))
			{
				// A value that toOnOffString returns as null is ignored, and the gate keeps its
				// state.
				state = dispatcher.toOnOffString(((System.String) anEvt.NewValue));
				// this is an on or off statement use it...
				if (null != state)
				{
					setActive(state);
				}
			} // end if - gating state
		}
		
		/// <summary> 
		/// Recall this object from the given stream. If you want semantic specific settings then
		/// please override this method.
		/// The default behaviour is to simply recall setting as they are stored through a call to 
		/// saveToStream. It is inturrepted in a very rigid way, which may not be compatible with
		/// other overridden methods.
		/// </summary>
		public virtual void  recallFromReader(System.IO.StreamReader aReader)
		{
			System.String inputLine, state;
			int equalsIndex = 0;
			
			int markPosition = 0;
			
			try
			{
				inputLine = aReader.ReadLine();
			}
			catch (System.IO.IOException)
			{
				inputLine = "";
			}
			if (null == inputLine)
				inputLine = "";
			//read in the 1st line = [Position Gate]
			markPosition = inputLine.IndexOf("Position Gate");
			// When the header is missing, the line that was read is already consumed and the state
			// is unchanged.
			if (- 1 == markPosition)
			{
				//not in gating section any more
				return ;
			}
			
			//readin the next line = State=xxxxx
			try
			{
				inputLine = aReader.ReadLine();
			}
			catch (System.IO.IOException)
			{
				// A missing or unreadable State line makes the gate Off.
				inputLine = "=Off";
			}
			if (null == inputLine)
				inputLine = "=Off";
			//found a tag, now parse for the value and submit it
			equalsIndex = inputLine.IndexOf('=');
			// With no '=' sign, IndexOf gives -1 and the whole line becomes the state.
			state = inputLine.Substring(equalsIndex + 1);
			setActive(state);
		}
		
		//##ModelId=4791BA1C037D
		public virtual void  saveToStream(BinaryWriter aStream)
		{
			System.String outStr = null;
			
			// This is the same layout that recallFromReader expects: a header line, then "State="
			// followed by the value.
			outStr = "[Position Gate]\r\nState=" + getActive() + "\r\n";
			try
			{
				// The save dispatcher's writer puts the text in the file as plain lines.
				aStream.Write(outStr);
			}
			catch (System.IO.IOException)
			{
			}
		}
		
		/// <summary> 
		/// Sets the gating state. When it is "On" the vertical bar cursors
		/// are switched on as well.
		/// </summary>
		//##ModelId=47C68EB10A69
		public virtual void  setActive(System.String active)
		{
			// The cursors are switched on before the state changes, so readers of StartPosition
			// see active vertical bars.
			if (active.Equals("On"))
				ensureVbarsAreActive();
			
			System.String oldState = fieldActive;
			fieldActive = active;
			firePropertyChange("gating", oldState, active);
		}
		
		/// <summary> 
		/// Description:
		/// Returns a vector of constant strings that name this objects
		/// public member variables. The members it names should have
		/// corresponding accessor and mutators.
		/// </summary>
		/// <returns> 
		/// A Vector of Strings that are the names of implemented properties.
		/// </returns>
		public virtual System.Collections.ArrayList submitPropertyNames()
		{
			System.Collections.ArrayList retVal = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			retVal.Add("gating");
			return retVal;
		}
	}
}
