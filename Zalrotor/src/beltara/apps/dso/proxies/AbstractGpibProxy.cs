using System;
using beltara.api.gpib;

namespace beltara.apps.dso.proxies
{
	public class AbstractGpibProxy
	{
		virtual public GpibDevice Device
		{
			get
			{
				// Created lazily on first read; if construction throws, the message is logged and
				// null is returned.
				if (null == fieldDevice)
				{
					try
					{
						fieldDevice = new GpibDevice(null, 0);
					}
					catch (System.Exception)
					{
                        Console.Error.WriteLine("Exception creating device property.");
					}
				}
				return fieldDevice;
			}
			
			set
			{
				GpibDevice oldDevice = fieldDevice;
				fieldDevice = value;
				
				// Builds the event arguments only; nothing is raised to listeners from this class.
				firePropertyChange("device", oldDevice, value);
			}
			
		}
		virtual public string IdString
		{
			get
			{
				// Queried once and cached for the process lifetime, even if the device is later
				// replaced.
				if (idString == null)
				{
					string query = Device.getReplyForQuery("id?");
					idString = query;
				}
				return idString;
			}
			
		}
		virtual public bool ExecutingInScope
		{
			get
			{
				return true;
			}
			
		}
		/// <summary>
		/// Static, so every proxy instance shares one device and one cached id string; setting
		/// Device on any proxy switches it for all of them.
		/// </summary>
		protected internal static GpibDevice fieldDevice = null;
		protected internal static string idString = null;
		
		// Constructors /////////////////////////////////////
		public AbstractGpibProxy()
		{
			InitBlock();
		}
		private void  InitBlock()
		{
		}
		
		/// <summary> Defines properties and their use within this class and its sub-classes.
		/// *
		/// </summary>
		/// <param name="propertyName">A String containing the name of the property that
		/// changed.  This is what to notify everyone who is interested in the value.
		/// </param>
		/// <param name="oldValue">A String containing the previous value.  This value is
		/// supplied to anyone that wants to include it in debug output.
		/// </param>
		/// <param name="newValue">A String containing the current or updated value.  This
		/// is the value that anyone who is interested in the change will need.
		/// </param>
		public virtual void  firePropertyChange(string propertyName, System.Object oldValue, System.Object newValue)
		{
            SupportClass.PropertyChangingEventArgs ea = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
        }
		
		/// <summary> Provides a consistant method for indicating on the out.println print
		/// stream that a double comparison passed within a specified range, allowing
		/// for marginal or acceptible differences.
		/// </summary>
		/// <param name="aMethodName">What the method name would normally be on the target method, without parens.
		/// </param>
		/// <param name="oldValue">The value expected, that you can expect to correspond to what is desired.
		/// </param>
		/// <param name="newValue">The value received, that might differ by a marginal or acceptible amount.
		/// </param>
		protected internal virtual void  printDoubleComparisonResultFor(string aMethodName, double oldValue, double newValue, double accuracyInPct)
		{
			string result;
			
			// Tolerance is a fraction of the expected value, not a percent: 0.05 with 200 accepts
			// 190 to 210. A negative expected value makes x greater than y, so every result fails.
			double x = oldValue - ((accuracyInPct) * oldValue);
			double y = oldValue + ((accuracyInPct) * oldValue);
			
			if (x > newValue || y < newValue)
			{
				result = "  ***FAIL*** " + aMethodName + " " + oldValue + " != " + newValue;
			}
			else
			{
				result = "   OK " + aMethodName;
			}
			Console.Out.WriteLine(result);
		}
		/// <summary> Provides a consistant method for indicating on the out.println print
		/// stream that two integers are identical.
		/// </summary>
		/// <param name="aMethodName">What the method name would normally be on the target method, without parens.
		/// </param>
		/// <param name="oldValue">The value expected, that you can expect to correspond to what is desired.
		/// </param>
		/// <param name="newValue">The value received, that should equate to expected.
		/// </param>
		protected internal virtual void  printIntComparisonResultFor(string aMethodName, int oldValue, int newValue)
		{
			string result;
			if (oldValue != newValue)
			{
				result = "  ***FAIL*** ";
			}
			else
			{
				result = "    OK ";
			}
			result += aMethodName;
			Console.Out.WriteLine(result);
		}
		/// <summary> Provides a consistant method for indicating on the out.println print
		/// stream that two Strings are identical.
		/// </summary>
		/// <param name="aMethodName">What the method name would normally be on the target method, without parens.
		/// </param>
		/// <param name="oldValue">The value expected, that you can expect to correspond to what is desired.
		/// </param>
		/// <param name="newValue">The value received, that should equate to expected.
		/// </param>
		protected internal virtual void  printStringComparisonResultFor(string aMethodName, string oldValue, string newValue)
		{
			string result;
			// Throws if the expected value is null.
			if (!oldValue.Equals(newValue))
			{
				result = "  ***FAIL*** ";
			}
			else
			{
				result = "   OK ";
			}
			result += aMethodName + " " + oldValue + " " + newValue;
			Console.Out.WriteLine(result);
		}
		
		/// <summary> Strips off the first and last quotes from a command quoted response.
		/// </summary>
		/// <param name="aString">String that is quoted.
		/// </param>
		/// <returns> String containing everything within the outermost quotes.
		/// </returns>
		public virtual string stripQuotes(string aString)
		{
			int start, end;
			string result;
			
			// Replies that start with a letter, digit, '$' or '_', and replies with no quote at all
			// (such as a negative number), are taken as unquoted and returned unchanged. An empty
			// string throws on aString[0].
			if ((char.IsLetter(aString[0]) || char.IsDigit(aString[0]) || aString[0].CompareTo('$') == 0 || aString[0].CompareTo('_') == 0) || -1 == aString.IndexOf("\""))
			{
				result = aString;
			}
			else
			{
				start = aString.IndexOf("\"");
				end = aString.LastIndexOf("\"");
				result = aString.Substring(start + 1, (end) - (start + 1));
			}
			return result;
		}
		/// <summary> Wait loop for occasions when BUSY? is needed.
		/// </summary>
		public virtual void  waitOnBusy()
		{
			string busyString;
			int busyInt;
			
			// Attempt to NOT return until the device indicates it is no longer BUSY.
			do 
			{
				try
				{
					// Give this about 100 milliseconds to set up.
					System.Threading.Thread.Sleep(new System.TimeSpan(1000100));
				}
				catch (System.Threading.ThreadInterruptedException)
				{
				}
				busyString = Device.getReplyForQuery("BUSY?");
				// Int32.Parse throws on a non-numeric reply; the loop has no time limit.
				busyInt = Int32.Parse(busyString);
				// Keep looping until something different turns up.
			}
			while (busyInt == 1);
		}

		/// <summary> Wait loop for occasions when BUSY? is needed.  Throws an exception if the
		/// device is still busy after timeInMilliSeconds.
		/// </summary>
		public virtual void  waitOnBusySignalExceptionAfter(int timeInMilliSeconds)
		{
			string busyString;
			int busyInt;
			
			int waitTime = 100; //msec.
			// Integer division: 250 ms gives 2 checks, about 200 ms, and anything under 100 ms
			// gives 0, so the first busy reply throws.
			int timeLimit = timeInMilliSeconds / waitTime;
			int timesChecked = 0;
			
			// Attempt to NOT return until the device indicates it is no longer BUSY.
			do 
			{
				try
				{
					// 100 ms times 10000 ticks per ms.
					System.Threading.Thread.Sleep(new System.TimeSpan(waitTime * 10000));
				}
				catch (System.Threading.ThreadInterruptedException)
				{
				}
				busyString = Device.getReplyForQuery("BUSY?");
				busyInt = Int32.Parse(busyString);
				
				timesChecked++;
				// Each check is counted only after its sleep, so total wait is roughly timeLimit
				// times 100 ms plus query time.
				if (busyInt == 1 && timesChecked >= timeLimit)
				{
					throw new BusyTimeoutException("No response after " + timeInMilliSeconds + "ms\n");
				}
				// Keep looping until something different turns up.
			}
			while (busyInt == 1);
		}
	}
}
