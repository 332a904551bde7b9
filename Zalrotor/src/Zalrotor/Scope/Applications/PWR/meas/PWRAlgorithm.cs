using System;
using System.Collections;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.wfm;
using beltara.apps.dso.proxies;
using beltara.api.gpib;
using beltara.dso.meas;
using beltara.util;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// Base class for all Algorithms that PWR can use.
	/// </summary>
	public abstract class PWRAlgorithm : MeasurementAlgorithm, PWRPropertySupport, ResultSupportInterface, MMToSequencerInterface, SequencerModeInput, CommonInputsConfigValidationInterface, ResetInterface, MMToSequencerMessageInterface, PropertySupport, Programmable
	{
		/// <summary>
		/// Static fields, so every algorithm instance shares the chunk flags, and a change made
		/// through one instance is seen by all of them.
		/// </summary>
		protected internal static bool lastWaveformChunk;
		protected internal static bool firstWaveformChunk;
		internal GpibDevice myDevice = ScopeProxyRegistry.Registry.getGpibDevice();
		private bool boxShown = false;

		/// <summary>
		/// Passed to preExecute as the current item. Every instance starts with the bounds 0.0 and
		/// 100.0.
		/// </summary>
		private WaveformSpan m_Span = new WaveformSpan(0.0, 100.0);

		public PWRAlgorithm(AbstractMeasurement aParent) : base(aParent)
		{
		}

		public override void execute()
		{
		}

		public virtual void finalize()
		{
		}

		/// <summary>
		/// A method called when Sequencer is Finalizing!
		/// </summary>
		public virtual void finalizeSequencer()
		{
		}

		public abstract void pwrExecute();

		/// <summary>
		/// Will be called by child to get a reference to itself.
		/// </summary>
		public virtual PWRPropertySupport ConfigListener
		{
			get
			{
				return this;
			}
		}

		public virtual bool CommonConfigCurrentSourceReq
		{
			get
			{
				return true;
			}
		}

		public virtual bool CommonConfigLiveApplicable
		{
			get
			{
				return true;
			}
		}

		public virtual bool CommonConfigMathSourceReqForVoltage
		{
			get
			{
				return true;
			}
		}

		public virtual bool CommonConfigRefApplicable
		{
			get
			{
				return true;
			}
		}

		public virtual bool CommonConfigVoltageSourceReq
		{
			get
			{
				return true;
			}
		}

		public virtual bool ConflictDetected
		{
			get
			{
				return PWR2App.Application.DataController.CommonInputsConfigInterface.ConflictDetected;
			}
		}

		public virtual bool FirstWaveformChunk
		{
			get
			{
				return firstWaveformChunk;
			}
			set
			{
				firstWaveformChunk = value;
			}
		}

		public virtual bool FreeRun
		{
			get
			{
				return false;
			}
		}

		public virtual bool LastWaveformChunk
		{
			get
			{
				return lastWaveformChunk;
			}
			set
			{
				lastWaveformChunk = value;
			}
		}

		public virtual bool PlotAvailable
		{
			get
			{
				return false;
			}
		}

		public virtual object Result
		{
			get
			{
				// The algorithm itself serves as its result object.
				return this;
			}
		}

		public virtual bool Single
		{
			get
			{
				return true;
			}
		}

		public virtual bool SingleNoAcq
		{
			get
			{
				return false;
			}
		}

		public virtual bool EdgeSourceRequired
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Tells PWR/DDT to expect a new method in statement.
		/// </summary>
		public virtual void newMethod()
		{
		}

		/// <summary>
		/// Tells PWR/DDT to expect a new Waveform.
		/// </summary>
		public virtual void newWaveform()
		{
		}

		/// <summary>
		/// Prepares the results notification.
		/// </summary>
		public virtual void notifyResults()
		{
			// The event args are built but not raised or stored, so no listener hears of this
			// call.
			SupportClass.PropertyChangingEventArgs e = new SupportClass.PropertyChangingEventArgs(PropertyNameConstants.RESULTS, null, null);
		}

		/// <summary>
		/// DDT Interface and Web stuff.
		/// </summary>
		public virtual void preExecute(object currentItem)
		{
		}

		/// <summary>
		/// Resets the parameters.
		/// </summary>
		public virtual void resetParameters()
		{
		}

		/// <summary>
		/// Resets the Results!
		/// </summary>
		public virtual void resetResults()
		{
		}

		/// <summary>
		/// Resets the Scopesettings which are required for your measurement.
		/// Clear old measurements typically goes here!
		/// </summary>
		public virtual void resetScopeSettings()
		{
		}

		/// <summary>
		/// At this phase Results can be collected.
		/// </summary>
		public virtual void resultsReady()
		{
		}

		protected internal virtual bool isBoxShown()
		{
			return boxShown;
		}

		public virtual void setBoxShown(bool newBoxShown)
		{
			boxShown = newBoxShown;
		}

		/// <summary>
		/// Validates the Sources and does other alogorithm specific Setup.
		/// </summary>
		public virtual void setupInit()
		{
			// Raises E301 only when both sources are required and a conflict is flagged; a
			// subclass that reports either source as optional skips this check.
			if (CommonConfigCurrentSourceReq && CommonConfigVoltageSourceReq && ConflictDetected)
			{
				throw new PWRException("E301");
			}
		}

		public virtual System.Collections.ArrayList submitPropertyNames()
		{
			// Returns a new empty synchronized list on each call; subclasses add their own
			// property names.
			System.Collections.ArrayList v = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			return v;
		}

		/// <summary>
		/// Perform all that is required to Setup triggers.
		/// </summary>
		public virtual void triggerSetup()
		{
		}

		/// <summary>
		/// Reference sources need acquisition stopped before they are checked. Only the voltage
		/// source gets the single-source checks; the current source is only compared against it.
		/// </summary>
		protected internal virtual void preImportChecks(string sourceType)
		{
			PWR2App application = PWR2App.Application;
			string src = application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
			string src1 = application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
			WaveformChunkingModuleInterface wfmChunkModule = application.WfmChunkModule;
        	CommonControl commoncontrol = application.CommonControl;

			if (sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
			{
				commoncontrol.stopAcquisitionforReferenceWaveform();
			}
			checkSource(sourceType, src);
			checkIfSourceParamsEqual(sourceType, src, src1);
		}

		/// <summary>
		/// The comparison applies only to reference sources, and the source type is matched
		/// case-insensitively. Sampling rate is compared before record length, so when both differ
		/// the error is E201. The rates are compared with exact equality.
		/// </summary>
		protected internal virtual void checkIfSourceParamsEqual(string sourceType, string voltageSrc, string currentSrc)
		{
			WaveformChunkingModuleInterface wfmChunkModule = PWR2App.Application.WfmChunkModule;
			if (sourceType.ToUpper().Equals(Constants_Fields.SOURCE_TYPE_REF.ToUpper()))
			{
				int voltageRecLen = wfmChunkModule.getRecordLength(voltageSrc);
				double voltageSamplingRate = wfmChunkModule.getRefSamplingRate(voltageSrc);
				int currentRecLen = wfmChunkModule.getRecordLength(currentSrc);
				double currentSamplingRate = wfmChunkModule.getRefSamplingRate(currentSrc);
				// Two rates that differ only by rounding still count as a mismatch.
				if (voltageSamplingRate != currentSamplingRate)
				{
					throw new PWRException("E201");
				}
				if (voltageRecLen != currentRecLen)
				{
					throw new PWRException("E202");
				}
			}
		}

		/// <summary>
		/// Checks run in order: availability (E111), then preview (E102, skipped for reference
		/// sources), then record length (E104), and the first failure throws. A record length equal
		/// to the maximum passes.
		/// </summary>
		protected internal virtual void checkSource(string sourceType, string src)
		{
			PWR2App application = PWR2App.Application;
			CommonControl commoncontrol = application.CommonControl;
			WaveformChunkingModuleInterface wfmChunkModule = application.WfmChunkModule;

			if (! commoncontrol.isChannelAvailable(src))
			{
				throw new PWRException("E111");
			}
			// This is a case-sensitive match, unlike the case-insensitive one in
			// checkIfSourceParamsEqual.
			if (! sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
			{
				if (commoncontrol.isPreview(src))
				{
					throw new PWRException("E102");
				}
			}
			double recordLength = wfmChunkModule.getRecordLength(src);
			if (recordLength > application.ApplicationInpts.getMaxRecordlength())
			{
				throw new PWRException("E104");
			}
		}

		/// <summary>
		/// Runs the subclass's execute() only while the sequencer has no recorded error, so one
		/// failed step stops the later ones. A PWRException is stored on the sequencer and the flag
		/// is set; it is not rethrown, and any other exception type still propagates.
		/// </summary>
		public override void Execute()
		{
			try
			{
				if (!PWR2App.Application.Sequencer.ExceptionThrown)
				{
					execute();
				}
			}
			catch (PWRException pwrExcep)
			{
				PWR2App.Application.Sequencer.Exception = pwrExcep;
				PWR2App.Application.Sequencer.ExceptionThrown = true;
			}

		}

		/// <summary>
		/// Order matters: trigger setup first, then preExecute, and each runs only if no error has
		/// been recorded so far. triggerSetup is skipped in the no-acquisition state. A
		/// PWRException goes to the sequencer; any other exception is written to the console and
		/// sets the sequencer's flag too, so execute and the results are skipped.
		/// </summary>
		public override void PreExecute()
		{
			try
			{
				// Both query replies are read and then dropped; only the round trips to the device
				// take place here.
				string after = this.myDevice.getReplyForQuery("*esr?");
				after = this.myDevice.getReplyForQuery("Allev?");

				if (! PWR2App.Application.Sequencer.ExceptionThrown)
				{
					if (!PWR2App.Application.Sequencer.isNoAcqState())
					{
						triggerSetup();
					}
					// Checked again because triggerSetup can itself lead to an error being
					// recorded on the sequencer.
					if (! PWR2App.Application.Sequencer.ExceptionThrown)
					{
						preExecute(m_Span);
					}
				}
			}
			catch (PWRException pwrExcep)
			{
				PWR2App.Application.Sequencer.Exception = pwrExcep;
				PWR2App.Application.Sequencer.ExceptionThrown = true;
			}
			catch (Exception e)
			{
				Console.WriteLine(e.StackTrace);
				PWR2App.Application.Sequencer.ExceptionThrown = true;
			}
			
		}

		/// <summary>
		/// Results are collected only when no earlier step recorded an error.
		/// </summary>
		public override void PostExecute()
		{
			try
			{
				if (! PWR2App.Application.Sequencer.ExceptionThrown)
				{
					resultsReady();
				}
			}
			catch (PWRException pwrExcep)
			{
				PWR2App.Application.Sequencer.Exception = pwrExcep;
				PWR2App.Application.Sequencer.ExceptionThrown = true;
			}
		}

		/// <summary>
		/// No message is shown while the application is in stress mode.
		/// </summary>
		protected void ShowCursorConfirmerMessage()
		{
			if (!PWR2App.Application.InStressMode)
			{
				ErrorNotifier.Notifier.ShowCursorConfirmerMessage();
			}
		}

		/// <summary>
		/// Same rule as the check in setupInit.
		/// </summary>
		protected virtual void ValidateSources()
		{
			if (CommonConfigCurrentSourceReq && CommonConfigVoltageSourceReq && ConflictDetected)
			{
				throw new PWRException("E301");
			}
		}
	}
}
