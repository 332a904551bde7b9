/*
 * Tracks which power-analysis measurement and measurement mode are selected, and drives the
 * sequencing steps for the selected algorithm. Two Hashtables built once at construction map each
 * measurement name to its mode and to a display name. Setting MeasurementName configures and
 * selects the algorithm, validates source types, raises a static PropertyChange event, sends the
 * selection over RGPIB, and then sets MeasurementMode from the table, which can raise a second
 * event. InitializeForSequencing uses flags on the application's Sequencer so that setup runs at
 * most once per run. The three item hooks run the base behaviour first and then the item's own
 * step.
 */
#region Using directives

using System;
using System.Collections;
using meas = Zalrotor.Scope.Applications.PWR.meas;
using interfaces = Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.Common.Meas;
using beltara.api.tds;
using AILRemoteVariableDispatcher = Zalrotor.Scope.Applications.Util.AILRemoteVariableDispatcher;



#endregion

namespace Zalrotor.Scope.Applications.PWR
{
	
	public class PWRMeasurementController:MeasurementController
	{
		/// <summary>
		/// The mode strings are the values stored in the mode table and the prefixes of the
		/// descriptive names, so renaming one changes what MeasurementMode reports and what
		/// GetDescriptiveMeasurementName returns.
		/// </summary>
		public const System.String POWER_DEVICE_MODE = "Power Device";
		public const System.String MAGNETICS_MODE = "Magnetics";
		public const System.String IO_ANALYSIS_MODE = "Input/Output Analysis";
		/// <summary>
		/// These names travel in the event args so that subscribers can tell which kind of change
		/// fired the event.
		/// </summary>
		public const System.String MEAS_PROP_CHANGE = "MeasPropChange";
		public const System.String MEAS_MODE_PROP_CHANGE = "MeasModePropChange";
		/// <summary>
		/// The event is static, so every subscriber hears changes from every controller instance;
		/// the sender argument identifies the instance.
		/// </summary>
		public static event PWRPropertyChangedEventHandler PropertyChange;
		public const System.String MEAS_RECALL_DONE = "RecallDone";
		
		/// <summary>
		/// The two defaults agree with the mode table (SWITCHING_LOSS is a Power Device
		/// measurement); the MeasurementName setter never ran for these values, so
		/// AssignAlgorithmFor was not called for the default name.
		/// </summary>
		private System.String m_measurementMode = POWER_DEVICE_MODE;
		private System.String m_measurementName = interfaces.constants.Constants.SWITCHING_LOSS;
		/// <summary>
		/// Only stored and returned by OldSelectedMeas; nothing in this class reads it.
		/// </summary>
		private System.String m_oldSelectedMeas = "";
		private System.Collections.Hashtable m_descriptiveMeasNamesHashTable;
		private System.Collections.Hashtable m_objMeasModeNameHashTable;
		/// <summary>
		/// Captured once when the instance is created and used only by sendRGPIBCommand.
		/// </summary>
		private AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;
		
		public PWRMeasurementController(Zalrotor.Scope.Applications.Util.Sequencer p_objSequencer):base(p_objSequencer)
		{
			// Runs after the base constructor, so both tables exist before any property is read or
			// set.
			Initialize();
		}
		
		private void  Initialize()
		{
			// Maps each measurement name to its mode; the MeasurementName setter reads it to
			// derive MeasurementMode.
			m_objMeasModeNameHashTable = new System.Collections.Hashtable();
			// Hashtable.Add throws ArgumentException on a duplicate key, so every constant added
			// here must be distinct or construction fails.
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.SWITCHING_LOSS, POWER_DEVICE_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.HI_POWER_FINDER, POWER_DEVICE_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.SOA, POWER_DEVICE_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.SOA_XY, POWER_DEVICE_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.DV_DT, POWER_DEVICE_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.DI_DT, POWER_DEVICE_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.RDS_ON, POWER_DEVICE_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.PULSE_WIDTH, POWER_DEVICE_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.PERIOD, POWER_DEVICE_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.DUTY_CYCLE, POWER_DEVICE_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.FREQUENCY, POWER_DEVICE_MODE);
			
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.INDUCTANCE, MAGNETICS_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.MAGNETIC_LOSS, MAGNETICS_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.MAGNETIC_PROP, MAGNETICS_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.IvsINTEGRALV, MAGNETICS_MODE);
			
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.POWER_QUALITY, IO_ANALYSIS_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.CURRENT_HARMONICS, IO_ANALYSIS_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.TOTAL_POWER_QUALITY, IO_ANALYSIS_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.LINE_RIPPLE, IO_ANALYSIS_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.SWITCHING_RIPPLE, IO_ANALYSIS_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.SPECTRAL_ANALYSIS, IO_ANALYSIS_MODE);
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.TURN_ON_TIME, IO_ANALYSIS_MODE);
			// DESKEW is filed under Power Device mode even though it is listed after the
			// Input/Output Analysis group.
			m_objMeasModeNameHashTable.Add(interfaces.constants.Constants.DESKEW, POWER_DEVICE_MODE);
			// Maps each measurement name to its display name, which is normally the mode, a colon
			// and a space, then the name.
			m_descriptiveMeasNamesHashTable = new System.Collections.Hashtable();
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.SWITCHING_LOSS, ConstructDescriptiveNames(POWER_DEVICE_MODE, interfaces.constants.Constants.SWITCHING_LOSS));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.HI_POWER_FINDER, ConstructDescriptiveNames(POWER_DEVICE_MODE, interfaces.constants.Constants.HI_POWER_FINDER));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.SOA, ConstructDescriptiveNames(POWER_DEVICE_MODE, interfaces.constants.Constants.SOA));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.SOA_XY, ConstructDescriptiveNames(POWER_DEVICE_MODE, interfaces.constants.Constants.SOA_XY));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.DV_DT, ConstructDescriptiveNames(POWER_DEVICE_MODE, interfaces.constants.Constants.DV_DT));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.DI_DT, ConstructDescriptiveNames(POWER_DEVICE_MODE, interfaces.constants.Constants.DI_DT));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.RDS_ON, ConstructDescriptiveNames(POWER_DEVICE_MODE, interfaces.constants.Constants.RDS_ON));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.PULSE_WIDTH, ConstructDescriptiveNames(POWER_DEVICE_MODE, interfaces.constants.Constants.PULSE_WIDTH));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.PERIOD, ConstructDescriptiveNames(POWER_DEVICE_MODE, interfaces.constants.Constants.PERIOD));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.DUTY_CYCLE, ConstructDescriptiveNames(POWER_DEVICE_MODE, interfaces.constants.Constants.DUTY_CYCLE));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.FREQUENCY, ConstructDescriptiveNames(POWER_DEVICE_MODE, interfaces.constants.Constants.FREQUENCY));
			
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.INDUCTANCE, ConstructDescriptiveNames(MAGNETICS_MODE, interfaces.constants.Constants.INDUCTANCE));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.MAGNETIC_LOSS, ConstructDescriptiveNames(MAGNETICS_MODE, interfaces.constants.Constants.MAGNETIC_LOSS));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.MAGNETIC_PROP, ConstructDescriptiveNames(MAGNETICS_MODE, interfaces.constants.Constants.MAGNETIC_PROP));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.IvsINTEGRALV, ConstructDescriptiveNames(MAGNETICS_MODE, interfaces.constants.Constants.IvsINTEGRALV));
			
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.POWER_QUALITY, ConstructDescriptiveNames(IO_ANALYSIS_MODE, interfaces.constants.Constants.POWER_QUALITY));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.CURRENT_HARMONICS, ConstructDescriptiveNames(IO_ANALYSIS_MODE, interfaces.constants.Constants.CURRENT_HARMONICS));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.TOTAL_POWER_QUALITY, ConstructDescriptiveNames(IO_ANALYSIS_MODE, interfaces.constants.Constants.TOTAL_POWER_QUALITY));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.LINE_RIPPLE, ConstructDescriptiveNames(IO_ANALYSIS_MODE, interfaces.constants.Constants.LINE_RIPPLE));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.SWITCHING_RIPPLE, ConstructDescriptiveNames(IO_ANALYSIS_MODE, interfaces.constants.Constants.SWITCHING_RIPPLE));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.SPECTRAL_ANALYSIS, ConstructDescriptiveNames(IO_ANALYSIS_MODE, interfaces.constants.Constants.SPECTRAL_ANALYSIS));
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.TURN_ON_TIME, ConstructDescriptiveNames(IO_ANALYSIS_MODE, interfaces.constants.Constants.TURN_ON_TIME));
			// DESKEW has no mode prefix, and GetDescriptiveMeasurementName does not use this entry
			// while DESKEW is selected.
			m_descriptiveMeasNamesHashTable.Add(interfaces.constants.Constants.DESKEW, interfaces.constants.Constants.DESKEW);
		}
		
		/// <summary>
		/// Joins mode and name with ": ", so MAGNETICS_MODE and a name N give "Magnetics: N".
		/// </summary>
		private System.String ConstructDescriptiveNames(System.String p_measMode, System.String p_measName)
		{
			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder(p_measMode);
			strBuilder.Append(": ");
			strBuilder.Append(p_measName);
			return strBuilder.ToString();
		}
		
		public System.String MeasurementMode
		{
			get
			{
				return m_measurementMode;
			}
			
			set
			{
				System.String oldMeasModeName = m_measurementMode;
				// String != compares contents, so assigning an equal string raises no event.
				if (oldMeasModeName != value)
				{
					m_measurementMode = value;
					
					
					
					PWRPropertyChangedEventArgs objPWRPropertyChangedEventArgs = new PWRPropertyChangedEventArgs(MEAS_MODE_PROP_CHANGE);
					
					
					// Raised only after the field is updated, so handlers that read
					// MeasurementMode see the new value.
					OnPropertyChange(objPWRPropertyChangedEventArgs);
				}
			}
			
		}
		
		
		public System.String MeasurementName
		{
			get
			{
				return m_measurementName;
			}
			
			set
			{
				System.String oldMeasName = m_measurementName;
				// Setting the current name again does nothing, so no algorithm reselection, event
				// or RGPIB command occurs.
				if (!(oldMeasName.Equals(value)))
				{
					m_measurementName = value;
					// The algorithm is configured and selected before the event fires, so handlers
					// see the new algorithm in place.
					AssignAlgorithmFor(value);
					  
					
					// Source types are validated against the newly selected measurement before any
					// listener is notified.
					PWR2App.Application.DataController.CommonInputsConfigInterface.ValidateSourceTypes();
					
					
					
					PWRPropertyChangedEventArgs objPWRPropertyChangedEventArgs = new PWRPropertyChangedEventArgs(MEAS_PROP_CHANGE);
					
					
					// At this point MeasurementMode still holds the previous mode, because it is
					// updated only after the RGPIB command; MEAS_PROP_CHANGE therefore reaches
					// listeners before any MEAS_MODE_PROP_CHANGE.
					OnPropertyChange(objPWRPropertyChangedEventArgs);
					//RGPIB command to send the measurement name
					sendRGPIBCommand(interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MEAS_SELECT, oldMeasName, value);
					
					// The Hashtable indexer returns null for a name missing from the table, and
					// that null becomes the mode.
					System.String measType = (System.String) m_objMeasModeNameHashTable[m_measurementName];
					// Going through the property rather than the field raises
					// MEAS_MODE_PROP_CHANGE only when the mode actually differs; for example,
					// SWITCHING_LOSS to DV_DT keeps Power Device and raises nothing.
					MeasurementMode = measType;
					//Selecting the measurement should point the User to SELECT help 
					PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = Zalrotor.Scope.Applications.PWR.ContextSensitiveHelpController.SELECT;
				}
			}
			
		}
		/// <summary>
		/// A plain store with no event or side effect.
		/// </summary>
		public System.String OldSelectedMeas
		{
			get
			{
				return m_oldSelectedMeas;
			}
			
			set
			{
				m_oldSelectedMeas = value;
			}
			
		}
		/// <summary> This method selects the corresponding algorithm for the measurement </summary>
		/// <param name="p_meas">The measurement for which to select the algorithm
		/// </param>
		private void  AssignAlgorithmFor(System.String p_meas)
		{
			System.String measname = p_meas;
			// The four magnetics measurements pass their own name as the core-saturation plot
			// type, and the two SOA variants choose a plot type; every other name only reaches the
			// algorithm selection at the end.
			if (p_meas.Equals(interfaces.constants.Constants.INDUCTANCE))
			{
				PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType = measname;
			}
			else if (p_meas.Equals(interfaces.constants.Constants.MAGNETIC_LOSS))
			{
				PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType = measname;
			}
			else if (p_meas.Equals(interfaces.constants.Constants.MAGNETIC_PROP))
			{
				PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType = measname;
			}
			else if (p_meas.Equals(interfaces.constants.Constants.IvsINTEGRALV))
			{
				PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationPlotType = measname;
			}
			
			else if (p_meas.Equals(interfaces.constants.Constants.SOA_XY))
			{
				// The XY variant uses the free-running plot type and leaves cursor gating as it
				// was.
				PWR2App.Application.DataController.SOAConfigInterface.setSOAPlotType(interfaces.config.SOAConfigInterface_Fields.SOA_PLOT_SCOPE_FREE_RUN);
			}
			
			else if (p_meas.Equals(interfaces.constants.Constants.SOA))
			{
				// Gating is turned off before single-shot plotting is chosen, so every selection
				// of SOA starts with gating off.
				PWR2App.Application.DataController.SOAConfigInterface.CursorGatingEnabled = false;
				PWR2App.Application.DataController.SOAConfigInterface.setSOAPlotType(interfaces.config.SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT);
			}
			
			// Runs for every name, after any plot-type setup above, so the algorithm is chosen
			// with its configuration already in place.
			PWR2App.Application.Measurement.selectAlgorithmNamed(measname);
		}
		
		public virtual meas.PWRMeasurement Measurement
		{
			get
			{
				
				// Returns the application-wide measurement object rather than per-instance state.
				return PWR2App.Application.Measurement;
			}
			
		}
		
		protected virtual void  OnPropertyChange(PWRPropertyChangedEventArgs e)
		{
			// With no subscribers the event is null, and the null check skips raising it.
			if (PWRMeasurementController.PropertyChange != null)
			{
				PWRMeasurementController.PropertyChange(this, e);
			}
		}
		
		
		public System.String GetDescriptiveMeasurementName(System.String p_measName)
		{
			System.String desMeasName = "";
			// The branch depends on the currently selected measurement, so while DESKEW is
			// selected the configured deskew type is returned for any argument.
			if (MeasurementName.Equals(interfaces.constants.Constants.DESKEW))
			{
				desMeasName = PWR2App.Application.DataController.DeskewConfigInterface.DeskewType;
			}
			else
			{
				// A name missing from the table yields null.
				desMeasName = (System.String) m_descriptiveMeasNamesHashTable[p_measName];
			}
			return desMeasName;
		}
		
		public void  StopSequencing()
		{
			// Raised through the same static event, under the property name "Sequencing" with
			// "Stopped" as its value.
			PWRPropertyChangedEventArgs objPWRPropertyChangedEventArgs = new PWRPropertyChangedEventArgs("Sequencing", null, "Stopped");
			
			OnPropertyChange(objPWRPropertyChangedEventArgs);
		}
		
		public override void  InitializeForSequencing()
		{
			try
			{
				// Once an earlier failure has been recorded, initialization is skipped on later
				// calls too.
				if (!PWR2App.Application.Sequencer.ExceptionThrown)
				{
					if (!PWR2App.Application.Sequencer.InitializeCalled)
					{
						// Base initialization runs before the algorithm's own setup.
						base.InitializeForSequencing();
						meas.PWRAlgorithm algo = (meas.PWRAlgorithm) PWR2App.Application.PWRMeasurementController.Measurement.getAlgorithm();
						// If setupInit throws PWRException, the flag below is never set, and the
						// catch records the exception and sets ExceptionThrown so that later calls
						// do nothing.
						algo.setupInit();
						//All Pre-processing done, set the flag so that no more pre-processing is carried out	
						PWR2App.Application.Sequencer.InitializeCalled = true;
					}
				}
			}
			catch (Zalrotor.Scope.Applications.PWR.util.PWRException ex)
			{
				// Set the exception thrown flag
				PWR2App.Application.Sequencer.Exception = ex;
				// Only PWRException is caught here; any other exception propagates to the caller
				// with neither flag changed.
				PWR2App.Application.Sequencer.ExceptionThrown = true;
			}
		}
		
		public override void  PreProcessItem(Zalrotor.Scope.Applications.Util.ISequencable p_currentItem)
		{
			// In each hook the base runs before the item's own step.
			base.PreProcessItem(p_currentItem);
			p_currentItem.PreExecute();
		}
		
		public override void  ProcessItem(Zalrotor.Scope.Applications.Util.ISequencable p_currentItem)
		{
			base.ProcessItem(p_currentItem);
			p_currentItem.Execute();
		}
		
		public override void  PostProcessItem(Zalrotor.Scope.Applications.Util.ISequencable p_currentItem)
		{
			base.PostProcessItem(p_currentItem);
			p_currentItem.PostExecute();
		}
		/// <summary>
		/// Called whenever a user selects a measurement.
		/// </summary>
		/// <param name="measurement">The measurement that was selected.
		/// </param>
		public override void  SelectMeasurement(AbstractMeasurement measurement)
		{
			// Adds nothing to the base behaviour.
			base.SelectMeasurement(measurement);
		}
		public void  RecallDone()
		{
			// Tells listeners through the shared static event that a recall has finished.
			PWRPropertyChangedEventArgs prope = new PWRPropertyChangedEventArgs(MEAS_RECALL_DONE);
			OnPropertyChange(prope);
		}
		
		/// <summary>
		/// Send the specified command via RGPIB.
		/// </summary>
		/// <param name="VariableName">Name of the variable to which value to be sent.
		/// </param>
		/// <param name="OldValue">Old value of the variable
		/// </param>
		/// <param name="NewValue">New value of the variable.
		/// </param>
		protected void  sendRGPIBCommand(System.String VariableName, System.String OldValue, System.String NewValue)
		{
			//send command only if the flag is true.
			if (PWR2App.EnableRGPIB)
				remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
		}
	}
}
