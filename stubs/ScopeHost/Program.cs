// Stand-in for the oscilloscope's host program: the start. It does the host's part and no more: it loads the
// simulated instrument, creates the registry and device, the main form (the applications' parent form) and the
// application, and merges the application's menu items into its menu. A click on them goes to the application,
// which asks the host (AILClass.ActivateApplication) to create and show its control window. Its File menu saves
// and recalls the application's setup; Utilities > Remote Variable writes a remote variable as a remote client does
// and lists what the application sends back.
using System;
using System.IO;
using System.Windows.Forms;
using beltara.api.gpib;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.PWR.View;
using Zalrotor.Scope.Applications.Util;
using Zalrotor.Scope.UI.Interface;

namespace ScopeHost
{
	/// <summary>The host's setup, shared by the program and the tests.</summary>
	public static class Host
	{
		public static Form MainForm { get; private set; }
		public static PWRBeltaraApplication Application { get; private set; }

		/// <summary>The help file and topic the main window was last asked to show.</summary>
		public static string LastHelpFile { get; private set; }
		public static string LastHelpContextID { get; private set; }

		/// <summary>Loads the instrument's waveforms from the folder, creates the registry, device, main form and
		/// application, and puts the application's menu items on the main form's menu.</summary>
		public static PWRBeltaraApplication Setup(string waveformFolder)
		{
			SimulatedInstrument.Load(waveformFolder);
			beltara.apps.dso.proxies.ScopeProxyRegistry.createTDSProxies();

			// The firmware settings of the instrument the host runs on.
			string[] identity = new GpibDevice(null, 0).getReplyForQuery("*IDN?").Split(',');
			BeltaraISWDMgr.SetFeature("Performance DPO Firmware", "MODEL", identity[0].Substring(identity[0].IndexOf('/') + 1));
			BeltaraISWDMgr.SetFeature("Performance DPO Firmware", "BANDWIDTH", "10");

			MainForm = new MainWindow();
			AILClass.Instance.ParentForm = MainForm;

			// This host runs on a PC, not on the instrument.
			Zalrotor.Scope.Applications.PWR.PWR2App.RunningOnPC = true;
			Application = new PWRBeltaraApplication();
			BeltaraISWDMgr.SetFeature(Application.Name, "VERSION", typeof(PWRBeltaraApplication).Assembly.GetName().Version.ToString());
			AILClass.Instance.RegisterApplication(Application);
			foreach (BeltaraMenuItem item in Application.GetAppsMenuItems())
			{
				item.MergeInto(MainForm.Menu);
			}
			return Application;
		}

		/// <summary>File > Save Setup: the application saves its part of the setup as "&lt;setup&gt;_&lt;its name&gt;.xml".</summary>
		public static void SaveSetup(string path)
		{
			Application.SaveState(Path.ChangeExtension(path, null));
		}

		/// <summary>File > Recall Setup. Returns null, or why the setup could not be recalled.</summary>
		public static string RecallSetup(string path)
		{
			try
			{
				Application.RecallState(Path.ChangeExtension(path, null));
				return null;
			}
			catch (Exception e)
			{
				return e.Message;
			}
		}

		/// <summary>File > Default Setup.</summary>
		public static void DefaultSetup()
		{
			Application.RecallDefaultState();
		}

		/// <summary>A remote client writes the application's variable.</summary>
		public static void SetRemoteVariable(string name, string value)
		{
			AILClass.Instance.SendGPIBEvent(Application.Name, name, value);
		}

		/// <summary>The value the variable holds (the last one the application sent or a client wrote), or null.</summary>
		public static string RemoteVariable(string name)
		{
			return AILRemoteVariableDispatcher.RemoteDispatcher.GetValue(name);
		}

		/// <summary>The host's main window.</summary>
		private class MainWindow : Form, IBeltaraScope
		{
			public MainWindow()
			{
				Text = "Oscilloscope";
				Size = new System.Drawing.Size(1024, 768);
				Menu = new MainMenu();
				MenuItem file = Menu.MenuItems.Add("&File");
				file.MenuItems.Add("&Save Setup...", delegate
				{
					using (SaveFileDialog d = new SaveFileDialog { Filter = "Setup files (*.set)|*.set" })
						if (d.ShowDialog(this) == DialogResult.OK) SaveSetup(d.FileName);
				});
				file.MenuItems.Add("&Recall Setup...", delegate
				{
					using (OpenFileDialog d = new OpenFileDialog { Filter = "Setup files (*.set)|*.set", CheckFileExists = false })
					{
						string error = d.ShowDialog(this) == DialogResult.OK ? RecallSetup(d.FileName) : null;
						if (error != null) MessageBox.Show(this, error, "Recall Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				});
				file.MenuItems.Add("&Default Setup", delegate { DefaultSetup(); });
				Menu.MenuItems.Add("&Utilities").MenuItems.Add("&Remote Variable...", delegate { new RemoteVariableWindow().Show(this); });
			}

			public void ShowHelpByContextID(string p_strHelpFile, string p_strContextID)
			{
				LastHelpFile = p_strHelpFile;
				LastHelpContextID = p_strContextID;
				Help.ShowHelp(this, p_strHelpFile, HelpNavigator.TopicId, p_strContextID);
			}
		}
	}

	/// <summary>Writes a remote variable by name and value and lists what the application sends back.</summary>
	class RemoteVariableWindow : Form
	{
		readonly TextBox sent = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
		readonly Action<string, string, string> onVariable;

		public RemoteVariableWindow()
		{
			Text = "Remote Variable";
			Size = new System.Drawing.Size(480, 360);
			TextBox name = new TextBox { Width = 160 }, value = new TextBox { Width = 160 };
			Button send = new Button { Text = "Send" };
			send.Click += delegate { Host.SetRemoteVariable(name.Text, value.Text); };
			FlowLayoutPanel line = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
			line.Controls.AddRange(new Control[] { new Label { Text = "Name", AutoSize = true }, name, new Label { Text = "Value", AutoSize = true }, value, send });
			Controls.Add(sent);
			Controls.Add(line);
			AcceptButton = send;
			onVariable = (n, o, v) => BeginInvoke((MethodInvoker)delegate { sent.AppendText(n + " = " + v + Environment.NewLine); });
			AILRemoteVariableDispatcher.RemoteDispatcher.VariableChanged += onVariable;
			FormClosed += delegate { AILRemoteVariableDispatcher.RemoteDispatcher.VariableChanged -= onVariable; };
		}
	}

	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			int at = Array.IndexOf(args, "--waveforms");
			if (at < 0 || at + 1 >= args.Length)
			{
				Console.Error.WriteLine("usage: ScopeHost --waveforms DIR   (DIR holds CH1.csv ... CH4.csv, REF1.csv ... REF4.csv)");
				return 2;
			}
			Host.Setup(args[at + 1]);
			System.Windows.Forms.Application.Run(Host.MainForm);
			// Ends at once: left to the runtime's shutdown, Mono finalizes the windows' drawing buffers after the
			// display connection is closed and fails.
			Environment.Exit(0);
			return 0;
		}
	}
}
