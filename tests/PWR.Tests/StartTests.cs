/*
 * Runs a Switching Loss measurement end to end through the shared scope host. Synthetic switching
 * waveforms are written and loaded, the analysis is opened from the host menu, and inputs are set
 * and Single is pressed on the UI thread via Invoke. The test thread then polls the sequencer
 * until it has started and returned to ready, and checks that results were raised and published.
 */
using System;
using System.Threading;
using beltara.api.gpib;
using System.Windows.Forms;
using Xunit;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.View;
using Zalrotor.Scope.Applications.Util;

namespace PWR.Tests
{
	[Collection("Scope")]
	public class StartTests
	{
		/// <summary>A 100 kHz hard-switched device: drain voltage on CH1, drain current on CH2, 1 ns samples.</summary>
		private static string WriteSwitchingWaveforms()
		{
			const double dt = 1e-9, period = 10e-6, rise = 50e-9;
			Func<double, double> on = t =>
			{
				double p = t % period;
				// p is time within the 10 µs period: on ramps up over 50 ns, holds 1 until 5 µs,
				// ramps down over 50 ns, then stays 0; at p = 25 ns it is 0.5, giving 400·0.5 +
				// 0.5·0.5 = 200.25 V and 5 A.
				return p < rise ? p / rise : p < period / 2 ? 1 : p < period / 2 + rise ? 1 - (p - period / 2) / rise : 0;
			};
			return Host.Waveforms(dt, 50000, t => 400 * (1 - on(t)) + 0.5 * on(t), t => 10 * on(t));
		}

		/// <summary>
		/// Walks path one menu level at a time; among items sharing a text the last one wins, and a
		/// level with no match returns null.
		/// </summary>
		private static MenuItem Find(Menu menu, params string[] path)
		{
			MenuItem found = null;
			foreach (string text in path)
			{
				found = null;
				foreach (MenuItem item in menu.MenuItems)
				{
					if (item.Text == text)
					{
						found = item;
					}
				}
				if (found == null)
				{
					return null;
				}
				menu = found;
			}
			return found;
		}

		[Fact]
		public void SelectThenSingleRunsSwitchingLossBackToReady()
		{
			// The start's setup, on a UI thread running the host window as the program does (the other scope
			// tests share it).
			string dir = WriteSwitchingWaveforms();
			Host.Load(dir);
			Form host = ScopeHost.Host.MainForm;
			PWRBeltaraApplication app = ScopeHost.Host.Application;

			host.Invoke((Action)(() => Find(host.Menu, "&Analyze", "&Power Analysis", "&Select").PerformClick()));
			PWRAppCW cw = app.GetControlWindow() as PWRAppCW;
			Assert.NotNull(cw);

			bool results = false;
			Sequencer sequencer = PWR2App.Application.Sequencer.SequencerInstance;
			bool started = false;
			// Latches once sequencing is seen, so the wait can tell a finished run from one that
			// never left ready.
			sequencer.PropertyEventHandler += delegate { started |= sequencer.GetActiveStateName() == Sequencer.m_sequencing; };
			host.Invoke((Action)(() =>
			{
				// Switching Loss on Ch1 (voltage) and Ch2 (current), the defaults, in case an earlier test changed them.
				CommonInputsConfigInterface inputs = PWR2App.Application.DataController.CommonInputsConfigInterface;
				inputs.CommonConfigSourceType = Constants_Fields.SOURCE_TYPE_LIVE;
				inputs.CommonConfigVoltageSource = "Ch1";
				inputs.CommonConfigCurrentSource = "Ch2";
				PWR2App.Application.PWRMeasurementController.MeasurementName = Constants.SWITCHING_LOSS;
				// Attached before Single is pressed so the results change is not missed.
				PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS).PropertyChange +=
					delegate(object sender, PWRPropertyChangedEventArgs e) { results |= e.PropertyName == PropertyNameConstants.SWITCHING_LOSS_RESULTS; };
				// Press Single on the control window's sequencer buttons.
				Host.Click(cw.AppSequencerControl.SingleBtnHandle);
			}));

			DateTime end = DateTime.Now.AddSeconds(120);
			// Polls every 50 ms for up to 120 s; a timeout just ends the loop, leaving the asserts
			// to report the state and mode.
			while ((!started || sequencer.GetActiveStateName() != Sequencer.m_ready) && DateTime.Now < end)
			{
				Thread.Sleep(50);
			}

			Assert.True(started, "no sequence started; state " + sequencer.GetActiveStateName() + ", mode " + sequencer.GetSequencingMode());
			Assert.Equal(Sequencer.m_ready, sequencer.GetActiveStateName());
			Assert.True(results, "no Switching Loss results");
			Assert.NotNull(AILRemoteVariableDispatcher.RemoteDispatcher.GetValue(RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_TOTAL_LOSS));
		}
	}
}
