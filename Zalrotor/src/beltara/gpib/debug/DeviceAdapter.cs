/*
 * Lets a debug front end send a raw GPIB command: a command containing "?" is sent as a query and
 * its reply becomes Response, and any other command is just sent and Response is cleared. Every
 * change to Response is broadcast through PropertyChange under the name "response".
 */
using System;
using beltara.api.gpib;
namespace beltara.gpib.debug
{
	
	public class DeviceAdapter
	{
		virtual public string Command
		{
			get
			{
				return fieldCommand;
			}
			
			// setDevice must be called before this; the command text is stored before the send, so
			// it is kept even if the send or query then throws.
			set
			{
				fieldCommand = value;
				// A "?" anywhere in the text, not only at the end, selects the query path.
				if (- 1 == value.IndexOf("?"))
				{
					getDevice().send(value);
					Response = "";
				}
				else
				{
					string reply = getDevice().getReplyForQuery(value);
					// A newline is added to each reply, so "ABC" reads back as "ABC\n"; the
					// send-only path sets "" instead.
					Response = reply + "\n";
				}
			}
			
		}
		virtual public string Response
		{
			set
			{
				fieldResponse = value;
				// The old value passed with the event is always null, not the previous response.
				firePropertyChange("response", null, value);
			}
			
			get
			{
				return fieldResponse;
			}
			
		}
		private GpibDevice device;
		public event SupportClass.PropertyChangeEventHandler PropertyChange;
		/// <summary>
		/// Both fields start as empty strings.
		/// </summary>
		private string fieldResponse = new System.Text.StringBuilder().ToString();
		private string fieldCommand = new System.Text.StringBuilder().ToString();
		public DeviceAdapter()
		{
		}
		/// <summary>
		/// Delivers the change event to the listeners of PropertyChange.
		/// </summary>
		public virtual void  firePropertyChange(string propertyName, System.Object oldValue, System.Object newValue)
		{
			SupportClass.PropertyChangingEventArgs aChangeEvent = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
			// With no subscriber, the event arguments are built and then dropped.
			if (PropertyChange != null)
				PropertyChange(this, aChangeEvent);
		}
		protected internal virtual GpibDevice getDevice()
		{
			if (null == device)
			{
			}
			return device;
		}
		public virtual void  setDevice(GpibDevice newValue)
		{
			device = newValue;
		}
	}
}
