// Stand-in for the oscilloscope's host program: the start. It does the host's part and no more: it loads the
// simulated instrument, creates the registry and device, the main form (the applications' parent form) and the
// application, and merges the application's menu items into its menu. A click on them goes to the application,
// which asks the host (AILClass.ActivateApplication) to create and show its control window.
using System;
using System.Windows.Forms;
using beltara.api.gpib;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.PWR.View;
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

		/// <summary>The host's main window.</summary>
		private class MainWindow : Form, IBeltaraScope
		{
			public MainWindow()
			{
				Text = "Oscilloscope";
				Size = new System.Drawing.Size(1024, 768);
				Menu = new MainMenu();
			}

			public void ShowHelpByContextID(string p_strHelpFile, string p_strContextID)
			{
				LastHelpFile = p_strHelpFile;
				LastHelpContextID = p_strContextID;
				Help.ShowHelp(this, p_strHelpFile, HelpNavigator.TopicId, p_strContextID);
			}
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
