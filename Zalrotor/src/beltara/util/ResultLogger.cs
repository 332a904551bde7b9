using System;
using System.Collections;
using System.IO;
using System.Text;
namespace beltara.util
{
/// <summary>
/// Logs measurement values to "&lt;Directory&gt;&lt;DestinationName&gt;.csv", one value per line,
/// appending only while State is "On". It registers itself for remote control when the
/// "beltaraProgrammable" property is present.
/// </summary>
public class ResultLogger:beltara.util.SaveRecallObject, beltara.util.Programmable
{
	/// <summary> destinationName - the name of the file that the
	/// log entries are written to.
	/// </summary>
	private System.String destinationName;
	
	/// <summary> state - indicates whether the log is ON (active) or OFF</summary>
	private System.String state;
	
	/// <summary> fieldValueSource - the provider of the results to be logged.
	/// </summary>
	private ResultProvider fieldValueSource;
	
	/// <summary> endOfRecord - a string appended to the end of the formatted log
	/// entry to "write" the end-of-record character to the log
	/// destination.
	/// </summary>
	protected internal System.String endOfRecord;
	
	/// <summary> The platform's directory separator, as a string.</summary>
	protected internal System.String fileSeparator;
	
	public System.String directory;
	
	/// <summary>
	/// Holds the annotation text. The setter does nothing and raises no event when the new value
	/// equals the current one, so it must never be set to null.
	/// </summary>
	protected internal System.String annotateString;
	private void  InitBlock()
	{
	}
	
	public virtual System.String AnnotateString
	{
		get
		{
			return annotateString;
		}
		
		set
		{
			// Comparing against the current value skips redundant change notifications. A null
			// value throws here before anything is stored.
			if (value.Equals(AnnotateString))
				return ;
			annotateString = value;
			firePropertyChange("logAnnotate", null, value);
			return ;
		}
		
	}
	/// <summary>returns the name of the logger destination,</summary>
	/// <returns> java.lang.String
	/// </returns>
	public virtual System.String DestinationName
	{
		get
		{
			return destinationName;
		}
		
		set
		{
			System.String oldDestination = destinationName;
			// Everything from the first '.' onward is dropped, so "run.1.csv" becomes "run". Use
			// DestinationNameLeaveFileExt to keep the extension.
			destinationName = stripFileExtension(value);
			firePropertyChange("loggerDestination", oldDestination, destinationName);
			return ;
		}
		
	}
	public virtual System.String Directory
	{
		get
		{
			// Only on VxWorks is the configured directory used. On every other platform the log
			// always goes to "c:\Temp\", whatever value was set.
			System.String osname = SupportClass.GetProperties()["os.name"];
			if (osname.Equals("VxWorks"))
			{
				return directory;
			}
			else
			{
				return "c:\\Temp\\";
			}
		}
		
		set
		{
			directory = value;
		}
		
	}
	/// <summary> returns an enumerated value indicating whether the ResultLogger
	/// is On or Off.
	/// </summary>
	/// <returns> java.lang.String
	/// </returns>
	public virtual System.String State
	{
		get
		{
			return state;
		}
		
		set
		{
			System.String oldString = state;
			state = value;
			// This compares string references, not contents. Setting an equal string from a
			// different instance still runs activate or deactivate.
			if ((System.Object) oldString != (System.Object) state)
			{
				if (Active)
				{
					// If activation fails, the state is rolled back. The event then reports the
					// rejected value as the old value and the restored state as the new one.
					if (!activate())
					{
						state = oldString;
						oldString = (System.String) value;
					}
				}
				else
				{
					deactivate();
				}
			}
			firePropertyChange("loggerState", oldString, state);
			return ;
		}
		
	}
	
	/// <summary> getValueSource - returns the provider of the results to be logged.
	/// </summary>
	protected internal virtual ResultProvider ValueSource
	{
		get
		{
			return fieldValueSource;
		}
		
		set
		{
			// Changing the provider clears the existing log file, so results from two sources are
			// never mixed in one file.
			if (value != ValueSource)
			{
				resetLogging();
			}
			
			if (null != ValueSource)
			{
			}
			
			fieldValueSource = value;
			if (null != ValueSource)
			{
				if (Active)
				{
				}
			}
			return ;
		}
		
	}
	/// <summary> returns Active, whether the ResultLogger state is On.</summary>
	public virtual bool Active
	{
		get
		{
			// The comparison ignores case, so "ON", "on" and "On" all count as active. A null
			// State throws here.
			return State.ToUpper().Equals("On".ToUpper());
		}
		
	}
	/// <summary> Sets the destination name, keeping any file extension.</summary>
	public virtual System.String DestinationNameLeaveFileExt
	{
		set
		{
			System.String oldDestination = destinationName;
			destinationName = value;
			firePropertyChange("loggerDestination", oldDestination, destinationName);
			return ;
		}
		
	}
	
	/// <summary> Constructor: This constructor sets the state and formatting of the class and initializes it.
	/// </summary>
	public ResultLogger():base()
	{
		
		// The defaults are set before initialize(), because initialize() reads and sets properties
		// that depend on them.
		state = "Off";
		endOfRecord = System.Environment.NewLine;
		char separator = System.IO.Path.DirectorySeparatorChar;
		fileSeparator = new System.String(new char[]{separator});
		annotateString = "";
		
		InitBlock();
		initialize();
	}
	
	/// <summary> aProvider - the provider that supplies the data for the logging.
	/// </summary>
	public ResultLogger(ResultProvider aProvider):base()
	{
		
		state = "Off";
		endOfRecord = System.Environment.NewLine;
		char separator = System.IO.Path.DirectorySeparatorChar;
		fileSeparator = new System.String(new char[]{separator});
		annotateString = "";
		
		InitBlock();
		// The provider is stored directly rather than through ValueSource, whose setter would call
		// resetLogging and delete the log file during construction.
		basicSetValueSource(aProvider);
		initialize();
	}
	
	/// <summary> activate - performs the activation of the ResultLogger</summary>
	protected internal virtual bool activate()
	{
		updateValueSource();
		
		if (null != ValueSource)
		{
		}
		
		return true;
	}
	
	/// <summary>This function is used when we receive a results event(related to the
	/// log write result event).
	/// </summary>
	protected internal virtual void  addResultsToFile(System.Collections.ArrayList results)
	{
		try
		{
			// The file is opened and closed for each batch, so every write sees the current
			// Directory and DestinationName. Seeking to Length appends instead of overwriting.
			System.IO.FileStream fd = SupportClass.RandomAccessFileSupport.CreateRandomAccessFile(Directory + DestinationName + ".csv", "rw");
			fd.Seek(fd.Length, System.IO.SeekOrigin.Begin); //& set it to the end
			double numogBytes;
			System.Collections.IEnumerator tempIterator = results.GetEnumerator();
			while (tempIterator.MoveNext())
			{
				// Each element must be a boxed double. Any other type throws, and the catch below
				// swallows it after some values may already have been written.
				numogBytes = (System.Double) tempIterator.Current;
				// Entries are always terminated with "\r\n", not with endOfRecord.
				SupportClass.RandomAccessFileSupport.WriteBytes(numogBytes + "\r\n", fd);
			}
			fd.Close();
		}
		catch (System.Exception e)
		{
			System.Console.Error.WriteLine("File Write Error");
		}
	}
	
	/// <summary>This function is used when we receive a result event(related to the
	/// log write result event).
	/// </summary>
	protected internal virtual void  addResultToFile(double result)
	{
		try
		{
			System.IO.FileStream fd = SupportClass.RandomAccessFileSupport.CreateRandomAccessFile(Directory + DestinationName + ".csv", "rw");
			fd.Seek(fd.Length, System.IO.SeekOrigin.Begin); //& set it to the end
			
			SupportClass.RandomAccessFileSupport.WriteBytes(result + "\r\n", fd);
			
			fd.Close();
		}
		catch (System.Exception e)
		{
			System.Console.Error.WriteLine("File Write Error");
		}
	}
	
	/// <summary> Basic method to set the state</summary>
	protected internal virtual void  basicSetState(System.String aStateName)
	{
		state = aStateName;
	}
	
	/// <summary> Basic method to set the value source object</summary>
	protected internal virtual void  basicSetValueSource(ResultProvider anObject)
	{
		fieldValueSource = anObject;
	}
	
	/// <summary> deactivate - performs the deactivation of the ResultLogger</summary>
	protected internal virtual void  deactivate()
	{
		if (null != ValueSource)
		{
		}
	}
	
	/// <summary>This function returns the default values of the logger</summary>
	public virtual System.String defaultSettingString()
	{
		// This must stay in the same line order that recallFromReader parses: the header, then
		// State, then Destination Name.
		System.String sb = "[Result Logger]\r\nState=Off\r\nDestination Name=results\r\n";
		
		return sb;
	}
	
	
	
	/// <summary> firePropertyChange - creates the property change event for a
	/// modified state of the logger.
	/// state = String
	/// oldValue, newValue = Objects
	/// </summary>
	public virtual void  firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
	{
		// The event object is built but never raised, so no listener is told of the change.
		SupportClass.PropertyChangingEventArgs thePropertyChange = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
	}
	
	/// <summary> initialize - Performs the basic initialization of the ResultLogger prior to use
	/// The software impacts taking place here:
	/// 
	/// 1) Connect the ResultLogger to the RemoteVariableDispatcher for
	///	remote control interactions.
	/// 
	/// 2) setState("Off") puts the logger initially in the Off state.
	///	
	/// </summary>
	protected internal virtual void  initialize()
	{
		if (null != (System.Object) SupportClass.GetProperties().Get("beltaraProgrammable"))
		{
			RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
		}
		
		// This goes through the setter, so any extension is stripped. State is set with
		// basicSetState so that deactivate is not triggered.
		DestinationName = "results";
		basicSetState("Off");
		// This directory is returned only on VxWorks (see Directory).
		Directory = "fd0:/";
	}
	
	
	/// <summary> processResultEvent - appends the new single result to the log file.
	/// processResultsEvent - appends each of the value source's results to the log file.
	/// </summary>
	protected internal virtual void  processResultEvent(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
	{
		// NewValue must be a boxed double, or the unboxing cast throws.
		double result = (double) anEvt.NewValue;
		addResultToFile(result);
	}
	
	protected internal virtual void  processResultsEvent(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
	{
		System.Collections.ArrayList results = ValueSource.Results;
		addResultsToFile(results);
	}
	////////////////
	//propertyChange
	///////////////
	/// <summary> propertyChange - handles the property change messages used to configure
	/// the ResultLogger:
	/// 1) "loggerDestination" - configures the log file.
	/// 2) "loggerState" - configures the state of the log.
	/// 3) "logger" = "Reset" to clear the file contents of the log file
	/// 4) "logAnnotate" - sets the annotation string.
	/// </summary>
	public virtual void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
	{
		
		// Impacts of these messages from the ControlWindow:
		//	
		//	1) "loggerState" - The logger state may be turned on or off
		//	2) "loggerDestination" - The file receiving the log entries
		//	may be changed
		//	3) "logger" - The contents of the file may be cleared.
		//
		System.String propertyName = anEvt.PropertyName;
		System.String propertyValue;
		RemoteVariableDispatcher theDispatcher = RemoteVariableDispatcher.Dispatcher;
		beltara.apps.dso.proxies.ScopeSystemInterface theLocalSystemProxy = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.ScopeSystemProxy;
		
		if (propertyName.Equals("loggerDestination"))
		{
			propertyValue = (System.String) anEvt.NewValue;
			if (theDispatcher.isValidFileName(propertyValue))
			{
				DestinationName = propertyValue;
			}
			else
			{
				// An invalid name is rejected: the current destination is re-announced so
				// listeners can restore the display, and the bell sounds.
				firePropertyChange("loggerDestination", null, DestinationName);
				theLocalSystemProxy.setBell();
			}
		}
		
		else if (propertyName.Equals("loggerState"))
		{
			// toOnOffString returns null for an unrecognised value, which is treated as invalid
			// input.
			propertyValue = theDispatcher.toOnOffString((System.String) anEvt.NewValue);
			if (null != (System.Object) propertyValue)
			{
				State = propertyValue;
			}
			else
			{
				firePropertyChange("loggerState", null, State);
				theLocalSystemProxy.setBell();
			}
		}
		
		else if (propertyName.Equals("logger") && ((System.String) anEvt.NewValue).Equals("Reset"))
		{
			// A reset is refused while logging is active, so the file is not deleted while it is
			// being written.
			if (!Active)
			{
				resetLogging();
				propertyValue = " ";
			}
			else
			{
				propertyValue = "Error: Logger may not be reset when active";
			}
			firePropertyChange("logger", null, propertyValue);
		}
		
		else if (propertyName.ToUpper().Equals("logAnnotate".ToUpper()))
		{
			AnnotateString = (System.String) anEvt.NewValue;
		}
		
		else if (Active)
		{
			if (propertyName.Equals("result"))
			{
			}
			if (propertyName.Equals("results"))
			{
			}
		}
	}
	/// <summary> recallFromReader...
	/// 
	/// This method receives a file reader to allow the configuration of
	/// a logger to be recalled from a  file.
	/// The file reader will be positioned to read the description of
	/// a logger - assuming it was written with "saveToStream".
	/// The recall procedure will fail if the configuration description
	/// is not found.
	/// When this is done, the file reader is positioned at the
	/// line after the configuration description.
	/// 
	/// A configuration description is in the form sent by "saveToStream"
	/// Sample:
	/// "[Result Logger]\r\nState=Off\r\nDestination Name=results\r\n"
	/// 
	/// </summary>
	public virtual void  recallFromReader(System.IO.StreamReader aReader)
	{
		System.String txt, temp;
		int charPos = 0;
		
		// read first line - should be header...
		try
		{
			txt = aReader.ReadLine() ?? "";
		}
		catch (System.IO.IOException e)
		{
			txt = "";
		}
		
		// At end of stream the line is empty. Only the header is checked, and nothing is consumed
		// if it is missing.
		charPos = txt.IndexOf("Result Logger");
		if (-1 != charPos)
		{
			// Recall State and Destination Name of the logger...
			temp = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			// "invalid" is what the dispatcher returns when a line cannot be read. It falls back
			// to the defaults from defaultSettingString.
			if (temp.Equals("invalid")) temp = "Off";
			State = temp;
			
			temp = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			if (temp.Equals("invalid")) temp = "results";
			DestinationName = temp;
		}
		
		// The caller of "recallFromReader" does not need any special
		// knowledge of the concequences of calling this method. In
		// particular, we do not want the caller to require to move
		// the file reader beyond the end of the configuration description.
		// 
		// To take care of this, we'll just read ahead here and let another
		// other class worry about it...
		try
		{
			// This consumes the blank line that saveToStream writes after each record, so the next
			// reader starts at its own header.
			aReader.ReadLine();  // About to skil info...
		}
		catch (System.IO.IOException ioe3)
		{
			System.Console.Out.WriteLine("recallFromReader::BaseResultLogger IOException! \n"); // EOF
		}
	}
	
	
	/// <summary> resetLogging() - clears the contents of the log destination.</summary>
	public virtual void  resetLogging()
	{
		System.IO.FileStream fd;
		try
		{
			// Opening with "rw" creates the file when it does not exist. A failure here, such as a
			// bad directory, is shown to the user and skips the delete.
			fd = SupportClass.RandomAccessFileSupport.CreateRandomAccessFile(Directory + DestinationName + ".csv", "rw");
			fd.Close();
		}
		catch (System.Exception e)
		{
			SupportClass.OptionPaneSupport.ShowMessageDialog(null, e.Message);
			return ;
		}
		
		
		System.IO.FileInfo path = new System.IO.FileInfo(Directory + DestinationName + ".csv");
		if (System.IO.File.Exists(path.FullName))
			System.IO.File.Delete(path.FullName);
		else if (System.IO.Directory.Exists(path.FullName))
			System.IO.Directory.Delete(path.FullName);
	}
	
	/// <summary> saveToStream..
	/// 
	/// This method writes the name of the logger and the state
	/// of the logger to the stream passed in. It is assumed the
	/// stream is already open.
	/// A sample of the string written is:
	/// "[Result Logger]\r\nState=Off\r\nDestination Name=results\r\n"
	/// 
	/// </summary>
	public virtual void  saveToStream(System.IO.BinaryWriter aStream)
	{
		System.String aString;
		aString = "[Result Logger]\r\nState=";
		aString += State;
		aString += "\r\nDestination Name=";
		aString += DestinationName;
		// The extra "\r\n" writes the blank separator line that recallFromReader skips.
		aString += "\r\n\r\n";
		try
		{
			// The save dispatcher's writer puts the text in the file as plain lines.
			aStream.Write(aString);
		}
		catch (System.IO.IOException ioe)
		{
		}
	}
	
	public virtual System.String stripFileExtension(System.String filename)
	{
		System.Text.StringBuilder filenameBuf = new System.Text.StringBuilder(filename);
		int delimIndex = filenameBuf.ToString().IndexOf(".");
		// A '.' at index 0 is kept, so ".csv" stays as ".csv".
		if (delimIndex > 0)
		{
			filenameBuf = filenameBuf.Remove(delimIndex, filenameBuf.Length - delimIndex);
		}
		return filenameBuf.ToString();
	}
	
	/// <summary> submitPropertyNames - returns an array list of the property names
	/// handled via the propertyChange method.
	/// </summary>
	public virtual System.Collections.ArrayList submitPropertyNames()
	{
		System.Collections.ArrayList anArray = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
		anArray.Add("loggerDestination");
		anArray.Add("loggerState");
		anArray.Add("logger");
		return anArray;
	}
	
	
	
	/// <summary> updateValueSource - refreshes the value source before activation.
	/// Does nothing in this class.
	/// </summary>
	protected internal virtual void  updateValueSource()
	{
	}
}
}
