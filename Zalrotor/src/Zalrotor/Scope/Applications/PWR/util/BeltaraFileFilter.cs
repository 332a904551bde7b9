using System;
using System.Collections;
using System.IO;

namespace Zalrotor.Scope.Applications.PWR.util
{
	/// <summary> A convenience implementation of FileFilter that filters out
	/// all files except for those type extensions that it knows about.
	/// 
	/// Extensions are of the type ".foo", which is typically found on
	/// Windows and Unix boxes, but not on Macinthosh. Case is ignored.
	/// </summary>
	public class BeltaraFileFilter
	{
		/// <summary>
		/// Setting this clears the cached description so the next getDescription call rebuilds it
		/// with or without the extension list.
		/// </summary>
		public virtual bool ExtensionListInDescription
		{
			get
			{
				return useExtensionsInDescription;
			}			
			set
			{
				useExtensionsInDescription = value;
				fullDescription = null;
			}
			
		}
		protected internal System.Collections.Hashtable filters = null;
		protected internal System.String description = null;
		protected internal System.String fullDescription = null;
		protected internal bool useExtensionsInDescription = true;
		
		/// <summary> Creates a file filter. If no filters are added, then all
		/// files are accepted.
		/// 
		/// </summary>
		/// <seealso cref="void addExtension">
		/// </seealso>
		public BeltaraFileFilter()
		{
			// Starts with an empty synchronized table, so accept rejects every plain file until an
			// extension is added; directories are still accepted.
			this.filters = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
		}
		
		/// <summary> Creates a file filter that accepts files with the given extension.
		/// Example: new Filter("jpg");
		/// 
		/// </summary>
		/// <seealso cref="void addExtension">
		/// </seealso>
		public BeltaraFileFilter(System.String[] filters):this(filters, null)
		{
		}
		
		/// <summary> Creates a file filter from the given string array.
		/// Example: Filter(String{"gif", "jpg"});
		/// 
		/// </summary>
		/// <seealso cref="void addExtension">
		/// </seealso>
		public BeltaraFileFilter(System.String[] filters, System.String description):this()
		{
			for (int i = 0; i < filters.Length; i++)
			{
				// add filters one by one
				addExtension(filters[i]);
			}
			if (description != null)
			{
				setDescription(description);
			}
		}
		
		/// <summary> Creates a file filter that accepts the given file type.
		/// Example: new Filter("jpg", "JPEG Image Images");
		/// 
		/// </summary>
		/// <seealso cref="void addExtension">
		/// </seealso>
		public BeltaraFileFilter(System.String extension):this(extension, null)
		{
		}
		
		/// <summary> Creates a file filter that accepts the given file type and
		/// adds a description that may be used by the file chooser.
		/// Example: new Filter("jpg", "JPEG Image Images");
		/// 
		/// </summary>
		/// <seealso cref="void addExtension">
		/// </seealso>
		public BeltaraFileFilter(System.String extension, System.String description):this()
		{
			if (extension != null)
			{
				addExtension(extension);
			}
			if (description != null)
			{
				setDescription(description);
			}
		}
		
		
		/// <summary> Return true if this file should be shown in the directory pane,
		/// false  if it shouldn't.
		/// 
		/// Files that begin with "." are ignored.
		/// 
		/// </summary>
		/// <seealso cref="getExtension">
		/// </seealso>
		/// <seealso cref="FileFilter.accepts">
		/// </seealso>
		public bool accept(System.IO.FileInfo f)
		{
			if (f != null)
			{
				if (System.IO.Directory.Exists(f.FullName))
				{
					return true;
				}
				System.String extension = getExtension(f);
				// Keys are stored lower-cased and getExtension lower-cases too, so matching
				// ignores case. Only key presence matters; the stored value is just this filter.
				if (extension != null && filters[getExtension(f)] != null)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary> Adds a filetype "dot" extension to filter against.
		/// 
		/// For example: the following code will create a filter that filters
		/// out all files except those that end in ".jpg" and ".tif":
		/// 
		/// Filter filter = new Filter();
		/// filter.addExtension("jpg");
		/// filter.addExtension("tif");
		/// 
		/// </summary>
		public virtual void  addExtension(System.String extension)
		{
			if (filters == null)
			{
				// Recreates the table if a subclass or caller has set it to null.
				filters = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable(5));
			}
			// Adding an existing extension again just overwrites the same key, so duplicates are
			// harmless. It also drops the cached description so the new extension shows up.
			filters[extension.ToLower()] = this;
			fullDescription = null;
		}
		
		/// <summary> Removes a filetype "dot" extension from being filtered against.
		/// 
		/// For example: the following code will remove the filter that filters
		/// out all files except those that end in ".jpg" and ".tif":
		/// 
		/// Filter filter = new Filter();
		/// filter.removeExtension("jpg");
		/// filter.removeExtension("tif");
		/// 
		/// </summary>
		public virtual void  removeExtension(System.String extension)
		{
			extension = extension.ToLower();
			if (filters.ContainsKey(extension))
			{
				filters.Remove(extension);
			}
		}
		
		/// <summary> Return the human readable description of this filter. For
		/// example: "JPEG and GIF Image Files (*.jpg, *.gif)"
		/// 
		/// </summary>
		/// <seealso cref="void setDescription">
		/// </seealso>
		/// <seealso cref="void setExtensionListInDescription">
		/// </seealso>
		/// <seealso cref="Boolean isExtensionListInDescription">
		/// </seealso>
		public System.String getDescription()
		{
			// The description is built lazily and cached. Every setter that changes its inputs
			// must reset fullDescription to null.
			if (fullDescription == null)
			{
				// The extension list is appended when there is no description, or when the list is
				// switched on. With no extensions at all, the result is "(*)" or "<description>
				// (*)".
				if (description == null || ExtensionListInDescription)
				{
					fullDescription = (description == null) ? "(*" : description + " (*";
					// build the description from the extension list
					System.Collections.IEnumerator extensions = filters.Keys.GetEnumerator();
					if (extensions.MoveNext())
					{
						fullDescription += "." + ((System.String) extensions.Current);
						while (extensions.MoveNext())
						{
							fullDescription += ", " + ((System.String) extensions.Current);
						}
					}
					fullDescription += ")";
				}
				else
				{
					fullDescription = description;
				}
			}
			return fullDescription;
		}
		
		
		/// <summary> Return the extension portion of the file's name .
		/// 
		/// </summary>
		/// <seealso cref="getExtension">
		/// </seealso>
		/// <seealso cref="FileFilter.accept">
		/// </seealso>
		public virtual System.String getExtension(System.IO.FileInfo f)
		{
			if (f != null)
			{
				System.String filename = f.Name;
				int i = filename.LastIndexOf('.');
				// i > 0 rejects names whose only dot comes first, such as ".profile". i < Length -
				// 1 rejects a trailing dot. Both cases return null. For example, "Data.CSV" gives
				// "csv", and "a.b.txt" gives "txt".
				if (i > 0 && i < filename.Length - 1)
				{
					return filename.Substring(i + 1).ToLower();
				}
			}
			return null;
		}
		
		/// <summary> Sets the human readable description of this filter.
		/// 
		/// </summary>
		/// <seealso cref="getDescription">
		/// </seealso>
		public virtual void  setDescription(System.String description)
		{
			this.description = description;
			fullDescription = null;
		}
	}
}
