using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using beltara.api.gpib;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.View;
using Zalrotor.Scope.Applications.Util;
using Xunit;

namespace PWR.Tests
{
    /// <summary>The harness the scope tests share: the start's setup on its own UI thread as the program runs it, the
    /// application's control window opened from the host's menu as the user opens it, the dialogs the application
    /// opens answered with OK and their text kept; and the small helpers the tests use (waveform files, fields,
    /// remote variables, shown values).</summary>
    static class Host
    {
        static Thread answer;
        public static readonly List<string> Dialogs = new List<string>();

        /// <summary>Starts the host on the waveform files (the first time) or loads them into its instrument, and answers
        /// the dialogs from now on.</summary>
        public static void Load(string dir)
        {
            if (ScopeHost.Host.MainForm == null)
            {
                // The UI thread is ready once its message loop runs (its first Idle): before that, under Mono, the
                // main form's handle may exist before the form knows its thread, and Invoke would run the call on
                // the calling thread.
                ManualResetEvent looping = new ManualResetEvent(false);
                Thread ui = new Thread(() =>
                {
                    ScopeHost.Host.Setup(dir);
                    EventHandler first = null;
                    first = (s, e) => { System.Windows.Forms.Application.Idle -= first; looping.Set(); };
                    System.Windows.Forms.Application.Idle += first;
                    System.Windows.Forms.Application.Run(ScopeHost.Host.MainForm);
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.IsBackground = true;
                ui.Start();
                Assert.True(looping.WaitOne(60000), "the host's UI thread did not start");
            }
            else
            {
                SimulatedInstrument.Load(dir);
            }
            if (answer == null)
            {
                On(() => System.Windows.Forms.Application.ThreadException += (sender, e) => { lock (Dialogs) Dialogs.Add("exception: " + e.Exception); });
                answer = new Thread(AnswerDialogs);
                answer.IsBackground = true;
                answer.Start();
            }
        }

        /// <summary>Loads the waveform files (see Load), opens the control window from the
        /// host's menu if it is not open yet and forgets the dialogs shown so far.</summary>
        public static void Start(string dir)
        {
            Load(dir);
            if (ScopeHost.Host.Application.GetControlWindow() == null)
            {
                On(() => Menu("&Power Analysis").PerformClick());
            }
            Assert.NotNull(ScopeHost.Host.Application.GetControlWindow());
            bool elsewhere = true;
            On(() => elsewhere = Window.InvokeRequired);
            Assert.False(elsewhere, "the window belongs to another thread than the host's");
            lock (Dialogs) Dialogs.Clear();
        }

        public static PWRAppCW Window { get { return (PWRAppCW)ScopeHost.Host.Application.GetControlWindow(); } }

        public static void On(Action action)
        {
            ScopeHost.Host.MainForm.Invoke(action);
        }

        public static void Wait(Func<bool> done, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                lock (Dialogs) Assert.True(DateTime.Now < end, "timed out; dialogs: " + string.Join(" | ", Dialogs));
                Thread.Sleep(50);
            }
        }

        /// <summary>Selects the measurement (if named) as the Select tab's button does, lets the caller configure
        /// it, presses Single and waits until the sequence is over.</summary>
        public static void Single(string measurement, Action configure)
        {
            if (measurement != null) On(() => PWR2App.Application.PWRMeasurementController.MeasurementName = measurement);
            if (configure != null) On(configure);
            On(() => Click(Window.AppSequencerControl.SingleBtnHandle));
            Thread.Sleep(200);
            Wait(() => !PWR2App.Application.Sequencer.isSequencing(), 120);
            On(() => { });
        }

        /// <summary>Runs an action on the UI thread that ends with a dialog; returns the dialog's text.</summary>
        public static string Show(Action action)
        {
            lock (Dialogs) Dialogs.Clear();
            ScopeHost.Host.MainForm.BeginInvoke(action);
            Wait(() => { lock (Dialogs) return Dialogs.Count > 0; }, 30);
            lock (Dialogs) return string.Join("\n", Dialogs);
        }

        /// <summary>Answers the application's dialogs with OK and the platform's own message boxes (Mono's help
        /// viewer reports through one) with OK, keeping their text.</summary>
        static void AnswerDialogs()
        {
            while (true)
            {
                Thread.Sleep(100);
                try
                {
                    ScopeHost.Host.MainForm.BeginInvoke((Action)(() =>
                    {
                        List<Form> open = new List<Form>();
                        foreach (Form f in System.Windows.Forms.Application.OpenForms) open.Add(f);
                        foreach (Form f in open)
                        {
                            if (!f.Visible) continue;
                            if (f.GetType().Name == "MessageBoxForm")
                            {
                                lock (Dialogs) Dialogs.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                                f.DialogResult = DialogResult.OK;
                                continue;
                            }
                            if (f.GetType().Name != "MessageForm") continue;
                            StringBuilder text = new StringBuilder();
                            foreach (Control c in f.Controls) if (c is Label) text.Append(c.Text);
                            lock (Dialogs) Dialogs.Add(text.ToString());
                            ((Button)f.AcceptButton).PerformClick();
                        }
                    }));
                }
                catch (Exception) { }
            }
        }

        /// <summary>The first item with that text in the host's menu, at any depth.</summary>
        public static MenuItem Menu(string text)
        {
            return Menu(ScopeHost.Host.MainForm.Menu.MenuItems, text);
        }

        static MenuItem Menu(Menu.MenuItemCollection items, string text)
        {
            foreach (MenuItem item in items)
            {
                MenuItem found = item.Text == text ? item : Menu(item.MenuItems, text);
                if (found != null) return found;
            }
            return null;
        }

        public static void Click(Control button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
        }

        public static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static T Field<T>(object o, string name)
        {
            return (T)Field(o, name);
        }

        public static string Remote(string variable)
        {
            return AILRemoteVariableDispatcher.RemoteDispatcher.GetValue(variable);
        }

        /// <summary>The instrument's reply to a query.</summary>
        public static string Query(string query)
        {
            return new GpibDevice(null, 0).getReplyForQuery(query);
        }

        /// <summary>A result as shown ("13.2W", "999.9uH", "-1.5kV/s") as a number.</summary>
        public static double Value(string shown)
        {
            Match m = Regex.Match(shown ?? "", @"^\s*([-+]?[0-9]*\.?[0-9]+(?:[eE][-+]?[0-9]+)?)\s*([pnumkMG]?)");
            Assert.True(m.Success, shown);
            return double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) * Math.Pow(1000, m.Groups[2].Length == 0 ? 0 : "pnum kMG".IndexOf(m.Groups[2].Value, StringComparison.Ordinal) - 4);
        }

        /// <summary>Writes CHn.csv files ("time,value") of the signals sampled at dt into a new folder.</summary>
        public static string Waveforms(double dt, int points, params Func<double, double>[] channels)
        {
            return Samples(dt, points, Array.ConvertAll(channels, f => (Func<int, double>)(i => f(i * dt))));
        }

        /// <summary>Writes CHn.csv files ("time,value") of the given samples at dt into a new folder.</summary>
        public static string Samples(double dt, int points, params Func<int, double>[] channels)
        {
            string dir = Path.Combine(Path.GetTempPath(), "pwr-wfm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            for (int c = 0; c < channels.Length; c++)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < points; i++)
                {
                    sb.Append((i * dt).ToString("R", CultureInfo.InvariantCulture)).Append(',').Append(channels[c](i).ToString("R", CultureInfo.InvariantCulture)).Append('\n');
                }
                File.WriteAllText(Path.Combine(dir, "CH" + (c + 1) + ".csv"), sb.ToString());
            }
            return dir;
        }

        public static double Sine(double amplitude, double hz, double t)
        {
            return amplitude * Math.Sin(2 * Math.PI * hz * t);
        }
    }
}
