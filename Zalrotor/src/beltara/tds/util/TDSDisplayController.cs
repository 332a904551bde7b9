/*
 * Holds the message box settings (background, position and visibility) and the selected color
 * theme, and pushes background and visibility straight into the message box proxy from
 * ScopeProxyRegistry. Themes live in a table keyed by name, and selecting one calls its loadTheme.
 * Remote changes arrive through propertyChange, which checks each value and re-announces the
 * current one when it is rejected. saveToStream and recallFromReader write and read the same
 * five-line text block. The constructor registers with the dispatcher when "beltaraProgrammable"
 * is set and then applies the defaults, so the proxy registry must be usable at construction.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using beltara.apps.dso.proxies;
namespace beltara.tds.util
{
public class TDSDisplayController:beltara.util.SaveRecallObject, beltara.util.Programmable
{
	
	/// <summary> fieldBoxPosition java.lang.String</summary>
	private System.String fieldBoxPosition;
	public virtual System.String BoxPosition
	{
		get
		{
			
			return fieldBoxPosition;
		}
		
		set
		{
			System.String oldPosition = fieldBoxPosition;
			fieldBoxPosition = value;
			firePropertyChange("boxPosition", oldPosition, value);
			return ;
		}
		
	}
	
	/// <summary> fieldBoxVisibility java.lang.String</summary>
	private System.String fieldBoxVisibility;
	public virtual System.String BoxVisibility
	{
		get
		{
			
			return fieldBoxVisibility;
		}
		
		set
		{
			// Only the exact string "On" enables the box; "on", "Off" or any other text disables
			// it, and a null value throws on Equals.
			System.String oldVisibility = fieldBoxVisibility;
			fieldBoxVisibility = value;
			
			//set the message box proxy value to on/off..
			if (value.Equals("On"))
				beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.MessageBoxProxy.enable();
			else
				beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.MessageBoxProxy.disable();
			
			firePropertyChange("boxVisibility", oldVisibility, value);
			return ;
		}
		
	}
	
	/// <summary> fieldBoxBackground java.lang.String</summary>
	private System.String fieldBoxBackground;
	public virtual System.String BoxBackground
	{
		get
		{
			
			return fieldBoxBackground;
		}
		
		set
		{
			System.String oldValue = fieldBoxBackground;
			fieldBoxBackground = value;
			
			//set the message box proxy value to opaque/transparent...
			beltara.apps.dso.proxies.MessageBoxInterface theBox = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.MessageBoxProxy;
			// Likewise, any value other than exactly "Opaque" makes the box transparent.
			if (value.Equals("Opaque"))
				theBox.Opaque = true;
			else
				theBox.Opaque = false;
			
			firePropertyChange("boxBackground", oldValue, value);
			return ;
		}
		
	}
	
	/// <summary>
	/// The field starts as an empty string, not null, so the getter's fallback runs only if the
	/// field is later set to null.
	/// </summary>
	private System.String fieldColorTheme = new System.Text.StringBuilder().ToString();
	public virtual System.String ColorTheme
	{
		get
		{
			
			// The fallback takes the first key in the Hashtable's enumeration, and Hashtable does
			// not define that order.
			if (null == (System.Object) fieldColorTheme)
				fieldColorTheme = (System.String) ColorThemeNames[0];
			
			return fieldColorTheme;
		}
		
		set
		{
			System.String oldColorTheme = fieldColorTheme;
			// The Hashtable indexer returns null for an unknown name and throws for a null name.
			TDSColorTheme aTheme = (TDSColorTheme) ColorThemes[value];
			if (null != aTheme)
			{
				fieldColorTheme = value;
				aTheme.loadTheme();
			}
			else
			{
				// For an unknown name the current theme is kept, and the event reports null as the
				// old value with the unchanged theme as the new one. A known name reloads its
				// theme even if it is already selected.
				oldColorTheme = null;
			}
			
			firePropertyChange("colorTheme", oldColorTheme, fieldColorTheme);
			return ;
		}
		
	}
	public virtual System.Collections.ArrayList ColorThemeNames
	{
		
		get
		{
			// A fresh snapshot is built on each call, so changes to the returned list do not touch
			// the theme table.
			System.Collections.ArrayList namesArray = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			System.Collections.IEnumerator em = ColorThemes.Keys.GetEnumerator();
			while (em.MoveNext())
			{
				namesArray.Add(em.Current);
			}
			return namesArray;
		}
		
	}
	private System.Collections.Hashtable colorThemes = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
	protected internal virtual System.Collections.Hashtable ColorThemes
	{
		get
		{
			return colorThemes;
		}
		
	}
	
	
	public TDSDisplayController() : base()
	{
		initialize();
	}
	public virtual void  addColorTheme(TDSColorTheme aTheme)
	{
		// A theme with the same name replaces the one added earlier.
		ColorThemes[aTheme.getName()] = aTheme;
	}
	public virtual System.String defaultSettingString()
	{
		// Uses the same five-line layout that saveToStream writes, with the values that initialize
		// sets.
		System.String aString = "[Display Controller]\r\nBox Background=Opaque\r\n" + "Box Position=Right\r\nBox Visibility=On\r\nColor Theme=TDS Default\r\n";
		return aString;
	}
	/// <summary> state - String
	/// oldValue, newValue = Objects
	/// </summary>
	public virtual void  firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
	{
		SupportClass.PropertyChangingEventArgs thePropertyChange = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
	}
	protected internal virtual void  initialize()
	{
		if (null != (System.Object) SupportClass.GetProperties().Get("beltaraProgrammable"))
		{
			beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
		}
		
		// Each setter runs its side effects, so here the proxy is made opaque and then enabled.
		BoxBackground = "Opaque";
		BoxPosition = "Right";
		BoxVisibility = "On";
		
		initializeColorThemes();
	}
	
	protected internal virtual void  initializeColorThemes()
	{
		addColorTheme(TDSColorTheme.BlackTheme);
		addColorTheme(TDSColorTheme.GreenTheme);
		addColorTheme(TDSColorTheme.MildTheme);
		addColorTheme(TDSColorTheme.PurpleTheme);
		addColorTheme(TDSColorTheme.SteelTheme);
		addColorTheme(TDSColorTheme.TdsDefaultTheme);
		addColorTheme(TDSColorTheme.BeltaraBlueTheme);
		
		// The themes were added just above, so this lookup succeeds only if one of them reports
		// "TDS Default" from getName; otherwise the field keeps its empty string and no theme is
		// loaded.
		ColorTheme = "TDS Default";
	}
	
	////////////////////
	//Property  Description
	//
	//	"boxBackground"	String "Opaque" or "Transparent"
	//	"boxPosition"	String "Left" or "Middle" or "Right"
	//	"boxVisibility" String "On" or "Off"
	//	"colorTheme"	String name of a color theme
	//
	////////////////////
	public virtual void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs evt)
	{
		System.String aPropertyName = evt.PropertyName;
		// The cast expects a string NewValue; the checks below are case-sensitive and leave the
		// state unchanged when they fail.
		System.String aPropertyValue = (System.String) evt.NewValue;
		
		if (aPropertyName.Equals("boxBackground"))
		{
			if (aPropertyValue.Equals("Opaque") || aPropertyValue.Equals("Transparent"))
				BoxBackground = aPropertyValue;
			else
				firePropertyChange("boxBackground", null, BoxBackground);
		}
		else if (aPropertyName.Equals("boxPosition"))
		{
			// Only these three exact strings are accepted; "middle", for example, fails, and the
			// current position is re-announced with null as the old value.
			if (aPropertyValue.Equals("Left") || aPropertyValue.Equals("Middle") || aPropertyValue.Equals("Right"))
				BoxPosition = aPropertyValue;
			else
				firePropertyChange("boxPosition", null, BoxPosition);
		}
		else if (aPropertyName.Equals("boxVisibility"))
		{
			if (aPropertyValue.Equals("On") || aPropertyValue.Equals("Off"))
				BoxVisibility = aPropertyValue;
			else
				firePropertyChange("boxVisibility", null, BoxVisibility);
		}
		else if (aPropertyName.Equals("colorTheme"))
		{
			// ContainsKey throws for a null value instead of rejecting it.
			if (ColorThemes.ContainsKey(aPropertyValue))
				ColorTheme = (System.String) aPropertyValue;
			else
				firePropertyChange("colorTheme", null, ColorTheme);
		}
	}
	
	/// <summary>
	/// Reads the header, then four lines in a fixed order: background, position, visibility and
	/// theme.
	/// </summary>
	public virtual void  recallFromReader(System.IO.StreamReader aReader)
	{
		System.String aString, temp;
		int charPos = 0;
		
		// read first line - should be header...
		try
		{
			aString = aReader.ReadLine() ?? "";
		}
		catch (System.IO.IOException exc)
		{
			aString = "";
		}
		
		
		// If the header is missing, or the stream was at its end, the line already read is not put
		// back and no setting changes.
		charPos = aString.IndexOf("Display Controller");
		if (- 1 != charPos)
		{
			try
			{
				// At end of stream, or on an IOException, the default value for that line is used.
				aString = aReader.ReadLine() ?? "=Opaque";
			}
			catch (System.IO.IOException exc)
			{
				aString = "=Opaque";
			}
			// The value is the text after the first '=': in "Box Position=Right" the '=' is at
			// index 12, giving "Right". A line with no '=' gives -1, so the whole line is used.
			charPos = aString.IndexOf("=");
			temp = aString.Substring(charPos + 1);
			// Recalled values go to the setters without the checks propertyChange makes, so any
			// text is stored; background and visibility still become opaque or on only on an exact
			// match.
			BoxBackground = temp;
			
			try
			{
				aString = aReader.ReadLine() ?? "=Right";
			}
			catch (System.IO.IOException exc)
			{
				aString = "=Right";
			}
			charPos = aString.IndexOf("=");
			temp = aString.Substring(charPos + 1);
			BoxPosition = temp;
			
			try
			{
				aString = aReader.ReadLine() ?? "=On";
			}
			catch (System.IO.IOException exc)
			{
				aString = "=On";
			}
			charPos = aString.IndexOf("=");
			temp = aString.Substring(charPos + 1);
			BoxVisibility = temp;
			
			try
			{
				aString = aReader.ReadLine() ?? "=TDS Default";
			}
			catch (System.IO.IOException exc)
			{
				aString = "=TDS Default";
			}
			charPos = aString.IndexOf("=");
			temp = aString.Substring(charPos + 1);
			// An unknown theme name leaves the current theme in place.
			ColorTheme = temp;
		}
	}
	public virtual void  removeThemeNamed(System.String aName)
	{
		// Removing a missing name does nothing; removing the current theme leaves ColorTheme
		// naming an entry that is no longer in the table.
		ColorThemes.Remove(aName);
	}
	public virtual void  saveToStream(System.IO.BinaryWriter aStream)
	{
		// The block is written in the order recallFromReader reads it, so the two must change
		// together.
		System.Text.StringBuilder aString = new System.Text.StringBuilder("[Display Controller]\r\nBox Background=");
		aString.Append(BoxBackground);
		aString.Append("\r\nBox Position=");
		aString.Append(BoxPosition);
		aString.Append("\r\nBox Visibility=");
		aString.Append(BoxVisibility);
		aString.Append("\r\nColor Theme=");
		aString.Append(ColorTheme);
		aString.Append("\r\n");
		// An IOException from the write is caught and ignored, so the caller is not told of it.
		try
		{
			aStream.Write(aString.ToString());
		}
		catch (System.IO.IOException ioe)
		{
		}
	}
	public virtual System.Collections.ArrayList submitPropertyNames()
	{
		// These are the same four names that propertyChange handles.
		System.Collections.ArrayList aList = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
		aList.Add("boxBackground");
		aList.Add("boxPosition");
		aList.Add("boxVisibility");
		aList.Add("colorTheme");
		
		return aList;
	}
}
}
