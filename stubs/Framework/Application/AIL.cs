// Stand-in for the oscilloscope host's application interface layer (Zalrotor.Scope.Applications.AILClassLibrary):
// the host object the applications talk to (AILClass), the base class of a hosted application, and the menu
// item an application hands to the host to merge into the host's menu.
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.RG;
using Zalrotor.Scope.Applications.Util;
using Zalrotor.Scope.Applications.WDM;

namespace Zalrotor.Scope.Applications.AILClassLibrary
{
	/// <summary>The host: its main form, the registered applications, the one sequencer, waveform data manager
	/// and report generators.</summary>
	public class AILClass
	{
		private static readonly AILClass instance = new AILClass();
		private readonly Hashtable applications = new Hashtable();
		private readonly Hashtable reportGenerators = new Hashtable();
		private readonly Sequencer sequencer = new Sequencer();
		private MWDM wdm;

		public static AILClass Instance { get { return instance; } }

		/// <summary>The host's main window; set by the host program.</summary>
		public Form ParentForm { get; set; }

		/// <summary>True while the application is driven remotely (GPIB), false after a local menu click.</summary>
		public bool RemoteApp { get; set; }

		public Sequencer Sequencer { get { return sequencer; } }

		public Form getParentForm()
		{
			return ParentForm;
		}

		/// <summary>Makes an application known to the host under its name.</summary>
		public void RegisterApplication(AbstractBeltaraApplication application)
		{
			applications[application.Name] = application;
		}

		public AbstractBeltaraApplication GetApplication(string appName)
		{
			return (AbstractBeltaraApplication)applications[appName];
		}

		/// <summary>Creates the application's control window (the class GetControlWindowNameSpace() names, from the
		/// assembly GetControlWindowName() names or one already loaded) on first use, and shows it on the host's
		/// main form. Returns 1 on success, 0 otherwise.</summary>
		public int ActivateApplication(string appName)
		{
			AbstractBeltaraApplication application = GetApplication(appName);
			if (application == null)
			{
				return 0;
			}
			try
			{
				Control window = application.GetControlWindow();
				if (window == null || window.IsDisposed)
				{
					Type type = FindControlWindowType(application.GetControlWindowName(), application.GetControlWindowNameSpace());
					if (type == null)
					{
						return 0;
					}
					window = (Control)Activator.CreateInstance(type);
					application.SetControlWindow(window);
				}
				ShowControlWindow(window);
				return 1;
			}
			catch (Exception e)
			{
				Trace.WriteLine(e);
				Console.Error.WriteLine("ActivateApplication(" + appName + "): " + e);
				return 0;
			}
		}

		/// <summary>The host's remote path: a remote client writes an application's variable; the host marks the
		/// application remote, activates it, keeps the new value in its variable table (a variable never written
		/// holds "") and passes the change on.</summary>
		public void SendGPIBEvent(string appName, string variable, string newValue)
		{
			AbstractBeltaraApplication application = GetApplication(appName);
			if (application == null)
			{
				return;
			}
			RemoteApp = true;
			application.Activate();
			string oldValue = AILRemoteVariableDispatcher.RemoteDispatcher.GetValue(variable) ?? "";
			AILRemoteVariableDispatcher.RemoteDispatcher.SetValue(variable, newValue);
			application.SendGPIBEvent(variable, oldValue, newValue);
		}

		public MWDM GetManagedWDMInstance()
		{
			lock (this)
			{
				if (wdm == null)
				{
					wdm = new MWDM();
					wdm.MWDMInitialize();
				}
				return wdm;
			}
		}

		public RGMgd GetReportGeneratorInstance(string appName)
		{
			lock (reportGenerators)
			{
				RGMgd rg = (RGMgd)reportGenerators[appName];
				if (rg == null)
				{
					rg = new RGMgd();
					rg.InitRG(appName);
					reportGenerators[appName] = rg;
				}
				return rg;
			}
		}

		private static Type FindControlWindowType(string assemblyPath, string typeName)
		{
			if (!string.IsNullOrEmpty(assemblyPath) && File.Exists(assemblyPath))
			{
				Type type = Assembly.LoadFrom(assemblyPath).GetType(typeName);
				if (type != null)
				{
					return type;
				}
			}
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(typeName);
				if (type != null)
				{
					return type;
				}
			}
			if (!string.IsNullOrEmpty(assemblyPath))
			{
				// Not installed at the host's path: look for the assembly beside the host program.
				string local = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(assemblyPath.Replace('\\', '/')));
				if (File.Exists(local))
				{
					return Assembly.LoadFrom(local).GetType(typeName);
				}
			}
			return null;
		}

		private void ShowControlWindow(Control window)
		{
			Form parent = ParentForm;
			Form form = window as Form;
			if (form != null)
			{
				if (parent != null && form.Owner == null && form.TopLevel)
				{
					form.Owner = parent;
				}
				form.Show();
				form.BringToFront();
			}
			else
			{
				if (parent != null && window.Parent != parent)
				{
					window.Dock = DockStyle.Fill;
					parent.Controls.Add(window);
				}
				window.Visible = true;
				window.BringToFront();
			}
		}
	}

	/// <summary>Base class of an application the host runs.</summary>
	public abstract class AbstractBeltaraApplication
	{
		private string name;
		private Control controlWindow;

		public string Name { get { return name; } }

		public void SetName(string appName)
		{
			name = appName;
		}

		/// <summary>The control window the host created for this application, or null before activation.</summary>
		public Control GetControlWindow()
		{
			return controlWindow;
		}

		internal void SetControlWindow(Control window)
		{
			controlWindow = window;
		}

		public virtual bool AppPermanent { get { return false; } }
		public virtual void Activate() { }
		public virtual void Deactivate() { }
		public virtual string GetControlWindowName() { return null; }
		public virtual string GetControlWindowNameSpace() { return null; }
		public virtual bool SaveState(string p_strippedFilename) { return false; }
		public virtual bool RecallState(string p_strippedFilename) { return false; }
		public virtual bool RecallDefaultState() { return false; }
		public virtual ArrayList GetAppsMenuItems() { return new ArrayList(); }
		public virtual void SendGPIBEvent(string variableName, string oldValue, string newValue) { }
		protected virtual void initializeGUI() { }
		protected virtual void initializeModelObjects() { }
		protected virtual void validateApplication() { }
	}

	/// <summary>An application's menu tree and the names of the host's top-level menus it merges into.</summary>
	public class BeltaraMenuItem
	{
		private readonly MainMenu menu;
		private readonly ArrayList hostButtonNames;

		public BeltaraMenuItem(MainMenu menu, ArrayList hostButtonNames)
		{
			this.menu = menu;
			this.hostButtonNames = hostButtonNames;
		}

		public MainMenu Menu { get { return menu; } }
		public ArrayList HostButtonNames { get { return hostButtonNames; } }

		/// <summary>Moves the menu's items (with their children and click handlers) under the host's top-level
		/// items named by HostButtonNames, creating those on the host menu when missing.</summary>
		public void MergeInto(MainMenu hostMenu)
		{
			MenuItem[] items = new MenuItem[menu.MenuItems.Count];
			menu.MenuItems.CopyTo(items, 0);
			menu.MenuItems.Clear();
			foreach (string buttonName in hostButtonNames)
			{
				MenuItem top = null;
				foreach (MenuItem existing in hostMenu.MenuItems)
				{
					if (existing.Text == buttonName)
					{
						top = existing;
					}
				}
				if (top == null)
				{
					top = hostMenu.MenuItems.Add(buttonName);
				}
				foreach (MenuItem item in items)
				{
					top.MenuItems.Add(item);
				}
			}
		}
	}
}
