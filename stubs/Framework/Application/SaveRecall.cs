// Stand-in for the oscilloscope host's setup save/recall service (Zalrotor.Scope.Applications.AILClassLibrary:
// SaveRecallDispatcher, SaveRecallXmlUtility, ISaveRecall): each registered object writes and reads its own
// section of one XML setup file per application.
using System.Collections;
using System.Xml;

namespace Zalrotor.Scope.Applications.AILClassLibrary
{
	/// <summary>An object whose settings are saved in and recalled from the application's setup file.</summary>
	public interface ISaveRecall
	{
		void SetProperties(XmlDocument srXmlDocument);
		void SetDefaultProperties(XmlDocument srXmlDocument);
		void LoadProperties(XmlDocument srXmlDocument);
	}

	/// <summary>Saves and recalls the setup of an application through its registered ISaveRecall objects.</summary>
	public class SaveRecallDispatcher
	{
		/// <summary>The file name in use while the default setup is recalled.</summary>
		public const string DefaultFilename = "Default";

		private static readonly SaveRecallDispatcher instance = new SaveRecallDispatcher();
		private readonly Hashtable objects = new Hashtable();

		public static SaveRecallDispatcher Instance { get { return instance; } }

		/// <summary>The setup file SaveState writes and RecallState reads.</summary>
		public string Filename { get; set; }

		public void AddSaveRecallObject(string appName, ISaveRecall saveRecallObject)
		{
			ArrayList list = (ArrayList)objects[appName];
			if (list == null)
			{
				list = new ArrayList();
				objects[appName] = list;
			}
			if (!list.Contains(saveRecallObject))
			{
				list.Add(saveRecallObject);
			}
		}

		public void SaveState(string appName)
		{
			XmlDocument document = NewDocument(appName);
			foreach (ISaveRecall o in ObjectsOf(appName))
			{
				o.SetProperties(document);
			}
			document.Save(Filename);
		}

		public void RecallState(string appName)
		{
			XmlDocument document = new XmlDocument();
			document.Load(Filename);
			foreach (ISaveRecall o in ObjectsOf(appName))
			{
				o.LoadProperties(document);
			}
		}

		public void RecallDefaultState(string appName)
		{
			Filename = DefaultFilename;
			XmlDocument document = NewDocument(appName);
			foreach (ISaveRecall o in ObjectsOf(appName))
			{
				o.SetDefaultProperties(document);
			}
			foreach (ISaveRecall o in ObjectsOf(appName))
			{
				o.LoadProperties(document);
			}
		}

		private ArrayList ObjectsOf(string appName)
		{
			ArrayList list = (ArrayList)objects[appName];
			return list == null ? new ArrayList() : new ArrayList(list);
		}

		private static XmlDocument NewDocument(string appName)
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("Setup");
			root.SetAttribute("Application", appName);
			document.AppendChild(root);
			return document;
		}
	}

	/// <summary>Sections and key/value pairs of a setup document:
	/// &lt;Setup&gt;&lt;Section Name=".."&gt;&lt;Value Key=".."&gt;text&lt;/Value&gt;...</summary>
	public static class SaveRecallXmlUtility
	{
		private const string SectionTag = "Section";
		private const string ValueTag = "Value";

		/// <summary>Returns the named section, adding it (empty) when the document has none.</summary>
		public static XmlElement CreateSection(XmlDocument document, string name)
		{
			XmlElement section = GetSection(document, name);
			if (section != null)
			{
				return section;
			}
			XmlElement root = document.DocumentElement;
			if (root == null)
			{
				root = document.CreateElement("Setup");
				document.AppendChild(root);
			}
			section = document.CreateElement(SectionTag);
			section.SetAttribute("Name", name);
			root.AppendChild(section);
			return section;
		}

		/// <summary>The named section, or null.</summary>
		public static XmlElement GetSection(XmlDocument document, string name)
		{
			XmlElement root = document.DocumentElement;
			if (root == null)
			{
				return null;
			}
			foreach (XmlNode node in root.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element != null && element.Name == SectionTag && element.GetAttribute("Name") == name)
				{
					return element;
				}
			}
			return null;
		}

		public static bool SetValue(XmlDocument document, XmlElement section, string key, string value)
		{
			if (section == null || key == null)
			{
				return false;
			}
			XmlElement entry = Find(section, key);
			if (entry == null)
			{
				entry = document.CreateElement(ValueTag);
				entry.SetAttribute("Key", key);
				section.AppendChild(entry);
			}
			entry.InnerText = value == null ? "" : value;
			return true;
		}

		/// <summary>The value stored under the key, or null.</summary>
		public static string GetValue(XmlElement section, string key)
		{
			XmlElement entry = section == null ? null : Find(section, key);
			return entry == null ? null : entry.InnerText;
		}

		private static XmlElement Find(XmlElement section, string key)
		{
			foreach (XmlNode node in section.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element != null && element.Name == ValueTag && element.GetAttribute("Key") == key)
				{
					return element;
				}
			}
			return null;
		}
	}
}
