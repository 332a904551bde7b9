using System;
using System.Collections;
using System.IO;
using beltara.apps.dso.proxies;
using SaveRecallDispatcher = beltara.util.SaveRecallDispatcher;
namespace beltara.tds.util
{
	
	/// <summary> Extends a standard SaveRecallDispatch object to add support for naming save and recall files, as
	/// well as load/save default (i.e. last value) functionality.  Uses a Collections.ArrayList
	/// to track vaild setting file names.
	/// 
	/// </summary>
	public abstract class EnhancedSaveRecallDispatcher : SaveRecallDispatcher
	{
		virtual public bool IncludeScopeSettings
		{
			get
			{
				return includeScopeSettings;
			}
			
			set
			{
				this.includeScopeSettings = value;
			}
			
		}
		override public StreamReader Reader
		{
			get
			{
				// Points the base reader at the current recall selection first, so every read
				// follows the latest RecallName.
				setFileName(RecallName);
				return base.Reader;
			}
			
		}
		/// <summary> Gets the value of the 'recallName' property which allows bindable GUI objects
		/// to retrieve the current name of the recall file.
		/// </summary>
		virtual public System.String RecallName
		{
			get
			{
				return fieldRecallName;
			}
			
			set
			{
				
				// The field keeps the full name with ".ini", while the change event below carries
				// the name without it.
				System.String oldRecallName = this.fieldRecallName;
				this.fieldRecallName = value;
				System.String pcName;
				//If we're using the effectively ''empty'' entry at the head of the combobox...
				if (value.Equals("Default"))
				{
					pcName = value;
				}
				else
				{
					//we strip the .ini off the setups...so they don't get added twice...
					pcName = value.Substring(0, (value.IndexOf(".ini")) - (0));
				}
				
				// Listeners get the bare name so the GUI does not show the extension twice.
				firePropertyChange("recallName", oldRecallName, pcName);
			}
			
		}
		/// <summary> Gets the value of the 'saveName' property, which allows bindable GUI
		/// objects to retrieve the current name of the save file.
		/// </summary>
		virtual public System.String SaveName
		{
			get
			{
				return fieldSaveName;
			}
			
			set
			{
				
				System.String oldSaveName = this.fieldSaveName;
				this.fieldSaveName = value;
				firePropertyChange("saveName", oldSaveName, value);
			}
			
		}
		/// <summary> The scope system proxy (generic).
		/// 
		/// </summary>
		/// <returns> proxy interface with the generic scope system
		/// </returns>
		virtual protected internal SaveRecallSystemInterface SaveRecallProxy
		{
			get
			{
				return ScopeProxyRegistry.Registry.SaveRecallSystemProxy;
			}
			
		}
		
		/// <summary> Default Constructor for bean instantiation / serialization.</summary>
		public EnhancedSaveRecallDispatcher():base()
		{
			initialize();
		}
		
		/// <summary> Gets the set of valid setting file names.
		/// This property corresponds to the non Java bean getter method availableRecallNames().
		/// 
		/// </summary>
		/// <returns> ArrayList - array list of valid setting file names
		/// </returns>
		public virtual System.Collections.ArrayList availableRecallNames()
		{
			System.Collections.IEnumerator fileNames;
			// "Default" is always the first entry and stands for no file. The other entries are
			// lowercased directory names that contain ".ini" anywhere.
			System.Collections.ArrayList sl = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			System.String nextName;
			FileSystemInterface dspUtility = ScopeProxyRegistry.Registry.FileSystemProxy;
			// This changes the working directory of the shared file system proxy for every other
			// user of it.
			dspUtility.Cwd = getDirectory();
			//Get all the current settings in the directory
			fileNames = dspUtility.Dir.GetEnumerator();
			//Add an 'empty' entry to the collection
			sl.Add("Default");
			//Remove any entries that aren't .ini type files
			while (fileNames.MoveNext())
			{
				nextName = (System.String) fileNames.Current;
				// Names are lowercased so they match the lowercased name that propertyChange
				// builds before it calls Contains.
				nextName = nextName.ToLower();
				if (-1 != nextName.IndexOf(".ini"))
				{
					sl.Add(nextName);
				}
			}
			return sl;
		}
		
		/// <summary> Provides the name of the default setting string as defined in the
		/// properties file.
		/// 
		/// </summary>
		/// <returns> String -- the setting string from the properties file
		/// </returns>
		protected internal override System.String defaultSettingString()
		{
			// Resetting the names here means asking for the default settings also resets both
			// drop-downs.
			RecallName = "Default";
			SaveName = "setup1";
			return base.defaultSettingString();
		}
		
		/// <summary> Accessor method for directory member.
		/// 
		/// </summary>
		/// <returns> String representation of directory
		/// </returns>
		public override System.String getDirectory()
		{
			// The directory is resolved once and then cached. When not PcBased it stays null until
			// setDirectory is called.
			if (directory == null)
			{
				if (PcBased)
				{
					//Get home directory
					directory = System.Environment.CurrentDirectory;
					}
			}
			return directory;
		}
		
		/// <summary> Returns the member fileName.  The fileName is assigned by the various
		/// setRecallName and setSaveName setter methods.  The corresponding fileName
		/// is hooked to the bean properties of recallName and saveName.
		/// 
		/// This is a protected method to allow for subclasser override.
		/// 
		/// </summary>
		/// <returns> String representation of file name
		/// </returns>
		protected internal override System.String getFileName()
		{
			return fileName;
		}
		
		/// <summary> Called as the last step in the constructor, this method provides the
		/// subclass an opportunity to bootstrap itself, implementing any internal
		/// structures as needed.
		/// </summary>
		protected internal virtual void initialize()
		{
			// Scope-side .set files are left out unless a caller turns this on.
			IncludeScopeSettings = false;
			//Set up the drop downs to behave
			RecallName = "Default";
			SaveName = "setup1";
		}
		
		/// <summary> Determines whether the supplied string represents a valid scope
		/// file name.  Used by the setSaveName() method.
		/// 
		/// </summary>
		/// <param name="aString">a string to determine validity of a scope file name</param>
		/// <returns> 'true' if the supplied string is a valid file name
		/// </returns>
		protected internal virtual bool isValidFileName(System.String aString)
		{
			bool isValid = true;
			int strLength = aString.Length;
			// If the length is out of range, don't do all this...
			if (0 < strLength && strLength < 9)
			{
				char[] chars = aString.ToCharArray();
				// If we find any non-letter/digit characters, it must not be a valid name.
				for (int i = 0; i < strLength; i++)
				{
					if (!System.Char.IsLetterOrDigit(chars[i]))
					{
						isValid = false;
						break;
					}
				}
			}
			else
			{
				isValid = false;
			}
			return isValid;
		}
		
		/// <summary> Specializes the behavior of the processing to include support for name
		/// changes to the 'generic' bean properties.  Specifically, the
		/// 'saveName' and recallName properties.
		/// 
		/// </summary>
		/// <param name="event_sender">object that invoked this notification
		/// </param>
		/// <param name="evt">event that occurred
		/// </param>
		public override void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs evt)
		{
			
			System.String propertyName = evt.PropertyName;
			System.String newName = (System.String) evt.NewValue;
			ScopeSystemInterface dspSystem = ScopeProxyRegistry.Registry.ScopeSystemProxy;
			
			//Process a change to the save drop down
			if (propertyName.Equals("saveName"))
			{
				// The name is stored without ".ini"; saveState appends it.
				if (isValidFileName(newName))
				{
					SaveName = newName;
				}
				else
				{
					// On a rejected name, the current name is fired again with a null old value so
					// the bound GUI falls back to it, and the bell sounds.
					firePropertyChange("saveName", null, SaveName);
					dspSystem.setBell();
				}
			}
			//Process a change to the recall drop down
			else if (propertyName.Equals("recallName"))
			{
				//If it's not the empty one in the drop down...we need to
				//verify (or add on) the ini extension...
				if (!newName.Equals("Default"))
				{
					// The GUI supplies the bare name, so ".ini" is added back and the result
					// lowercased to match availableRecallNames. For example, "Setup1" becomes
					// "setup1.ini".
					newName = (newName + ".ini").ToLower();
				}
				// On a PC any name is accepted without checking that the file exists.
				if (availableRecallNames().Contains(newName) || PcBased)
				{
					RecallName = newName;
				}
				else
				{
					// On a rejected name the GUI is reset to the last accepted recall name.
					firePropertyChange("recallName", null, RecallName);
					dspSystem.setBell();
				}
			}
			else
			{
				base.propertyChange(event_sender, evt);
			}
		}
		
		/// <summary> If a .ini is specified, recall the scope-side instrument settings.
		/// 
		/// If 'IncludeScopeSettings' is set, also attempt to recall a .set file
		/// representing the physical state of the scope, but only if a .ini file is
		/// recalled.
		/// </summary>
		public override void  recallState()
		{
			// "Default" loads the built-in default state instead of reading a file.
			if (RecallName.Equals("Default"))
			{
				recallDefaultState();
				}
			else
			{
				base.recallState();
			}
			// The scope .set recall runs after the .ini recall, and only when RecallName has a
			// dot. "Default" has none, so it never recalls a .set file.
			if (IncludeScopeSettings)
			{
				FileSystemInterface dspUtility;
				System.String fileName;
				int index = RecallName.IndexOf(".");
				if (-1 != index)
				{
					// The text before the first dot is the base name. For example, "setup1.ini"
					// gives the .set file "setup1.set".
					fileName = RecallName.Substring(0, (index) - (0));
					try
					{
						if (PcBased)
						{
							//Setup path, in case directory doesn't have the trailing File.separator...
							System.Text.StringBuilder path = new System.Text.StringBuilder(getDirectory());
							// Adds a separator only when the directory does not already end with
							// one, so "C:\\dir" and "C:\\dir\\" both give "C:\\dir\\setup1.set".
							if (!path.ToString().Substring(path.Length - 1).Equals(System.IO.Path.DirectorySeparatorChar.ToString()))
							{
								path.Append(System.IO.Path.DirectorySeparatorChar.ToString());
							}
							
							SaveRecallProxy.recallSetup(path.ToString() + fileName + ".set");
						}
						else
						{
							// On the instrument, the file system proxy's working directory is set
							// first and the .set name is passed without a path.
							dspUtility = ScopeProxyRegistry.Registry.FileSystemProxy;
							dspUtility.Cwd = getDirectory();
							SaveRecallProxy.recallSetup(fileName + ".set");
						}
					}
					catch (System.Exception)
					{
						// A failed .set recall is only logged; the .ini recall that came before it
						// stays in effect.
						System.Console.Error.WriteLine("TDS setup file: " + fileName + " not found");
					}
				}
			}
		}
		
		/// <summary> Extends base to support instrument side save / recall.</summary>
		public override void  saveState()
		{
			// The file name must be set before base.saveState, which writes to getFileName().
			setFileName(SaveName + ".ini");
			base.saveState();
			
			// The .set save runs after the .ini save. If it fails, the .ini file is already
			// written.
			if (IncludeScopeSettings)
			{
				try
				{
					FileSystemInterface dspUtility;
					if (PcBased)
					{
						//Setup path, in case directory doesn't have the trailing File.separator...
						System.Text.StringBuilder path = new System.Text.StringBuilder(getDirectory());
						if (!path.ToString().Substring(path.Length - 1).Equals(System.IO.Path.DirectorySeparatorChar.ToString()))
						{
							path.Append(System.IO.Path.DirectorySeparatorChar.ToString());
						}
						
						SaveRecallProxy.saveSetup(path.ToString() + SaveName + ".set");
					}
					else
					{
						dspUtility = ScopeProxyRegistry.Registry.FileSystemProxy;
						dspUtility.Cwd = getDirectory();
						SaveRecallProxy.saveSetup(SaveName + ".set");
					}
				}
				catch (System.Exception)
				{
					// Failures here are only logged and are not passed on to the caller.
					System.Console.Error.WriteLine("failed to save TDS setup file: " + SaveName);
				}
			}
		}
		
		/// <summary> Mutator method for directory member.
		/// 
		/// </summary>
		/// <param name="newValue">dir value to be set
		/// </param>
		public virtual void  setDirectory(System.String newValue)
		{
			directory = newValue;
		}
		
		/// <summary> Mutator method for fileName member.
		/// 
		/// </summary>
		/// <param name="newValue">file name to be set
		/// </param>
		protected internal virtual void  setFileName(System.String newValue)
		{
			fileName = newValue;
		}
		
		/// <summary> Defines the set of relevent property names that subclasser can
		/// reference to hook GUI objects to This is a protected method to allow for
		/// subclasser override.  The set is an array of strings, thus to redefine
		/// the set, override this method to return a new array of string.
		/// 
		/// </summary>
		/// <returns> ArrayList - new list including save / recall support property names
		/// </returns>
		override public System.Collections.ArrayList submitPropertyNames()
		{
			// Send a string array of available properties
			System.Collections.ArrayList psl = base.submitPropertyNames();
			// These names must match the property names used in firePropertyChange and
			// propertyChange.
			psl.Add("saveName");
			psl.Add("recallName");
			return psl;
		}
		protected internal System.String fieldRecallName;
		protected internal System.String fieldSaveName;
		private System.String directory;
		private System.String fileName;
		private bool includeScopeSettings;
	}
}
