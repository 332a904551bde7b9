/*
 * Connects the property-change protocol of the beltara.util.Sequencer base to an underlying
 * Util.Sequencer that actually runs acquisitions. Incoming "sequencerMode" and "sequencerState"
 * changes become mode settings or a start request. Some measurement and config changes rebuild the
 * list of offered modes from the application's mode input and broadcast it. The "single no
 * acquisition" mode is kept as a local flag while the underlying sequencer runs single-run, and
 * getSequencingMode maps it back. The mode is saved and recalled through a "Sequencer" section in
 * both text streams and XML documents.
 */
using System;
using System.IO;
using System.Xml;
using beltara.util;
using Zalrotor.Scope.Applications.Common.Meas;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.Util;

namespace Zalrotor.Scope.Applications.PWR {

	public class PWRSequencer : beltara.util.Sequencer, SequencerInterface, PWRPropertySupport, PropertySupport, SaveRecallObject, ISaveRecall {
		virtual public bool InitializeCalled {
			get {
				return initializeCalled;
			}

			set {
				initializeCalled = value;
			}
		}
		/// <summary>
		/// Setting this to true reports the stored Exception's message, if there is one, and stops
		/// the underlying sequencer. Setting it to false has no side effect.
		/// </summary>
		virtual public bool ExceptionThrown {
			get {
				return m_bExceptionThrown;
			}
			
			set {
				m_bExceptionThrown = value;
				if (ExceptionThrown) {
					if (null != Exception) {
						ErrorNotifier.Notifier.reportError(Exception.Message);
					}
					SequencerInstance.StopSequencing();
				}
			}
		}
		virtual public PWRException Exception {
			get {
				return m_objPWRException;
			}
			
			set {
				m_objPWRException = value;
			}
		}		
		private bool m_bExceptionThrown = false;
		private PWRException m_objPWRException = null;
		protected internal bool deskewFlag = false;
		protected internal bool initializeCalled = false;
		protected internal bool noAcqState = false;
		public Zalrotor.Scope.Applications.Util.Sequencer SequencerInstance { get { return m_Sequencer; } }
		
		/// <summary>
		/// Evaluated at construction, so PWR2App.NoAIL must already be decided: a private sequencer
		/// when true, otherwise the shared AILClass instance.
		/// </summary>
		private Zalrotor.Scope.Applications.Util.Sequencer m_Sequencer = PWR2App.NoAIL ? new Zalrotor.Scope.Applications.Util.Sequencer() : AILClass.Instance.Sequencer;

		protected internal double min = 0;
		protected internal double max = 100;
		protected internal bool chunkFlag = false;

		public PWRSequencer() : base() {
		}

		/// <summary> Function createValidModeVector
		/// 
		/// 
		/// </summary>
		private void  createValidModeVector() {

			// Rebuilds the shared list in the fixed order single, single-no-acq, free-run. For
			// example, Single and FreeRun true with SingleNoAcq false gives [single, free-run].
			// setValidModeStrings then broadcasts the list.
			SequencerModeInput input = PWR2App.Application.SequencerModeInputInterface;
			validModeStrings.Clear();
			if (input.Single) {
				validModeStrings.Add(Constants_Fields.SEQ_MODE_STRING_SINGLE);
			}

			if (input.SingleNoAcq) {
				validModeStrings.Add(Constants_Fields.SEQ_MODE_STRING_SINGLE_NO_ACQ);
			}

			if (input.FreeRun) {
				validModeStrings.Add(Constants_Fields.SEQ_MODE_STRING_FREE_RUN);
			}
			setValidModeStrings(validModeStrings);
		}

		/// <summary> 
		/// Method defaultSettingString
		/// 
		/// This method generates and returns the default setting strings for persistence.
		/// </summary>
		public override System.String defaultSettingString() {
			// Uses the same three-line layout as saveToStream (header, key line, blank line),
			// which recallFromReader expects to consume.
			System.Text.StringBuilder outString = new System.Text.StringBuilder();
			outString.Append("[Sequencer]").Append(Constants_Fields.CRLF);
			outString.Append("Sequencing Mode=").Append(DefaultValues_Fields.DEFAULT_SEQUENCING_MODE).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			return outString.ToString();
		}

		public override System.Collections.ArrayList getValidModeStrings() {
			return base.getValidModeStrings();
		}

		/// <summary> Display a message indicating an excecption occurs.</summary>
		/// <param name="message">The message to display to the log.
		/// </param>
		/// <param name="exception">The exception that occurred.
		/// </param>
		private void  handleException(System.String message, System.Exception exception) {
			// Only logs to the console and does not rethrow, so every caller that uses it swallows
			// the failure.
			System.Console.Out.WriteLine(message);
			SupportClass.WriteStackTrace(exception, System.Console.Out);
		}
		/// <summary> Function intializeStates</summary>
		protected internal override void  initializeStates() {
			// Add New State
			States[SequencerInterface_Fields.READY_STATE] = new PWRReadyState(this);
			// States are looked up by these names, for example "Sequencing" in isStopRequested,
			// and the sequencer starts out in the ready state.
			States[SequencerInterface_Fields.SEQUENCING_STATE] = new PWRSequencingState(this);
			
			activateState(SequencerInterface_Fields.READY_STATE);
		}
		public virtual bool isNoAcqState() {
			return noAcqState;
		}
		public virtual bool isSequencing() {
			// Asks the underlying sequencer, not this object's own state table, so the answer can
			// differ from getActiveStateName().
			return SequencerInstance.GetActiveStateName().Equals(Zalrotor.Scope.Applications.Util.Sequencer.m_sequencing);
		}
		/// <summary>Returns if the user stop is requested for the sequencing mode.
		/// </summary>
		public virtual bool isStopRequested() {
			lock (this) {
				// Assumes the "Sequencing" entry is the PWRSequencingState created in
				// initializeStates; any other type makes the cast throw.
				return ((PWRSequencingState) States["Sequencing"]).UserStopRequested;
			}
		}
		/// <summary> Method propertyChange
		/// 
		/// 
		/// </summary>
		/// <param name="event_sender">The sender of the event.
		/// </param>
		/// <param name="event_Renamed">The property change holding the name and the new value.
		/// </param>
		public override void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs event_Renamed) {
			try {
				System.String as_key=event_Renamed.PropertyName;
				
				// After the valid modes are rebuilt, the key still goes through the checks below,
				// so it may also reach base.propertyChange.
				if (as_key.Equals(MeasurementInterface_Fields.MEAS_CHANGED) || as_key.Equals(PropertyNameConstants.MEAS_CONFIG_CHANGE) || as_key.Equals(CommonInputsConfigInterface_Fields.COMMON_CONFIG_SOURCE_TYPE) || as_key.Equals(PropertyNameConstants.MODULATION_ANALYSIS_SOURCE) || as_key.Equals(PropertyNameConstants.SPECTRAL_ANALYSIS_SOURCE) || as_key.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_PROMPT_ENABLED) || as_key.Equals(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_ENABLED)) {
					createValidModeVector();
				}
				
				// "measurement" changes end here and are not passed to the base class.
				if (as_key.Equals("measurement")) {
					return ;
				}
				else if (as_key.Equals("sequencerMode")) {
					// A non-string new value makes the cast throw, and a null one makes Equals
					// throw; either is caught and logged below.
					System.String newValue = (System.String) event_Renamed.NewValue;
					// Only the three known mode strings are applied. Any other value is answered
					// by refiring the old value, so listeners revert their display.
					if (newValue.Equals(Constants_Fields.SEQ_MODE_STRING_FREE_RUN)) {
						setSequencingMode(Constants_Fields.SEQ_MODE_STRING_FREE_RUN);
					}
					else if (newValue.Equals(Constants_Fields.SEQ_MODE_STRING_SINGLE)) {
						setSequencingMode(Constants_Fields.SEQ_MODE_STRING_SINGLE);
					}
					else if (newValue.Equals(Constants_Fields.SEQ_MODE_STRING_SINGLE_NO_ACQ)) {
						setSequencingMode(Constants_Fields.SEQ_MODE_STRING_SINGLE_NO_ACQ);
					}
					else {
						//change back to fromState since operation failed
						firePropertyChange("sequencerMode", null, event_Renamed.OldValue);
					}
				}
					//sequencerState
				else if (as_key.Equals("sequencerState")) {
					System.String newValue = (System.String) event_Renamed.NewValue;
					// A request for the state that is already active is ignored. "Sequencing"
					// starts only from "Ready".
					if (!newValue.Equals(getActiveStateName())) {
						if (newValue.Equals("Sequencing")) {
							if (getActiveStateName().Equals("Ready")) {
								startSequencing();
							}
						}
						else if (newValue.Equals("Ready")) {
							if (getActiveStateName().Equals("Sequencing")) {
								// A stop request while sequencing does not stop here; it just
								// echoes the current state name back to listeners. StressMode is
								// cleared either way.
								firePropertyChange("sequencerState", null, getActiveStateName());
							}
							PWR2App.Application.StressMode = false;
						}
						else {
							// An unknown state name is answered with the current state so the
							// requester falls back to it.
							firePropertyChange("sequencerState", null, getActiveStateName());
						}
					}
				}
				else {
					base.propertyChange(event_sender, event_Renamed);
				}
			}
			catch (System.Exception e) {
				// Every failure in the handler is logged and swallowed, so listeners see no
				// exception.
				handleException("Error in Sequencer", e);
			}
		}
		/// <summary> Method recallFromReader
		/// 
		/// This method restores the sequencing mode from a persistence reader.
		/// </summary>
		public override void  recallFromReader(System.IO.StreamReader aReader) {
			Pwr2SaveRecallDispatcher dispatch;
			System.String recallString;
			System.String seqMode;
			int index=0;
			try {
				dispatch = PWR2App.Application.SaveRecallDispatcher;

				try {
					// A null at end of stream becomes "", so IndexOf returns -1 and no mode is
					// applied.
					recallString = aReader.ReadLine() ?? "";
				}
				catch (System.IO.IOException e) {
					recallString = "";
				}
				index = recallString.IndexOf("[Sequencer]");
				if (- 1 != index)
				{
					// The line after the header holds the value. "invalid" is replaced by the
					// default mode before it is applied.
					seqMode = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
					if (seqMode.Equals("invalid")) {
						seqMode = DefaultValues_Fields.DEFAULT_SEQUENCING_MODE;
					}
					setSequencingMode(seqMode);
				}
				try {
					// Consumes the blank line that saveToStream writes after the value, so the
					// next section's reader starts on its own header.
					aReader.ReadLine();
				}
				catch (System.IO.IOException e) {
					// Just to delete in case of VALID file
				}
			}
			catch (System.Exception e) {
				handleException("Error from Sequencer while recalling from Reader", e);
			}
		}

		public override void  resetMeasurement() {
			try {
				// Reset is delegated entirely to the application's reset interface, and any
				// failure is only logged.
				PWR2App.Application.SequencerResetInterface.resetAll();
			}
			catch (System.Exception e) {
				handleException("Error from Sequencer while reset", e);
			}
		}

		/// <summary> Method saveToStream
		/// 
		/// Save Sequencer to stream for persistence
		/// </summary>
		public override void  saveToStream(System.IO.BinaryWriter aStream) {
			System.Text.StringBuilder outString = new System.Text.StringBuilder();
			outString.Append("[Sequencer]").Append(Constants_Fields.CRLF);
			// getSequencingMode returns the user-facing string, so single-no-acq is written as
			// itself and restores through setSequencingMode.
			outString.Append("Sequencing Mode=").Append(getSequencingMode()).Append(Constants_Fields.CRLF).Append(Constants_Fields.CRLF);
			try {
				// BinaryWriter.Write(string) writes a length prefix before the characters.
				aStream.Write(outString.ToString());
			}
			catch (System.IO.IOException exception) {
				System.Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
			}
			catch (System.Exception e) {
				handleException("Error in saving to Stream", e);
			}
		}
		/// <summary>
		/// Writes the current mode under the "Sequencer" section and "Sequencing Mode" key, which
		/// LoadProperties reads back. SetDefaultProperties uses the same keys with the default
		/// mode.
		/// </summary>
		public void  SetProperties(System.Xml.XmlDocument srXmlDocument) {
			System.Xml.XmlElement sectionElement;
			sectionElement = SaveRecallXmlUtility.CreateSection(srXmlDocument, "Sequencer");
			
			if (null != sectionElement) {
				bool isSet;
				isSet = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Sequencing Mode", getSequencingMode().ToString());
			}
		}
		public void SetDefaultProperties(System.Xml.XmlDocument srXmlDocument) {
			System.Xml.XmlElement sectionElement;
			sectionElement = SaveRecallXmlUtility.CreateSection(srXmlDocument, "Sequencer");
			
			if (null != sectionElement) {
				bool isSet;
				isSet = SaveRecallXmlUtility.SetValue(srXmlDocument, sectionElement, "Sequencing Mode", DefaultValues_Fields.DEFAULT_SEQUENCING_MODE.ToString());
			}
		}
		public void  LoadProperties(System.Xml.XmlDocument srXmlDocument) {
			
			
			System.Xml.XmlElement sectionElement;
			sectionElement = SaveRecallXmlUtility.GetSection(srXmlDocument, "Sequencer");
			
			if (null != sectionElement) {
				System.String sequencingMode;
				sequencingMode = SaveRecallXmlUtility.GetValue(sectionElement, "Sequencing Mode");
				// The value read is applied as is. setSequencingMode calls Equals on it, so it
				// must not be null.
				setSequencingMode(sequencingMode);
			}
		}

        /// <summary>
        /// FUNCTION:   setNoAcqState
        /// DESCRIPTION: Function for  enabling the generator during the single_no_acq sequencing
        /// sequencing mode selection by GPIB/UI
        /// </summary>
        /// <param name="newNoAcqState"></param>
        virtual protected internal void setNoAcqState(bool newNoAcqState)
        {
            // Read by getSequencingMode and isNoAcqState to tell single-no-acq apart from plain
            // single, because both run single-run underneath.
            noAcqState = newNoAcqState;
        }

		public override void  setSequencingMode(System.String sequencingMode) {
			// The argument must be non-null. Single-no-acq sets the flag and is translated to the
			// underlying single-run mode; any other string clears the flag and is passed on
			// unchanged.
			if (sequencingMode.Equals(Constants_Fields.SEQ_MODE_STRING_SINGLE_NO_ACQ)) {
				setNoAcqState(true);
				sequencingMode = Zalrotor.Scope.Applications.Util.Sequencer.m_singleRun;
			}
			else {
				setNoAcqState(false);
			}
			SequencerInstance.SetSequencingMode(sequencingMode);
			
		}
		
		public override void  setValidModeStrings(System.Collections.ArrayList newValidModeStrings) {
			base.setValidModeStrings(newValidModeStrings);
			// Passes the same list object to listeners, with a null old value.
			firePropertyChange(PropertyNameConstants.SEQ_MEAS_SPECIFIC_MODE_LIST, null, newValidModeStrings);
		}


		public override void  startSequencing() {
			// Clears the flags from the previous run before starting. Assigning false does not
			// stop or report anything.
			InitializeCalled = false;
			ExceptionThrown = false;
			Exception = null;
			try
            {
				PWR2App.Application.PWRMeasurementController.SelectedMeasurements.Clear();
				// Replaces the selection with just the current measurement's algorithm. A failure
				// here or in starting only prints the stack trace.
				PWR2App.Application.PWRMeasurementController.SelectMeasurement((AbstractMeasurement)PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm());
				SequencerInstance.StartSequencing();
			}
			catch (System.Exception a_err)
			{
				System.Console.WriteLine(a_err.StackTrace);
			}
			
			
		}
		/// <summary> Method submitPropertyNames
		/// 
		/// </summary>
		/// <returns> array of property names this class is interested in</returns>
		public override System.Collections.ArrayList submitPropertyNames() {
			// Names the two properties propertyChange handles directly.
			System.Collections.ArrayList propertyNames = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			propertyNames.Add("sequencerMode");
			propertyNames.Add("sequencerState");
			return propertyNames;
		}
        public virtual void communicateStopButtonInfo(bool state)
        {
            firePropertyChange(PropertyNameConstants.ENABLE_STOP_BUTTON, null, state);
        }
        public virtual void communicateStoppingStateToUI()
        {
            // The stopping state is announced only while the underlying sequencer is sequencing.
            // communicateRestoreStateToUI below fires unconditionally.
            if (isSequencing())
                firePropertyChange(PropertyNameConstants.SEQ_STATE_PROPERTY, null, SequencerInterface_Fields.STOPPING_STATE);
        }
        public virtual void communicateStateToUI(System.String state)
        {
            if (isSequencing())
                firePropertyChange(PropertyNameConstants.SEQ_STATE_PROPERTY, null, state);
        }
        public virtual void communicateRestoreStateToUI(string state)
        {
            firePropertyChange(PropertyNameConstants.SEQ_STATE_PROPERTY, null, state);
        }
		/// <summary> Method stopSequencing
		/// 
		/// </summary>
		public override void  stopSequencing() {
		    // Setting ExceptionThrown to true already reports any stored Exception and stops the
		    // underlying sequencer, so a user stop also leaves the flag set until the next start.
		    ExceptionThrown = true;
			SequencerInstance.StopSequencing();			
		}

		/// <summary> Returns the mode for sequencing.</summary>
		/// <returns> the mode for sequencing
		/// </returns>
		public override System.String getSequencingMode() {
			// The flag is checked first. For example, after setSequencingMode(single-no-acq) the
			// underlying mode is single-run but this returns single-no-acq. Any underlying mode
			// other than single-run reports as free-run.
			if (noAcqState)
				return Constants_Fields.SEQ_MODE_STRING_SINGLE_NO_ACQ;
			if (SequencerInstance.GetSequencingMode().Equals(Zalrotor.Scope.Applications.Util.Sequencer.m_singleRun))
				return Constants_Fields.SEQ_MODE_STRING_SINGLE;
			else
				return Constants_Fields.SEQ_MODE_STRING_FREE_RUN;
		}
	}
}
