/*
 * Keeps the B-H analysis settings, hands each sequencer call to whichever sub-algorithm the plot
 * type picked from the measurement, and keeps a remote-control channel in step with the settings.
 * A local change goes through a property setter, which stores the value, raises a change event
 * and, for most settings, sends the old and new values out through sendRGPIBCommand. Remote
 * changes arrive in propertyChange, are checked against channel count, source type and units, and
 * are applied through those same setters. setupInit marks a B-H run that finalize clears, and
 * settings are saved and recalled as positional text or keyed XML.
 */
using System;
using beltara.apps.dso.proxies;
using beltara.dso.meas;
using Zalrotor.Scope.Applications.PWR;
using PropertyNameConstants = Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants;
using RGPIBPropertyNames = Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields;
using DefaultValues = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using IBSAnalysis=Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.AILClassLibrary;


namespace Zalrotor.Scope.Applications.PWR.meas
{
	
	/// <summary>
	/// Settings holder for B-H analysis. It forwards execution to one of the sub-algorithms that
	/// the parent measurement owns, mirrors each setting to the remote-control channel, and saves
	/// and recalls the settings as text or XML.
	/// </summary>
	public class CoreSaturationAlgorithm:PWRAlgorithm, Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface,beltara.util.SaveRecallObject, beltara.util.Programmable, Zalrotor.Scope.Applications.AILClassLibrary.ISaveRecall
	{		
		/// <summary>
		/// Filled by initialize from the parent measurement's inductance entry. FreeRun compares
		/// selectedAlgorithm with this field by reference, next to aMagLoss. The live-source free
		/// run for the average plot therefore applies only when selectedAlgorithm is this same
		/// object.
		/// </summary>
		private CoreSaturationAveragePlotAlgorithm aAveragePlot = null;
		private CoreSaturationDirectPlotAlgorithm aDirectPlot = null;
		/// <summary>
		/// Filled by initialize from the magnetic loss entry, and made the first selection there.
		/// FreeRun tests it by reference next to aAveragePlot, and both follow the same live-source
		/// rule. setupInit skips the math destination check when the selected sub-algorithm's name
		/// equals the magnetic loss constant.
		/// </summary>
		private CoreSaturationMagneticLoss aMagLoss = null;
		/// <summary>
		/// One destination is shared by the inductance and magnetic property plots. The setter
		/// copies it into the active sub-algorithm. For every plot type except magnetic loss,
		/// setupInit checks it against the voltage source and copies it again before setup, so a
		/// destination set while another sub-algorithm was active still reaches the current one.
		/// </summary>
		private System.String mathDestination = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MATH_DESTINATION;
		/// <summary>
		/// Holds whatever text was last assigned, including text that matched none of the four plot
		/// type constants. Such text leaves selectedAlgorithm unchanged, so this field and the
		/// active sub-algorithm can then name different plots. saveToStream and SetProperties write
		/// this field, not the sub-algorithm's name.
		/// </summary>
		private System.String plotType = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_PLOT_TYPE;
		/// <summary>
		/// Only CoreSaturationHysteresisLevel reads or writes this level. It is not among the
		/// thirty values of the text section or the XML keys, so save and recall leave it at
		/// whatever it holds.
		/// </summary>
		private System.Double hysterisisBandLevel = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_HYSTERISIS_BAND_LEVEL;
		/// <summary>
		/// initialize sets this before any setter can run. That matters because ImagePathValue
		/// calls Equals on the stored value. defaultSettingString and SetDefaultProperties also
		/// reset it to the default through that setter.
		/// </summary>
		internal System.String imagePath_BH = null;

		/// <summary>
		/// Receives execute, setupInit, triggerSetup, resultsReady and the other sequencer calls.
		/// initialize sets it from the constructor, and CoreSaturationPlotType replaces it. Members
		/// that dereference it, such as the hysteresis and math destination setters, need it to be
		/// non-null.
		/// </summary>
		private CoreSaturationAlgo selectedAlgorithm= null;
	
		/// <summary>
		/// Starts as a non-null string because ImagePathMagProp calls Equals on the stored value
		/// before it assigns. Nothing in this class resets it afterwards.
		/// </summary>
		private System.String imagePath_MagProp = "";

		/// <summary>
		/// Written by the plot name handler in propertyChange as the remote file path prefix joined
		/// to the received name. Each new name replaces the previous path.
		/// </summary>
		private string filepath = null;
		/// <summary>
		/// The dispatcher instance read from the static RemoteDispatcher property when the object
		/// is built. All three sendRGPIBCommand overloads send through this one reference.
		/// </summary>
		private Zalrotor.Scope.Applications.Util.AILRemoteVariableDispatcher remoteDispatcher = Zalrotor.Scope.Applications.Util.AILRemoteVariableDispatcher.RemoteDispatcher;

		public virtual double CoreSaturationHysteresisLevel
		{
			get
			{
				return hysterisisBandLevel;
			}
			
			set
			{
				// There is no change check. Each assignment raises the event and reaches the
				// sub-algorithm even when the level is unchanged, and no remote command is sent
				// for this level.
				System.Double oldValue = hysterisisBandLevel;
				hysterisisBandLevel = value;
				firePropertyChange(PropertyNameConstants.CORE_SATURATION_HYSTERESIS_LEVEL, oldValue, value);
				// Pushes the level to whichever sub-algorithm is active now. A sub-algorithm
				// selected later does not get this value from here.
				selectedAlgorithm.setHysterisisBandLevel(value);
			}
			
		}

		/// <summary>
		/// Most numeric setters below follow this shape. They compare with !=, and only on a real
		/// change store the value, raise a PWRPropertyChangedEventArgs event and send the pair to
		/// the remote side. propertyChange applies remote values through these setters, so an
		/// accepted remote value is sent back out too. For doubles NaN != NaN is true, so assigning
		/// NaN twice sends it twice.
		/// </summary>
		public virtual double CoreSaturationInductanceAbsoluteHysterisis
		{
			get
			{
				return coreSaturationInductanceAbsHysterisis;
			}
			
			set
			{
				double oldValue = coreSaturationInductanceAbsHysterisis;
				if (oldValue != value)
				{
					coreSaturationInductanceAbsHysterisis = value;
					// The event carries the previous and the new double. Listeners see the field
					// already updated when OnPropertyChange runs, because the assignment comes
					// first.
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_INDUCTANCE_ABSOLUTE_HYSTERISIS, oldValue, value);
					OnPropertyChange(anEvt);
					// Goes through the double overload, which formats both numbers with ToString
					// before dispatch and sends nothing while remote control is disabled.
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_ABS_HYS_LEVEL, oldValue, value);					
				}
			}
		}
		/// <summary>
		/// propertyChange applies a remote absolute reference level only while the inductance units
		/// equal the absolute constant. The setter itself checks no units, so local code, text
		/// recall and XML load can set it at any time.
		/// </summary>
		public virtual double CoreSaturationInductanceAbsoluteRefLevel
		{
			get
			{
				return coreSaturationInductanceAbsRefLevel;
			}
			
			set
			{
				double oldValue = coreSaturationInductanceAbsRefLevel;
				if (oldValue != value)
				{
					coreSaturationInductanceAbsRefLevel = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_INDUCTANCE_ABSOLUTE_REF_LEVEL, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_ABS_REF_LEVEL, oldValue, value);					
				}
			}
		}
		/// <summary>
		/// Remote values meet two checks. propertyChange first matches them against channel, math
		/// or reference names for the current source type, and then this setter asks
		/// IsRightInputSource. Text recall and XML load pass through only the second check.
		/// </summary>
		public virtual System.String CoreSaturationInductanceedgeSource
		{
			get
			{
				return coreSaturationInductanceedgeSource;
			}
			
			set
			{
				// Example: with Ch1 stored, assigning Ch1 again does nothing at all. Assigning Ch2
				// stores it, raises the event and sends Ch1 and Ch2 only if IsRightInputSource
				// accepts it.
				System.String oldValue = coreSaturationInductanceedgeSource;
				// Calls Equals on the stored string, so the backing field must never be null. The
				// field initialisers give it a default for this reason.
				if(!oldValue.Equals(value))
				{
					// A rejected source is not stored. The command goes out with old and new
					// swapped, so the remote side is told to go back to the value still held here.
					if(PWR2App.Application.IsRightInputSource(value))
					{
						coreSaturationInductanceedgeSource = value;
						PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_INDUCTANCE_EDGE_SOURCE, oldValue, value);
						OnPropertyChange(anEvt);
						sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_EDGE_SOURCE, oldValue, value);						
					}
					else
					{
						// The arguments are reversed on purpose: value first, oldValue second, so
						// the remote side reverts.
						sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_EDGE_SOURCE, value, oldValue);						
					}
				}				
			}
		}
		/// <summary>
		/// Read side of the inductance percentage hysteresis. Writes go through the setter-only
		/// CoreSaturationInductanceHysterisis further down, which uses the same backing field.
		/// saveToStream and SetProperties read through this getter.
		/// </summary>
		public virtual double CoreSaturationInductanceHysterisi
		{
			get
			{
				return coreSaturationInductanceHysterisis;
			}
		}
		/// <summary>
		/// Percentage reference level, sent under the per-reference command. propertyChange applies
		/// a remote value here only while the inductance units equal the percentage constant, and
		/// otherwise drops it.
		/// </summary>
		public virtual double CoreSaturationInductanceRefLevel
		{
			get
			{
				return coreSaturationInductanceRefLevel;
			}
			
			set
			{
				double oldValue = coreSaturationInductanceRefLevel;
				if (oldValue != value)
				{
					coreSaturationInductanceRefLevel = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_INDUCTANCE_REF_LEVEL, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_PER_REF_LEVEL, oldValue, value);					
				}
			}
		}		
		/// <summary>
		/// The level handlers in propertyChange compare this value with the absolute and percentage
		/// constants. A unit text recalled from a file that equals neither constant therefore
		/// blocks all four remote inductance level commands until a valid unit arrives. Callers
		/// must not store null, because the next assignment calls Equals on it.
		/// </summary>
		public virtual System.String CoreSaturationInductanceUnits
		{
			get
			{
				return coreSaturationInductanceUnits;
			}
			
			set
			{
				System.String oldValue = coreSaturationInductanceUnits;
				// Any string is accepted here, and only propertyChange limits remote input to the
				// two unit words.
				if(!oldValue.Equals(value))
				{
					coreSaturationInductanceUnits = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_INDUCTANCE_UNITS, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_REF_UNITS, oldValue, value);					
				}				
			}
		}
		/// <summary>
		/// Stores and raises a local event on every assignment, with no change check and no remote
		/// command. It is not among the saved or recalled settings.
		/// </summary>
		public virtual System.String CoreSaturationMagneticLossMWPopupSrc
		{
			get
			{
				return coreSaturationMagneticLossMWPopupSrc;
			}
			
			set
			{
				System.String oldValue = coreSaturationMagneticLossMWPopupSrc;
				coreSaturationMagneticLossMWPopupSrc = value;
				firePropertyChange(PropertyNameConstants.CORE_SATURATION_MAG_LOSS_MW_POPUP_SRC, oldValue, value);
			}
		}
		public virtual int CoreSaturationMagneticLossMWPopupYNCANCEL
		{
			get
			{
				return coreSaturationMagneticLossMWPopupYNCancel;
			}
			
			set
			{
				int oldValue = coreSaturationMagneticLossMWPopupYNCancel;
				coreSaturationMagneticLossMWPopupYNCancel = value;
				// The event carries null for both values, so it fires on every assignment, even
				// when the value has not changed.
				firePropertyChange(PropertyNameConstants.CORE_SATURATION_MAG_LOSS_MW_POPUP_YNCANCEL, null, null);
			}
		}
		/// <summary>
		/// Unlike the magnetic property current source setters, this one has no change check and no
		/// IsRightInputSource test, so any text, including a repeat, is stored and announced. It is
		/// not among the saved settings.
		/// </summary>
		public virtual System.String CoreSaturationMagneticLossMWSimCurSrc2
		{
			get
			{
				return coreSaturationMagneticLossMWCurSrc2;
			}
			
			set
			{
				System.String oldValue = coreSaturationMagneticLossMWCurSrc2;
				coreSaturationMagneticLossMWCurSrc2 = value;
				firePropertyChange(PropertyNameConstants.CORE_SATURATION_MAG_LOSS_MW_SIM_SRC2, oldValue, value);
				// Raises a second change under the remote-control property name so that listeners
				// keyed on the command name also see the new source.
				firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR2_CHANNEL, oldValue, value);				
			}
		}
		/// <summary>
		/// Works like the source 2 setter above. It raises the local name and then the current 3
		/// channel command name, with no change check or validation.
		/// </summary>
		public virtual System.String CoreSaturationMagneticLossMWSimCurSrc3
		{
			get
			{
				return coreSaturationMagneticLossMWCurSrc3;
			}
			
			set
			{
				System.String oldValue = coreSaturationMagneticLossMWCurSrc3;
				coreSaturationMagneticLossMWCurSrc3 = value;
				firePropertyChange(PropertyNameConstants.CORE_SATURATION_MAG_LOSS_MW_SIM_SRC3, oldValue, value);
				firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR3_CHANNEL, oldValue, value);
			}
		}
		/// <summary>
		/// A remote absolute hysteresis for the magnetic property is applied only while its
		/// reference units equal the absolute constant. The handler in propertyChange applies that
		/// check, not this setter.
		/// </summary>
		public virtual double CoreSaturationmagneticPropertyAbsoluteHysterisis
		{
			get
			{
				return coreSaturationmagneticPropertyAbsoluteHysterisis;
			}
			
			set
			{
				double oldValue = coreSaturationmagneticPropertyAbsoluteHysterisis;
				if (oldValue != value)
				{
					coreSaturationmagneticPropertyAbsoluteHysterisis = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_ABSOLUTE_HYSTERISIS, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_ABS_HYST_LEVEL, oldValue, value);					
				}
			}
		}
		/// <summary>
		/// Paired with the absolute hysteresis. Remote updates need absolute reference units, but
		/// local, recalled and loaded updates do not.
		/// </summary>
		public virtual double CoreSaturationmagneticPropertyAbsoluteRefLevel
		{
			get
			{
				return coreSaturationmagneticPropertyAbsoluteRefLevel;
			}
			
			set
			{
				double oldValue = coreSaturationmagneticPropertyAbsoluteRefLevel;
				if (oldValue != value)
				{
					coreSaturationmagneticPropertyAbsoluteRefLevel = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_ABSOLUTE_REF_LEVEL, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_ABS_REF_LEVEL, oldValue, value);					
				}
			}
		}
		/// <summary>
		/// propertyChange applies remote CGS and SI dimensions with no unit or range check, so zero
		/// or negative values are stored and sent on as received.
		/// </summary>
		public virtual double CoreSaturationmagneticPropertyCGSMagneticLength
		{
			get
			{
				return coreSaturationmagneticPropertyCGSMagneticLength;
			}
			
			set
			{
				double oldValue = coreSaturationmagneticPropertyCGSMagneticLength;
				if (oldValue != value)
				{
					coreSaturationmagneticPropertyCGSMagneticLength = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MAGNETIC_LENGTH_CGS, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CGS_MAG_LENGHTH, oldValue, value);					
				}
			}
		}
		/// <summary>
		/// Sent under the CGS cross-section command. It is stored apart from the SI area, and
		/// nothing here converts one into the other.
		/// </summary>
		public virtual double CoreSaturationmagneticPropertyCGSXsectionArea
		{
			get
			{
				return coreSaturationmagneticPropertyCGSXsectionArea;
			}
			
			set
			{
				double oldValue = coreSaturationmagneticPropertyCGSXsectionArea;
				if (oldValue != value)
				{
					coreSaturationmagneticPropertyCGSXsectionArea = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_XSECTION_AREA_CGS, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CGS_XSECTION_AREA, oldValue, value);					
				}
			}
		}
		/// <summary>
		/// Checked the same two ways as the inductance edge source, but stored in its own field, so
		/// the two plot families can use different edge sources.
		/// </summary>
		public virtual System.String CoreSaturationmagneticPropertyEdgeSource
		{
			get
			{
				return coreSaturationmagneticPropertyEdgeSource;
			}
			
			set
			{
				System.String oldValue = coreSaturationmagneticPropertyEdgeSource;
				// Callers must never pass null through the backing field: the Equals call here
				// runs on the stored value.
				if(!oldValue.Equals(value))
				{
					if(PWR2App.Application.IsRightInputSource(value))
					{
						coreSaturationmagneticPropertyEdgeSource = value;
						PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_EDGE_SOURCE, oldValue, value);
						OnPropertyChange(anEvt);
						sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_EDGE_SOURCE, oldValue, value);						
					}
					else
					{
						// The arguments are reversed on purpose, as in the inductance edge source
						// setter, so the remote side reverts to the stored source.
						sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_EDGE_SOURCE, value, oldValue);						
					}
				}
			}
		}
		/// <summary>
		/// Percentage hysteresis for the magnetic property. It is applied from remote only while
		/// the reference units equal the percentage constant.
		/// </summary>
		public virtual double CoreSaturationmagneticPropertyHysterisis
		{
			get
			{
				return coreSaturationmagneticPropertyHysterisis;
			}
			
			set
			{
				double oldValue = coreSaturationmagneticPropertyHysterisis;
				if (oldValue != value)
				{
					coreSaturationmagneticPropertyHysterisis = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_HYSTERISIS, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_PER_HYST_LEVEL, oldValue, value);					
				}
			}
		}
		/// <summary>
		/// Raises only a local event. The remote physical units command goes out from the reference
		/// units setter, while incoming commands under that name are applied here by
		/// propertyChange.
		/// </summary>
		public virtual System.String CoreSaturationmagneticPropertyMagneticPropertyUnits
		{
			get
			{
				return coreSaturationmagneticPropertymagneticPropertyUnits;
			}
			
			set
			{
				System.String oldValue = coreSaturationmagneticPropertymagneticPropertyUnits;
				if(!oldValue.Equals(value))
				{
					coreSaturationmagneticPropertymagneticPropertyUnits = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MEAS_UNIT, oldValue, value);
					OnPropertyChange(anEvt);
				}	
			}
		}
		/// <summary>
		/// The popup source, popup turns and popup answer stay local: none sends a remote command
		/// and none is saved.
		/// </summary>
		public virtual System.String CoreSaturationmagneticPropertyMWPopupSrc
		{
			get
			{
				return coreSaturationmagneticPropertyMWPopupSrc;
			}
			
			set
			{
				System.String oldValue = coreSaturationmagneticPropertyMWPopupSrc;
				if(!oldValue.Equals(value))
				{
					coreSaturationmagneticPropertyMWPopupSrc = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_POPUP_SRC, oldValue, value);
					OnPropertyChange(anEvt);
				}
			}
		}
		/// <summary>
		/// Change-checked like the numeric setters above, but it raises only a local event.
		/// </summary>
		public virtual int CoreSaturationmagneticPropertyMWPopupTurns
		{
			get
			{
				return coreSaturationmagneticPropertyMWPopupTurns;
			}
			
			set
			{
				int oldValue = coreSaturationmagneticPropertyMWPopupTurns;
				if (oldValue != value)
				{
					coreSaturationmagneticPropertyMWPopupTurns = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_POPUP_TURNS, oldValue, value);
					OnPropertyChange(anEvt);
				}
			}
		}
		public virtual int CoreSaturationmagneticPropertyMWPopupYNCancel
		{
			get
			{
				return coreSaturationmagneticPropertyMWPopupYNCancel;
			}
			
			set
			{
				int oldValue = coreSaturationmagneticPropertyMWPopupYNCancel;
				coreSaturationmagneticPropertyMWPopupYNCancel = value;
				// The event carries null for both values, so every assignment notifies listeners
				// even when the value is the same.
				firePropertyChange(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_POPUP_YNCANCEL, null, null);
			}
		}
		
		/// <summary>
		/// Current source 2 for multiple windings. The remote handler calls this only while
		/// multiple windings are enabled, but recall and XML load call it whether or not they are.
		/// </summary>
		public virtual System.String CoreSaturationmagneticPropertyMWSimSrc2
		{
			get
			{
				return coreSaturationmagneticPropertyMWCurSrc2;
			}
			
			set
			{
				System.String oldValue = coreSaturationmagneticPropertyMWCurSrc2;
				if(!oldValue.Equals(value))
				{
					if(PWR2App.Application.IsRightInputSource(value))
					{
						coreSaturationmagneticPropertyMWCurSrc2 = value;
						PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_SIM_SRC2, oldValue, value);
						OnPropertyChange(anEvt);
						sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR2_CHANNEL, oldValue, value);
					}
					else
					{
						// The arguments are reversed so the remote side reverts to the current
						// source 2 that is still stored.
						sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR2_CHANNEL, value, oldValue);
					}
				}
			}
		}
		/// <summary>
		/// Same rules as source 2, applied to its own field and the current 3 channel command.
		/// </summary>
		public virtual System.String CoreSaturationmagneticPropertyMWSimSrc3
		{
			get
			{
				return coreSaturationmagneticPropertyMWCurSrc3;
			}
			
			set
			{
				System.String oldValue = coreSaturationmagneticPropertyMWCurSrc3;
				if(!oldValue.Equals(value))
				{
					if(PWR2App.Application.IsRightInputSource(value))
					{
						coreSaturationmagneticPropertyMWCurSrc3 = value;
						PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_SIM_SRC3, oldValue, value);
						OnPropertyChange(anEvt);
						sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR3_CHANNEL, oldValue, value);
					}
					else
					{
						// The arguments are reversed so the remote side reverts to the current
						// source 3 that is still stored.
						sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR3_CHANNEL, value, oldValue);
					}
				}
			}
		}
		/// <summary>
		/// Turns for current source 2. Remote values reach here only with multiple windings enabled
		/// and after Int32.Parse. A parse failure is caught in propertyChange, and the count stays
		/// unchanged.
		/// </summary>
		public virtual int CoreSaturationmagneticPropertyMWSimTurns2
		{
			get
			{
				return coreSaturationmagneticPropertyMWCurSrc2Turns;
			}
			
			set
			{
				int oldValue = coreSaturationmagneticPropertyMWCurSrc2Turns;
				if (oldValue != value)
				{
					coreSaturationmagneticPropertyMWCurSrc2Turns = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_SIM_TURNS2, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR2_TURNS, oldValue, value);					
				}
			}
		}
		/// <summary>
		/// Same as the source 2 turns, on the current 3 turns command and field.
		/// </summary>
		public virtual int CoreSaturationmagneticPropertyMWSimTurns3
		{
			get
			{
				return coreSaturationmagneticPropertyMWCurSrc3Turns;
			}
			
			set
			{
				int oldValue = coreSaturationmagneticPropertyMWCurSrc3Turns;
				if (oldValue != value)
				{
					coreSaturationmagneticPropertyMWCurSrc3Turns = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_SIM_TURNS3, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR3_TURNS, oldValue, value);					
				}
			}
		}
		/// <summary>
		/// Main winding turn count. Neither this setter nor its remote handler rejects zero or
		/// negative counts.
		/// </summary>
		public virtual int CoreSaturationmagneticPropertyNumberofTurns
		{
			get
			{
				return coreSaturationmagneticPropertyNumberofTurns;
			}
			
			set
			{
				int oldValue = coreSaturationmagneticPropertyNumberofTurns;
				if (oldValue != value)
				{
					coreSaturationmagneticPropertyNumberofTurns = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_NUMBER_TURN, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_NUMBER_OF_TURNS, oldValue, value);					
				}
			}
		}
		/// <summary>
		/// Percentage reference level for the magnetic property. Remote values need percentage
		/// reference units before propertyChange applies them.
		/// </summary>
		public virtual double CoreSaturationmagneticPropertyRefLevel
		{
			get
			{
				return coreSaturationmagneticPropertyRefLevel;
			}
			
			set
			{
				double oldValue = coreSaturationmagneticPropertyRefLevel;
				if (oldValue != value)
				{
					coreSaturationmagneticPropertyRefLevel = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_REF_LEVEL, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_PER_REF_LEVEL, oldValue, value);					
				}
			}
		}
		public virtual System.String CoreSaturationmagneticPropertyRefUnits
		{
			get
			{
				return coreSaturationmagneticPropertyRefUnits;
			}
			
			set
			{
				System.String oldValue = coreSaturationmagneticPropertyRefUnits;
				if(!oldValue.Equals(value))
				{
					coreSaturationmagneticPropertyRefUnits = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_REF_UNITS, oldValue, value);
					OnPropertyChange(anEvt);
					// One unit change goes out under two command names, the reference units and
					// the physical units. Both carry these same old and new strings.
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_REF_UNITS, oldValue, value);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_UNITS, oldValue, value);
				}	
			}
		}
		/// <summary>
		/// SI magnetic length, stored apart from the CGS value with no conversion. The remote
		/// handler parses it with Double.Parse in the current culture before calling here.
		/// </summary>
		public virtual double CoreSaturationmagneticPropertySIMagneticLength
		{
			get
			{
				return coreSaturationmagneticPropertySIMagneticLength;
			}
			
			set
			{
				double oldValue = coreSaturationmagneticPropertySIMagneticLength;
				if (oldValue != value)
				{
					coreSaturationmagneticPropertySIMagneticLength = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MAGNETIC_LENGTH_SI, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_SI_MAG_LENGTH, oldValue, value);					
				}
			}
		}
		/// <summary>
		/// SI cross-section area, handled the same way as the SI length.
		/// </summary>
		public virtual double CoreSaturationmagneticPropertySIXsectionArea
		{
			get
			{
				return coreSaturationmagneticPropertySIXsectionArea;
			}
			
			set
			{
				double oldValue = coreSaturationmagneticPropertySIXsectionArea;
				if (oldValue != value)
				{
					coreSaturationmagneticPropertySIXsectionArea = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_XSECTION_AREA_SI, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_SI_XSECTION_AREA, oldValue, value);					
				}
			}
		}
		

		
		public virtual System.String CoreSaturationMathDestination
		{
			get
			{
				return mathDestination;
			}
			
			set
			{
				System.String oldValue = mathDestination;
				if(!oldValue.Equals(value))
				{
					mathDestination = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MATH_DESTINATION, oldValue, value);
					OnPropertyChange(anEvt);
					// Both command names receive the change because one field serves both plot
					// families, so either remote setting reflects a change made through the other.
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_MATH_DESTINATION, oldValue, value);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_MATH_DES, oldValue, value);
				}
				// Sits outside the change check, so the active sub-algorithm receives the
				// destination on every assignment, including a repeat of the same value.
				selectedAlgorithm.CoreSaturationMathDestination = value;				
			}
		}
		public virtual System.String CoreSaturationPlotType
		{
			get
			{
				return plotType;
			}
			
			set
			{
				System.String oldValue = plotType;
				// The field is stored and change events fire before the sub-algorithm is switched.
				// Listeners therefore see the new plot type while selectedAlgorithm still points
				// at the previous one.
				plotType = value;
				// The sub-algorithm is taken from the application-wide measurement here, while
				// initialize and performReset read Parent.
				PWRMeasurement measurement = PWR2App.Application.Measurement;
				firePropertyChange(PropertyNameConstants.CORE_SATURATION_PLOT_TYPE, oldValue, value);
				// The change is announced under the local name and the remote command name and
				// then sent, with no change check. Assigning the current type again repeats all
				// three. If it names a known type, performReset also runs and the sub-algorithm is
				// fetched again.
				firePropertyChange(RGPIBPropertyNames.RGPIB_BH_MEAS_TYPE, oldValue, value);
				sendRGPIBCommand(RGPIBPropertyNames.RGPIB_BH_MEAS_TYPE, oldValue, value);
				// A value that matches none of the four plot types keeps the previous
				// sub-algorithm. performReset clears results and scope parameters only after a B-H
				// run has started, because it checks BHRun.
				if(value.Equals(IBSAnalysis.CORE_SATURATION_AVERAGE_PLOT))
				{
					performReset();
					// The casts assume the measurement registers these names with these concrete
					// types. A different type throws InvalidCastException here.
					selectedAlgorithm = (CoreSaturationAveragePlotAlgorithm)measurement.getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.INDUCTANCE);
				}
				else if(value.Equals(IBSAnalysis.CORE_SATURATION_CORE_PLOT))
				{
					performReset();
					selectedAlgorithm = (CoreSaturationDirectPlotAlgorithm)measurement.getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.IvsINTEGRALV);
				}
				else if(value.Equals(IBSAnalysis.CORE_SATURATION_MAGNETIC_LOSS))
				{
					performReset();
					selectedAlgorithm = (CoreSaturationMagneticLoss)measurement.getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MAGNETIC_LOSS);
				}
				else if(value.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.MAGNETIC_PROPERTY_PLOT))
				{
					// Example: with BHRun true, choosing the magnetic property plot first clears
					// results and scope parameters. It then points execute, setupInit and the
					// other forwarded calls at this algorithm.
					performReset();
					selectedAlgorithm = (MagneticPropertyAlgorithm)measurement.getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MAGNETIC_PROP);
				}
				if (!oldValue.Equals(value))
				{
					SupportClass.PropertyChangingEventArgs anEvt=new SupportClass.PropertyChangingEventArgs( Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.MEAS_CONFIG_CHANGE, null, value);
				}
			}
		}
		/// <summary>
		/// Callers must not assign null. It would be stored, and the next assignment would call
		/// Equals on it. Neither image path setter raises an event or sends a remote command.
		/// </summary>
		public virtual string ImagePathValue
		{
			get
			{
				return imagePath_BH;
			}
			
			set
			{				
				System.String oldValue = imagePath_BH;
				if (!oldValue.Equals(value))
				{
					imagePath_BH = value;
				}
			}
		}
		
		/// <summary>
		/// Same rules as ImagePathValue. Unlike the B-H path, no default writer in this class
		/// resets it.
		/// </summary>
		public virtual string ImagePathMagProp
		{
			get
			{
				return imagePath_MagProp;
			}
			
			set
			{				
				System.String oldValue = imagePath_MagProp;
				if (!oldValue.Equals(value))
				{
					imagePath_MagProp = value;
				}
			}
		}
		
		/// <summary>
		/// A fixed name for the whole B-H measurement, independent of which sub-algorithm is
		/// selected.
		/// </summary>
		public override string Name
		{
			get
			{
				return Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_CORE_SATURATION;
			}
		}


		/// <summary>
		/// Getter of the magnetic property multiple-winding flag. Its setter is the separate
		/// CoreSaturationmagneticPropertyMWEnabled. The remote current source, turns, destination
		/// and winding type handlers test this flag before acting.
		/// </summary>
		public virtual bool CoreSaturationmagnecticPropertyMWEnabled
		{
			get 
			{
				return coreSaturationmagneticPropertyMWEnabled;
			}
		}
		/// <summary>
		/// Read side of warningShown. The write side is the setter-only Warning property below.
		/// </summary>
		public virtual bool Warningshown
		{
			get
			{
				return warningShown;
			}
		}
		/// <summary>
		/// True from the end of a successful setupInit until finalize or setBHRun clears it. While
		/// it is true, a plot type change through CoreSaturationPlotType resets results and scope
		/// parameters.
		/// </summary>
		private bool BHRun = false;
		/// <summary>
		/// Starts true. Only the Warning setter changes it, and within this class only Warningshown
		/// reads it.
		/// </summary>
		private bool warningShown = true;
		public virtual bool Warning
		{
			set
			{
				this.warningShown = value;
			}
		}
		
		/// <summary>
		/// FreeRun and SingleNoAcq read this flag through the data controller's config interface,
		/// together with the enabled flag, not through this getter.
		/// </summary>
		public virtual bool CoreSaturationmagnecticPropertyMWPromptEnabled
		{
			get 
			{
				return coreSaturationmagneticPropertyMWPromptEnabled;
			}
		}
		/// <summary>
		/// Magnetic loss cursor gating. It is sent as lower-case true or false through the bool
		/// overload. Remote input accepts only those two exact words.
		/// </summary>
		public virtual bool CoreSaturationMagneticLossCursorGatingEnabled
		{
			get 
			{
				return coreSaturationMagneticLossCursorGatingEnabled;
			}
			
			set
			{
				bool oldValue = coreSaturationMagneticLossCursorGatingEnabled;
				if(oldValue != value)
				{
					coreSaturationMagneticLossCursorGatingEnabled = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_LOSS_GATING_ENABLED, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_LOSS_CURSOR_GATE, oldValue, value);					
				}
			}
		}
		/// <summary>
		/// No change check and no remote command. The event passes the stored field as the new
		/// value, which equals value at this point.
		/// </summary>
		public virtual bool CoreSaturationMagneticLossMWEnabled
		{
			get 
			{
				return coreSaturationMagnetiLossMWEnabled;
			}
			
			set
			{
				bool oldValue = coreSaturationMagnetiLossMWEnabled;
				coreSaturationMagnetiLossMWEnabled = value;
				firePropertyChange(PropertyNameConstants.CORE_SATURATION_MAG_LOSS_MW_ENABLED, oldValue, coreSaturationMagnetiLossMWEnabled);
			}
		}
		/// <summary>
		/// Same shape as the magnetic loss multiple-winding flag above. Neither flag is among the
		/// saved settings.
		/// </summary>
		public virtual bool CoreSaturationMagneticLossMWPromptEnabled
		{
			get 
			{
				return coreSaturationMagneticLossMWPromptEnabled;
			}
			
			set
			{
				bool oldValue = coreSaturationMagneticLossMWPromptEnabled;
				coreSaturationMagneticLossMWPromptEnabled = value;
				firePropertyChange(PropertyNameConstants.CORE_SATURATION_MAG_LOSS_MW_PROMPT_ENABLED, oldValue, coreSaturationMagneticLossMWPromptEnabled);
			}
		}
		/// <summary>
		/// Remote input must be exactly true or false. Anything else makes propertyChange echo the
		/// stored flag back.
		/// </summary>
		public virtual bool CoreSaturationmagneticPropertyCursorGatingEnabled
		{
			get 
			{
				return coreSaturationmagneticPropertyCursorGatingEnabled;
			}
			
			set
			{
				bool oldValue = coreSaturationmagneticPropertyCursorGatingEnabled;
				if (oldValue != value)
				{
					coreSaturationmagneticPropertyCursorGatingEnabled = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_GATING_ENABLED, oldValue, value);
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURSOR, oldValue, value);					
				}
			}
		}
		public virtual bool CoreSaturationmagneticPropertyPFCReqd
		{
			get 
			{
				return coreSaturationmagneticPropertyPFCReqd;
			}
			
			set
			{
				bool oldValue = coreSaturationmagneticPropertyPFCReqd;
				if (oldValue != value)
				{
					coreSaturationmagneticPropertyPFCReqd = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_PFC_REQD, oldValue, value);
					OnPropertyChange(anEvt);
					// The remote side uses the words "variable" and "fixed" for this flag, not
					// true and false.
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_DUTY, oldValue?"variable":"fixed", value?"variable":"fixed");					
				}
			}
		}
		/// <summary>
		/// Magnetic property: free run only with a live source and without the multiple-winding
		/// prompt. Average plot and magnetic loss: free run only with a live source. Anything else,
		/// such as the direct plot, never free runs.
		/// </summary>
		public override bool FreeRun
		{
			get
			{
				// Example: magnetic property selected, multiple windings on, prompt off and a live
				// source. The first test fails and the live test returns true. The same case with
				// a reference source returns false.
				if ((selectedAlgorithm.Name.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MAGNETIC_PROP)))
				{					
					// Reads the flags through the data controller's config interface instead of
					// the local fields. Both must be set for the prompt to block free running.
					if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWEnabled && PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWPromptEnabled)
					{
						return false;
					}
				    else if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE)){
						return true;
					}
					else
					{
						return false;
					}
				}
				else  
				{					
					// The average plot or magnetic loss with a live source returns true. The
					// direct plot and every case with a non-live source reach the final false.
					if (selectedAlgorithm==this.aAveragePlot || selectedAlgorithm ==this.aMagLoss)
					{
						if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE))
						{
							return true;
						}						
					}
				}
				return false;
			}			
		}
		/// <summary>
		/// Reports a plot as available for every plot type.
		/// </summary>
		public override bool PlotAvailable
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// The magnetic property plot with both multiple-winding flags set is the only case that
		/// reports false. Every other case reports true.
		/// </summary>
		public override bool SingleNoAcq
		{
			get
			{				
				// Same multiple-winding test as FreeRun, but with no source type check.
				if ((selectedAlgorithm.Name.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MAGNETIC_PROP)))
				{					
					if (PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWEnabled && PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWPromptEnabled)
					{
						return false;
					}
				}
				return true;              
			}
		}
		/// <summary>
		/// Setter half of the multiple-winding flag. Reads go through
		/// CoreSaturationmagnecticPropertyMWEnabled. A change is sent through the bool overload as
		/// true or false.
		/// </summary>
		public virtual bool CoreSaturationmagneticPropertyMWEnabled
		{
				set		
				{
					bool oldValue = coreSaturationmagneticPropertyMWEnabled;
					if (oldValue != value)
					{
						coreSaturationmagneticPropertyMWEnabled = value;
						PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_ENABLED, oldValue, value );
						OnPropertyChange(anEvt);
						sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_WINDING, oldValue, value);						
					}
				}
		}
		/// <summary>
		/// Setter half of the prompt flag, read through
		/// CoreSaturationmagnecticPropertyMWPromptEnabled. The remote winding type handler can only
		/// clear it, by sending Simultaneous, while recall and XML load can set it either way.
		/// </summary>
		public virtual bool CoreSaturationmagneticPropertyMWPrompt
		{
			set		
			{
				bool oldValue = coreSaturationmagneticPropertyMWPromptEnabled;
				if (oldValue != value)
				{
					coreSaturationmagneticPropertyMWPromptEnabled = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_PROMPT_ENABLED, oldValue, value );
					OnPropertyChange(anEvt);
					sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_MUL_WINDING_TYPE, oldValue, value);					
				}
			}
		}
		/// <summary>
		/// Local-only setting: no remote command is sent, although the remote destination handler
		/// writes it without any channel check.
		/// </summary>
		public virtual System.String CoreSaturationmagneticPropertyMWMagCurrentDestn
		{
			get
			{
				return coreSaturationmagneticPropertyMWMagCurrentRefDestn;
			}
			
			set
			{
				System.String oldValue = coreSaturationmagneticPropertyMWMagCurrentRefDestn;
				if(!oldValue.Equals(value))
				{
					coreSaturationmagneticPropertyMWMagCurrentRefDestn = value;
					PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_MAG_CURRENT_DESTN, oldValue, value);
					OnPropertyChange(anEvt);					
				}
			}
		}
		/// <summary>
		/// Setter half of the inductance percentage hysteresis, read through
		/// CoreSaturationInductanceHysterisi. recallFromReader, LoadProperties and the remote
		/// percentage hysteresis handler write it here.
		/// </summary>
		public virtual double CoreSaturationInductanceHysterisis
		{
				set		
				{
					double oldValue = coreSaturationInductanceHysterisis;
					if (oldValue != value)
					{
						coreSaturationInductanceHysterisis = value;
						PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_INDUCTANCE_HYSTERISIS, oldValue, value );
						OnPropertyChange(anEvt);
						sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_PER_HYS_LEVEL, oldValue, value);						
					}					
				}
		}	

		/// <summary>
		/// Each backing field starts from its DefaultValues constant. The string fields must stay
		/// non-null because their setters call Equals on the stored value.
		/// </summary>
		private string coreSaturationmagneticPropertyEdgeSource = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_EDGE_SOURCE;
		private string coreSaturationmagneticPropertyRefUnits = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_REF_UNITS;
		private double coreSaturationmagneticPropertyRefLevel = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_REF_LEVEL;
		private double coreSaturationmagneticPropertyHysterisis = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_HYSTERISIS;
		private double coreSaturationmagneticPropertyAbsoluteRefLevel = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_REF_LEVEL_ABSOLUTE;
		private double coreSaturationmagneticPropertyAbsoluteHysterisis = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_HYSTERISIS_ABSOLUTE;
		private string coreSaturationmagneticPropertymagneticPropertyUnits = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_UNITS;
		private double coreSaturationmagneticPropertySIXsectionArea = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_SI_XSECTION_AREA;
		private double coreSaturationmagneticPropertySIMagneticLength = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_SI_MAGNETIC_LENGTH;
		private double coreSaturationmagneticPropertyCGSXsectionArea = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_CGS_XSECTION_AREA;
		private double coreSaturationmagneticPropertyCGSMagneticLength = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_CGS_MAGNETIC_LENGTH;
		/// <summary>
		/// Starts from its constant, while defaultSettingString and SetDefaultProperties both write
		/// the literal 1 for this setting.
		/// </summary>
		private int coreSaturationmagneticPropertyNumberofTurns = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_NUMBER_OF_TURNS;
		private bool coreSaturationmagneticPropertyPFCReqd = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_PFC_REQ;
		private bool coreSaturationmagneticPropertyCursorGatingEnabled = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_GATING_ENABLED;
		private bool coreSaturationmagneticPropertyMWEnabled = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_ENABLED;
		private bool coreSaturationmagneticPropertyMWPromptEnabled = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_PROMPT_ENABLED;
		private string coreSaturationmagneticPropertyMWCurSrc2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_SRC2;
		private string coreSaturationmagneticPropertyMWCurSrc3 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_SRC3;
		private int coreSaturationmagneticPropertyMWCurSrc2Turns = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_TURNS2;
		private int coreSaturationmagneticPropertyMWCurSrc3Turns = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_TURNS3;
		private string coreSaturationmagneticPropertyMWPopupSrc = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_POPUP_SRC;
		private int coreSaturationmagneticPropertyMWPopupTurns = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_POPUP_TURNS;
		/// <summary>
		/// The popup answer starts at 1 for both popups. The setters store any int without checks.
		/// </summary>
		private int coreSaturationmagneticPropertyMWPopupYNCancel = 1;
		private string coreSaturationmagneticPropertyMWMagCurrentRefDestn = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_MAG_CURRENT_REF_DESTN;

		/// <summary>
		/// Inductance settings, reachable from the local UI, remote commands, text recall and XML
		/// load. Each of these paths goes through the matching setter, not these fields.
		/// </summary>
		private string coreSaturationInductanceedgeSource = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_EDGE_SOURCE;
		private double coreSaturationInductanceRefLevel = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_REFERENCE_LEVEL_BAND_LEVEL;
		private double coreSaturationInductanceHysterisis = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_HYSTERISIS_BAND_LEVEL;
		private string coreSaturationInductanceUnits = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_REFERENCE_LEVEL_UNITS;
		private double coreSaturationInductanceAbsRefLevel = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_ABSOLUTE_REFERENCE_LEVEL_BAND_LEVEL;
		private double coreSaturationInductanceAbsHysterisis = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_ABSOLUTE_HYSTERISIS_BAND_LEVEL;

		/// <summary>
		/// Magnetic loss settings. Of these, only the cursor gating flag is saved and recalled.
		/// </summary>
		private bool coreSaturationMagneticLossCursorGatingEnabled = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_LOSS_GATING_ENABLED;		
		private bool coreSaturationMagnetiLossMWEnabled = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_LOSS_MW_ENABLED;
		private bool coreSaturationMagneticLossMWPromptEnabled = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_LOSS_MW_PROMPT_ENABLED;
		private string coreSaturationMagneticLossMWCurSrc2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_LOSS_MW_SIM_SRC2;
		private string coreSaturationMagneticLossMWCurSrc3 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_LOSS_MW_SIM_SRC3;
		private string coreSaturationMagneticLossMWPopupSrc = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_LOSS_MW_POPUP_SRC;
		private int coreSaturationMagneticLossMWPopupYNCancel = 1;


		/// <summary>
		/// Registers for remote control and sends the initial command values only when the
		/// "beltaraProgrammable" property exists. initialize runs in every case, so
		/// selectedAlgorithm is always set before the constructor returns.
		/// </summary>
		public CoreSaturationAlgorithm(AbstractMeasurement aParent):base(aParent)
		{
			// Only the presence of the property is tested, not its value.
			if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
			{
				// Registration and the initial burst of commands run before initialize. That order
				// works because intializeRGPIBCommands only sends commands and never touches
				// selectedAlgorithm, which is still null at that point.
				beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
				intializeRGPIBCommands();
			}
			initialize();
		}        
		//*************************************************************************
		//save sequencer specific saveRecall functions
		// defaultSettingString: Returns default settingstring
		//*************************************************************************
		public virtual System.String defaultSettingString()
		{
			// Side effect: also resets the B-H image path to its default.
			ImagePathValue = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_IMAGE_PATH;
			// Builds the text form of the defaults, and the caller decides where it goes. The keys
			// only label the lines, because recallFromReader reads by position.
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			// Key order must match the read order in recallFromReader, because that method reads
			// values by position. Ends with a blank line that recallFromReader consumes.
			buffer.Append("[B-H Analysis]").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Plot Type=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_PLOT_TYPE).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Inductance Edge Source=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_EDGE_SOURCE).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Inductance Unit=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_REFERENCE_LEVEL_UNITS).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Inductance Percentage Reference Level=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_REFERENCE_LEVEL_BAND_LEVEL).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			// The percentage hysteresis line is filled from the absolute hysteresis default, and
			// the absolute hysteresis line below from the percentage default. SetDefaultProperties
			// uses the same pairing.
			buffer.Append("Inductance Percentage Hysteresis=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_ABSOLUTE_HYSTERISIS_BAND_LEVEL).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Inductance Absolute Reference Level=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_ABSOLUTE_REFERENCE_LEVEL_BAND_LEVEL).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Inductance Absolute Hysteresis=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_HYSTERISIS_BAND_LEVEL).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Edge Source=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_EDGE_SOURCE).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Unit=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_REF_UNITS).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Reference Level=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_REF_LEVEL).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Hysteresis=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_HYSTERISIS).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Abs Reference Level=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_REF_LEVEL_ABSOLUTE).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Abs Hysteresis=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_HYSTERISIS_ABSOLUTE).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Physical Unit=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_UNITS).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property SI XSection Area=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_SI_XSECTION_AREA).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property SI Magnetic Length=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_SI_MAGNETIC_LENGTH).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property CGS XSection Area=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_CGS_XSECTION_AREA).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property CGS Magnetic Length=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_CGS_MAGNETIC_LENGTH).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			// The turn count is a literal here, not a DefaultValues constant.
			buffer.Append("Magnetic Property Number of Turns=").Append("1").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property PFC Req=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_PFC_REQ).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Gating Enabled=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_GATING_ENABLED).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Multiple Windings Enabled=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_ENABLED).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Prompt Enabled=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_PROMPT_ENABLED).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Current Source2=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_SRC2).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Current Source3=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_SRC3).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Number of Turns Source2=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_TURNS2).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Number of Turns Source3=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_TURNS3).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Magnetising Current Destination=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_MAG_CURRENT_REF_DESTN).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Loss Gating Enabled=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_GATING_ENABLED).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Math Destination=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MATH_DESTINATION).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			return buffer.ToString();
		}
		
		//*************************************************************************
		//execute
		//*************************************************************************
		public override void  execute()
		{
			// Sequencer calls are forwarded unchanged to the active sub-algorithm. A plot type
			// change during a run redirects the calls that follow.
			selectedAlgorithm.execute();
		}

		//*************************************************************************
		//finalize
		//*************************************************************************
		public override void  finalize()
		{
			// Clears the run flag, so a plot type change after this point no longer resets
			// results.
			BHRun = false;
			// In stress mode, blanks the inductance and power loss readouts at the end of each
			// run.
			if(PWR2App.Application.InStressMode)
			{			
				// The names are plain strings, not constants, and the new values are empty
				// strings.
				firePropertyChange("indInductanceValue",null,"");
				firePropertyChange("magLossPowerLoss",null,"");
			}
		}
		//*************************************************************************
		//finalizeSequencer
		//*************************************************************************
		public override void  finalizeSequencer()
		{
			// Forwarded like execute. finalize itself is handled here and is not forwarded.
			selectedAlgorithm.finalizeSequencer();    
		}
		//*************************************************************************
		//handleException
		//*************************************************************************
		private void  handleException(System.Exception exception)
		{
			// Prints the stack trace to standard output, and the exception is not rethrown.
			SupportClass.WriteStackTrace(exception, System.Console.Out);
		}
		//*************************************************************************
		//initialize
		//*************************************************************************
		protected internal virtual void  initialize()
		{
			// Parent must be a PWRMeasurement. Any other type throws InvalidCastException out of
			// the constructor.
			PWRMeasurement measurement = (PWRMeasurement)Parent;
			// The casts require the parent measurement to hold these algorithms under these names.
			// The direct plot is fetched here but chosen only through CoreSaturationPlotType.
			aAveragePlot =(CoreSaturationAveragePlotAlgorithm)measurement.getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.INDUCTANCE);
			aDirectPlot=(CoreSaturationDirectPlotAlgorithm)measurement.getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.IvsINTEGRALV);
			aMagLoss=(CoreSaturationMagneticLoss)measurement.getAlgorithm(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MAGNETIC_LOSS);
			// Starts on magnetic loss. This matches the "Magnetic Loss" measurement type sent by
			// intializeRGPIBCommands.
			selectedAlgorithm=this.aMagLoss;
			// Sets the field directly, not through ImagePathValue, so the null starting value is
			// never passed to Equals.
			imagePath_BH = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_IMAGE_PATH;
		}

		/// <summary>
		/// Read by performReset. It reports the raw flag with no other checks.
		/// </summary>
		protected internal virtual bool isBHRun()
		{
			return BHRun;
		}
		
		
		/// <summary>
		/// Public, so it can be called again. Every call resends the full list of starting values,
		/// whatever the current settings hold.
		/// </summary>
		public void intializeRGPIBCommands()
		{
			// Seeds the remote side with starting values and null as the old value. Most are fixed
			// literals, not read from the current fields. The duty value is the exception and
			// follows the PFC flag.
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_BH_MEAS_TYPE, null, "Magnetic Loss");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_EDGE_SOURCE, null, "Ch1");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_REF_UNITS, null, "Percentage");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_PER_REF_LEVEL, null, "50");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_PER_HYS_LEVEL, null, "10");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_ABS_REF_LEVEL, null, "5");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_ABS_HYS_LEVEL, null, "10");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_MATH_DESTINATION, null, "Math1");
			// The plot name and the current source 3 channel start out empty on the remote side.
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_INDUCTANCE_PLOT_NAME, null, "");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_LOSS_CURSOR_GATE, null, "false");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_WINDING, null, "Single");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_DUTY, null, coreSaturationmagneticPropertyPFCReqd?"variable":"fixed");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURSOR, null, "false");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_EDGE_SOURCE, null, "Ch1");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_REF_UNITS, null, "Percentage");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_ABS_REF_LEVEL, null, "5");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_ABS_HYST_LEVEL, null, "10");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_PER_REF_LEVEL, null, "50");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_PER_HYST_LEVEL, null, "10");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_MATH_DES, null, "Math1");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_UNITS, null, "SI");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_SI_XSECTION_AREA, null, "1");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_SI_MAG_LENGTH, null, "1");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_NUMBER_OF_TURNS, null, "1");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CGS_XSECTION_AREA, null, "1");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CGS_MAG_LENGHTH, null, "1");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_MUL_WINDING_TYPE, null, "Simultaneous");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR2_CHANNEL, null, "Ch3");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR3_CHANNEL, null, "");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR2_TURNS, null, "1");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR3_TURNS, null, "1");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_MAG_CURR_DESTN, null, "Ref1");
			sendRGPIBCommand(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_PLOTNAME, null, "mag");
						
		}
		
		protected internal virtual void  performReset()
		{
			// Resets only after setupInit has marked a B-H run, so changing the plot type before
			// the first run leaves the measurement untouched.
			if (isBHRun())
			{
				// Parent is cast again here. The reset goes to the owning measurement, not the
				// application-wide one that CoreSaturationPlotType uses.
				PWRMeasurement measurement = (PWRMeasurement)this.Parent;
				measurement.resetResults();
				measurement.resetScopeParameters();
			}
		}
		//*************************************************************************
		//preExecute
		//*************************************************************************
		public override void  preExecute(object currentItem)
		{
			// Forwarded with the same item the sequencer passed in.
			selectedAlgorithm.preExecute(currentItem);    
		}
		
		//*************************************************************************
		//propertyChange
		//*************************************************************************
		public override void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
			// Any exception in a handler, including a Double.Parse or Int32.Parse of a badly
			// formed command value, is printed and swallowed. The setting then keeps its previous
			// value.
			try
			{
                // Channel count and source type are read before the null event check, so both
                // lookups run even for a null event.
                int channel = PWR2App.Application.ApplicationInpts.getNOOFChannel();
                
				// sourceType decides which name set the edge and current source handlers accept:
				// reference names for the reference type, and channel or math names for live. It
				// is read once per event.
				string sourceType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
				
				// A null event is ignored.
				if (null == anEvt)
					return ;
				// Each branch compares the event name with one command name, and the first match
				// wins. Names with no branch fall through without effect.
				System.String anEvtName = anEvt.PropertyName;
				
				System.String anEvtValue;
				
				// NewValue is cast to string in every branch. A value that is not a string makes
				// the cast throw, and the catch at the end absorbs it.
				if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_BH_MEAS_TYPE))
				{
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{
						// The plot type setter resets and reselects the sub-algorithm, so a remote
						// plot type change has the same effect as a local one.
						CoreSaturationPlotType = anEvtValue;
					}
				}
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_INDUCTANCE_EDGE_SOURCE))
				{
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{
						// Only the reference and live source types are handled. For any other
						// source type the command is dropped without an echo.
						if (sourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_REF))
						{
							// The channel count picks between two groups of reference names. A
							// name that matches neither test reaches the rejection branch below.
							if (((channel == 4) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF2)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF3)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF4))))
							{
								// An accepted name still passes through the setter's
								// IsRightInputSource check before it is stored.
								CoreSaturationInductanceedgeSource=anEvtValue;
							}
							else if (((channel == 2) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF2))))
							{
								CoreSaturationInductanceedgeSource=anEvtValue;
							}
							else
							{
								// Rejected source: the stored source is echoed back to the remote
								// side.
								firePropertyChange(RGPIBPropertyNames.RGPIB_INDUCTANCE_EDGE_SOURCE, null, CoreSaturationInductanceedgeSource);
							}
						}
						else if (sourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE))
						{
							if (((channel == 4) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH2)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH3)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH4)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH2)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH3)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH4))))
							{
								CoreSaturationInductanceedgeSource=anEvtValue;
							}
							else if (((channel == 2) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH2)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH2))))
							{
								CoreSaturationInductanceedgeSource=anEvtValue;
							}
							else
							{
								// Rejected source: the stored source is echoed back.
								firePropertyChange(RGPIBPropertyNames.RGPIB_INDUCTANCE_EDGE_SOURCE, null, CoreSaturationInductanceedgeSource);
							}
						}
					}
				}
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_INDUCTANCE_REF_UNITS))
				{
					// The incoming words are Absolute and Percentage, but what gets stored are the
					// config constants, which the level handlers compare against.
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{						
						// Only "Absolute" and "Percentage" are accepted. Anything else makes the
						// remote side show "Percentage", but the stored unit stays as it was.
						if (anEvtValue.Equals("Absolute"))						
							CoreSaturationInductanceUnits=IBSAnalysis.CORE_SATURATION_INDUCTANCE_LEVEL_ABSOLUTE;
						else if(anEvtValue.Equals("Percentage"))
						{
							CoreSaturationInductanceUnits=IBSAnalysis.CORE_SATURATION_INDUCTANCE_LEVEL_PERCENTAGE;
						}
						else
						{
							firePropertyChange(RGPIBPropertyNames.RGPIB_INDUCTANCE_REF_UNITS, null, "Percentage");
						}
					}		
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_LOSS_CURSOR_GATE))
				{
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{						
						// The words must match exactly in lower case, so True with a capital
						// letter falls to the echo branch.
						if (anEvtValue.Equals("true"))
							this.CoreSaturationMagneticLossCursorGatingEnabled=true;	
						else if(anEvtValue.Equals("false"))						
							this.CoreSaturationMagneticLossCursorGatingEnabled=false;
						else
						{
							// The echo passes the stored flag itself, not one of the two words.
							firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_LOSS_CURSOR_GATE, null, this.CoreSaturationMagneticLossCursorGatingEnabled);
						}
					}		
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_INDUCTANCE_PER_REF_LEVEL))
				{
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{
						// A percentage level is applied only while the units are percentage.
						// Otherwise the command is dropped without an echo. The absolute level
						// handlers below follow the same rule for absolute units.
						if (CoreSaturationInductanceUnits.Equals(IBSAnalysis.CORE_SATURATION_INDUCTANCE_LEVEL_PERCENTAGE))							
							CoreSaturationInductanceRefLevel=Double.Parse(anEvtValue);						
					}
				}
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_INDUCTANCE_PER_HYS_LEVEL))
				{
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{
						if(CoreSaturationInductanceUnits.Equals(IBSAnalysis.CORE_SATURATION_INDUCTANCE_LEVEL_PERCENTAGE))
							CoreSaturationInductanceHysterisis=Double.Parse(anEvtValue);						
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_INDUCTANCE_ABS_REF_LEVEL))
				{
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{
						if(CoreSaturationInductanceUnits.Equals(IBSAnalysis.CORE_SATURATION_INDUCTANCE_LEVEL_ABSOLUTE))
							CoreSaturationInductanceAbsoluteRefLevel=Double.Parse(anEvtValue);						
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_INDUCTANCE_ABS_HYS_LEVEL))
				{
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{
						if(CoreSaturationInductanceUnits.Equals(IBSAnalysis.CORE_SATURATION_INDUCTANCE_LEVEL_ABSOLUTE))
							CoreSaturationInductanceAbsoluteHysterisis=Double.Parse(anEvtValue);						
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_INDUCTANCE_MATH_DESTINATION))
				{
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{
						// The inductance and magnetic property commands both write the one shared
						// math destination.
						if (((channel == 4) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH2)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH3)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH4))))
						{
							// An accepted destination goes through CoreSaturationMathDestination.
							// That setter also pushes it to the active sub-algorithm and sends it
							// out under both command names.
							CoreSaturationMathDestination=anEvtValue;
						}
						else if (((channel == 2) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH2))))
						{
							CoreSaturationMathDestination=anEvtValue;
						}
						else
						{								
							// Rejected destination: the stored math destination is echoed back.
							firePropertyChange(RGPIBPropertyNames.RGPIB_INDUCTANCE_MATH_DESTINATION, null, CoreSaturationMathDestination);
						}
					}
				}
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_INDUCTANCE_PLOT_NAME))
				{							
					anEvtValue = (System.String) anEvt.NewValue;					
					if (null != anEvtValue)
					{
						// Builds the plot file path from the remote-control file path prefix plus
						// the given name. Clears the name on the remote side afterwards so the
						// same name can be sent again.
						filepath = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.RGPIB_FILE_PATH + anEvtValue;
						firePropertyChange(RGPIBPropertyNames.RGPIB_INDUCTANCE_PLOT_NAME, null, "");
						}
				}
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_INDUCTANCE_PLOT_SAVE))
				{
					anEvtValue = (System.String) anEvt.NewValue;					
					if (null != anEvtValue)
					{													
						// Either branch clears the save command on the remote side.
						if(anEvtValue.Equals("Save"))
						{
							firePropertyChange(RGPIBPropertyNames.RGPIB_INDUCTANCE_PLOT_SAVE,null,"");
						}
						else
							firePropertyChange(RGPIBPropertyNames.RGPIB_INDUCTANCE_PLOT_SAVE,null,"");						
					}
				}
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_WINDING))
				{		
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{						
						// Single clears the multiple-winding flag and Multiple sets it. Both words
						// are case-sensitive.
						if(anEvtValue.Equals("Single"))
						{
							this.CoreSaturationmagneticPropertyMWEnabled=false;							
						}
						else if(anEvtValue.Equals("Multiple"))
						{
							this.CoreSaturationmagneticPropertyMWEnabled=true;
						}
						else
						{
							// For an unknown winding word the remote side is set to "Single", but
							// the local flag is left as it was.
							firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_WINDING, null, "Single");
						}
					}		
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_DUTY))
				{
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{						
						// This handler lower-cases the value first, so Variable or FIXED are
						// accepted, unlike the exact-case true and false handlers. Example:
						// Variable sets PFCReqd to true, and its setter then sends variable back
						// out.
						if (anEvtValue.ToLower().Equals("variable"))							
							this.CoreSaturationmagneticPropertyPFCReqd=true;
						else if(anEvtValue.ToLower().Equals("fixed"))						
							this.CoreSaturationmagneticPropertyPFCReqd=false;
						else
						{
							firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_DUTY, null,this.CoreSaturationmagneticPropertyPFCReqd?"variable":"fixed");}							

					}		
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURSOR))
				{							
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{						
						// Same exact-case rule as the magnetic loss cursor gate.
						if (anEvtValue.Equals("true"))												
							this.CoreSaturationmagneticPropertyCursorGatingEnabled=true;
						else if(anEvtValue.Equals("false"))
							this.CoreSaturationmagneticPropertyCursorGatingEnabled=false;
						else
						{
							firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURSOR, null,this.CoreSaturationmagneticPropertyCursorGatingEnabled);}
					}		
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_EDGE_SOURCE))
				{							
					// Mirrors the inductance edge source handler but writes the magnetic property
					// edge source.
					anEvtValue = (System.String) anEvt.NewValue;			
					if (null != anEvtValue)
					{
						if (sourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_REF))
						{
							if (((channel == 4) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF2)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF3)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF4))))
							{
								CoreSaturationmagneticPropertyEdgeSource=anEvtValue;
							}
							else if (((channel == 2) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF2))))
							{
								CoreSaturationmagneticPropertyEdgeSource=anEvtValue;
							}
							else
							{
								firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_EDGE_SOURCE, null, CoreSaturationmagneticPropertyEdgeSource);
							}
						}
						else if (sourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE))
						{
							if (((channel == 4) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH2)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH3)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH4)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH2)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH3)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH4))))
							{
								CoreSaturationmagneticPropertyEdgeSource=anEvtValue;
							}
							else if (((channel == 2) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH2)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH2))))
							{
								CoreSaturationmagneticPropertyEdgeSource=anEvtValue;
							}
							else
							{
								firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_EDGE_SOURCE, null, CoreSaturationmagneticPropertyEdgeSource);
							}
						}
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_REF_UNITS))
				{
					// Maps Absolute and Percentage to the config constants. Any other word echoes
					// Percentage and leaves the stored units as they were.
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{						
						if (anEvtValue.Equals("Absolute"))
							CoreSaturationmagneticPropertyRefUnits=IBSAnalysis.CORE_SATURATION_MAGNETIC_PROPERTY_ABSOLUTE;
						else if(anEvtValue.Equals("Percentage"))
						{
							CoreSaturationmagneticPropertyRefUnits=Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_LEVEL_PERCENTAGE;						
						}
						else
						{
							firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_REF_UNITS, null, "Percentage");
						}
					}		
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_ABS_REF_LEVEL))
				{
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{
						// Example: with absolute reference units stored, a remote 2.5 is parsed
						// and stored. With percentage units, the same command is ignored and
						// nothing is echoed.
						if (CoreSaturationmagneticPropertyRefUnits.Equals(IBSAnalysis.CORE_SATURATION_MAGNETIC_PROPERTY_ABSOLUTE))
							CoreSaturationmagneticPropertyAbsoluteRefLevel=Double.Parse(anEvtValue);							
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_ABS_HYST_LEVEL))
				{
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{
						if (CoreSaturationmagneticPropertyRefUnits.Equals(IBSAnalysis.CORE_SATURATION_MAGNETIC_PROPERTY_ABSOLUTE))
							CoreSaturationmagneticPropertyAbsoluteHysterisis=Double.Parse(anEvtValue);
						
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_PER_REF_LEVEL))
				{
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{
						// The percentage handlers compare against the percentage constant from the
						// config fields, the counterpart of the absolute check above.
						if (CoreSaturationmagneticPropertyRefUnits.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_LEVEL_PERCENTAGE))
							CoreSaturationmagneticPropertyRefLevel=Double.Parse(anEvtValue);							
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_PER_HYST_LEVEL))
				{							
					anEvtValue = (System.String) anEvt.NewValue;					
					if (null != anEvtValue)
					{
						if (CoreSaturationmagneticPropertyRefUnits.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_LEVEL_PERCENTAGE))
							CoreSaturationmagneticPropertyHysterisis=Double.Parse(anEvtValue);						
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_MATH_DES))
				{
					// Handled like the inductance math destination. Both write the one shared
					// destination field.
					anEvtValue = (System.String) anEvt.NewValue;					
					if (null != anEvtValue)
					{
						if (((channel == 4) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH2)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH3)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH4))))
						{
							CoreSaturationMathDestination=anEvtValue;
						}
						else if (((channel == 2) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH2))))
						{
							CoreSaturationMathDestination=anEvtValue;
						}
						else
						{								
							firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_MATH_DES, null, CoreSaturationMathDestination);
						}
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_UNITS))
				{
					// CGS and SI must match exactly. Any other word echoes SI and keeps the stored
					// physical units.
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{						
						if (anEvtValue.Equals("CGS"))
							CoreSaturationmagneticPropertyMagneticPropertyUnits=IBSAnalysis.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_CGS_UNITS;
						else if(anEvtValue.Equals("SI"))
						{
							CoreSaturationmagneticPropertyMagneticPropertyUnits=IBSAnalysis.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_SI_UNITS;						
						}
						else
						{
							firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_UNITS, null, "SI");
						}
					}		
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_SI_XSECTION_AREA))
				{
					// The dimension handlers parse with Double.Parse in the current culture, the
					// same culture ToString uses when values are sent out. A parse failure is
					// caught below, and the old value stays.
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{							
						CoreSaturationmagneticPropertySIXsectionArea=Double.Parse(anEvtValue);
						
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_SI_MAG_LENGTH))
				{		
					anEvtValue = (System.String) anEvt.NewValue;					
					if (null != anEvtValue)
					{							
						CoreSaturationmagneticPropertySIMagneticLength=Double.Parse(anEvtValue);
						
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CGS_XSECTION_AREA))
				{							
					anEvtValue = (System.String) anEvt.NewValue;			
					if (null != anEvtValue)
					{							
						CoreSaturationmagneticPropertyCGSXsectionArea=Double.Parse(anEvtValue);	
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CGS_MAG_LENGHTH))
				{						
					anEvtValue = (System.String) anEvt.NewValue;					
					if (null != anEvtValue)
					{							
						CoreSaturationmagneticPropertyCGSMagneticLength=Double.Parse(anEvtValue);                   
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_NUMBER_OF_TURNS))
				{							
					// Not guarded against null like the other handlers. A null value makes
					// Int32.Parse throw, and the catch below absorbs the exception.
					CoreSaturationmagneticPropertyNumberofTurns = Int32.Parse((System.String) anEvt.NewValue);
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_MUL_WINDING_TYPE))
				{
					anEvtValue = (System.String) anEvt.NewValue;
					if (null != anEvtValue)
					{						
						// Applies only while multiple windings are enabled. "Simultaneous" clears
						// the prompt flag, and any other word blanks the remote field.
						if(CoreSaturationmagnecticPropertyMWEnabled)
						{
							if(anEvtValue.Equals("Simultaneous"))
							{
								this.CoreSaturationmagneticPropertyMWPrompt=false;
								}
							else
							{
								firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_MUL_WINDING_TYPE, null, "");}
							}						
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR2_CHANNEL))
				{
					anEvtValue = (System.String) anEvt.NewValue;					
					// With multiple windings disabled, the current source, turns and destination
					// commands below are ignored without any echo.
					if(CoreSaturationmagnecticPropertyMWEnabled)
					{
						if (null != anEvtValue)
						{						
							if (sourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_REF))
							{
								if (((channel == 4) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF2)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF3)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF4))))
								{
									CoreSaturationmagneticPropertyMWSimSrc2=anEvtValue;
								}
								else if (((channel == 2) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF2))))
								{
									CoreSaturationmagneticPropertyMWSimSrc2=anEvtValue;
								}
								else
								{
									firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR2_CHANNEL, null, CoreSaturationmagneticPropertyMWSimSrc2);
								}
							}
							else if (sourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE))
							{							
								// Live current sources accept only channels, not math waveforms,
								// unlike the edge source.
								if (((channel == 4) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH2)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH3)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH4))))
								{
									CoreSaturationmagneticPropertyMWSimSrc2=anEvtValue;
								}
								else if (((channel == 2) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH2))))
								{
									CoreSaturationmagneticPropertyMWSimSrc2=anEvtValue;
								}
								else
								{
									firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR2_CHANNEL, null, CoreSaturationmagneticPropertyMWSimSrc2);
								}
							}
					}
				}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR3_CHANNEL))
				{
					anEvtValue = (System.String) anEvt.NewValue;					
					if(CoreSaturationmagnecticPropertyMWEnabled)
					{
						if (null != anEvtValue)
						{						
							if (sourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_REF))
							{
								if (((channel == 4) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF2)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF3)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF4))))
								{
									CoreSaturationmagneticPropertyMWSimSrc3=anEvtValue;
								}
								else if (((channel == 2) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.REF2))))
								{
									CoreSaturationmagneticPropertyMWSimSrc3=anEvtValue;
								}
								else
								{
									firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR3_CHANNEL, null, CoreSaturationmagneticPropertyMWSimSrc3);
								}
							}
							else if (sourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE))
							{							
								if (((channel == 4) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH2)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH3)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH4))))
								{
									CoreSaturationmagneticPropertyMWSimSrc3=anEvtValue;
								}
								else if (((channel == 2) && (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH1)) || (anEvtValue.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH2))))
								{
									CoreSaturationmagneticPropertyMWSimSrc3=anEvtValue;
								}
								else
								{
									firePropertyChange(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR3_CHANNEL, null, CoreSaturationmagneticPropertyMWSimSrc3);
								}
							}
					
						}
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR2_TURNS))
				{
					// The turns are parsed from NewValue again rather than from anEvtValue. Both
					// refer to the same object.
					anEvtValue = (System.String) anEvt.NewValue;					
					if(CoreSaturationmagnecticPropertyMWEnabled)
					{
						if (null != anEvtValue)
						{							
							CoreSaturationmagneticPropertyMWSimTurns2 = Int32.Parse((System.String) anEvt.NewValue);                    
						}
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR3_TURNS))
				{
					anEvtValue = (System.String) anEvt.NewValue;					
					if(CoreSaturationmagnecticPropertyMWEnabled)
					{
						if (null != anEvtValue)
						{						
							CoreSaturationmagneticPropertyMWSimTurns3 = Int32.Parse((System.String) anEvt.NewValue);                    
						}
					}
				}					
				else if (anEvtName.Equals(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_MAG_CURR_DESTN))
				{							
					// The destination is stored as received, with no name or channel check and no
					// echo.
					anEvtValue = (System.String) anEvt.NewValue;					
					if(CoreSaturationmagnecticPropertyMWEnabled)
					{
						if (null != anEvtValue)
						{							
							CoreSaturationmagneticPropertyMWMagCurrentDestn=(System.String) anEvt.NewValue;
						}
					}
				}				
			}
			catch (System.Exception e)
			{
				// Errors are printed to standard output and swallowed, so the remote side gets no
				// echo for a value that failed.
				SupportClass.WriteStackTrace(e, System.Console.Out);
			}
		}
		
		//*************************************************************************
		//pwrExecute
		//*************************************************************************
		public override void  pwrExecute()
		{
		}
		
		//
		// * The class that provides sequencer save recall functionality would call this method
		// * when recalling settings from a file. The aReader has been opened and initialized
		// * to the start of the Core Saturation lines.
		//  
		public virtual void  recallFromReader(System.IO.StreamReader aReader)
		{
            string line;
			double numvalue;
			int ivalue1;
			// ibuf holds the index of the section title in the first line, or -1 when the title is
			// absent.
			int ibuf = 0;

            Pwr2SaveRecallDispatcher dispatcher = PWR2App.Application.SaveRecallDispatcher;
			// read the section title
			try
			{
				// A null from ReadLine at the end of the stream becomes an empty string, which
				// then fails the title check.
				line = aReader.ReadLine() ?? "";
			}
			catch (System.IO.IOException e)
			{
				line="";
			}
			// The first line must contain the section title. Without it the method returns having
			// read one line, and every setting is left unchanged.
			ibuf = line.IndexOf("[B-H Analysis]");
			if (ibuf == -1)
			{
				return ;
			}
			else
			{			
				// RETRIEVING THE SETTINGS
				string line2 = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				// "invalid" is the value the dispatcher uses for an unreadable entry. String
				// settings fall back to their defaults, but numeric entries are assigned as read,
				// with no such fallback.
				if(line2.Equals("invalid"))
				{
					line2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_PLOT_TYPE;
				}
				// Values are read strictly in the order that saveToStream and defaultSettingString
				// write them, by position and not by key. Reordering either side shifts every
				// value after the change.
				CoreSaturationPlotType = line2;
				
				line2 = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if(line2.Equals("invalid"))
				{
					line2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_EDGE_SOURCE;
				}
				CoreSaturationInductanceedgeSource = line2;
				
				line2 = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if(line2.Equals("invalid"))
				{
					line2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_REFERENCE_LEVEL_UNITS;
				}
				CoreSaturationInductanceUnits = line2;

				// Numeric entries come from getDoubleFromReader and are assigned as returned,
				// without the invalid fallback used for strings.
				numvalue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				CoreSaturationInductanceRefLevel = numvalue;

				numvalue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				// Written through the setter-only CoreSaturationInductanceHysterisis, which
				// saveToStream reads back through CoreSaturationInductanceHysterisi.
				CoreSaturationInductanceHysterisis = numvalue;

				numvalue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				CoreSaturationInductanceAbsoluteRefLevel = numvalue;

				numvalue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				CoreSaturationInductanceAbsoluteHysterisis = numvalue;

				line2 = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if(line2.Equals("invalid"))
				{
					// This fallback uses the Ch1 constant rather than a DefaultValues entry.
					line2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.CH1;
				}
				// Recalled edge sources still pass through IsRightInputSource. A rejected one
				// keeps the current source and sends a revert to the remote side.
				CoreSaturationmagneticPropertyEdgeSource = line2;
				line2 = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if(line2.Equals("invalid"))
				{
					// When the magnetic property units are unreadable, they fall back to the
					// inductance units default.
					line2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_INDUCTANCE_REFERENCE_LEVEL_UNITS;
				}
				CoreSaturationmagneticPropertyRefUnits = line2;

				numvalue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				CoreSaturationmagneticPropertyRefLevel = numvalue;

				numvalue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				CoreSaturationmagneticPropertyHysterisis = numvalue;

				numvalue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				CoreSaturationmagneticPropertyAbsoluteRefLevel = numvalue;

				numvalue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				CoreSaturationmagneticPropertyAbsoluteHysterisis = numvalue;

				line2 = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if(line2.Equals("invalid"))
				{
					line2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_UNITS;
				}
				CoreSaturationmagneticPropertyMagneticPropertyUnits = line2;

				numvalue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				CoreSaturationmagneticPropertySIXsectionArea = numvalue;

				numvalue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				CoreSaturationmagneticPropertySIMagneticLength = numvalue;

				numvalue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				CoreSaturationmagneticPropertyCGSXsectionArea = numvalue;

				numvalue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				CoreSaturationmagneticPropertyCGSMagneticLength = numvalue;

				// Int32.Parse throws on a missing or non-numeric turns entry. Nothing in this
				// method catches that, so the exception reaches the caller with the rest of the
				// section unread.
				ivalue1 = Int32.Parse(beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader));
				// Example: a turns entry of 3 sets the count to 3, while an entry of 3.0 makes
				// Int32.Parse throw.
				CoreSaturationmagneticPropertyNumberofTurns = ivalue1;

				line2 = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				// Booleans are matched against "true" in any letter case, so the "True" that
				// saveToStream writes reads back as true. Any other text reads as false.
				if( line2.Equals("true", StringComparison.OrdinalIgnoreCase))
				{
					CoreSaturationmagneticPropertyPFCReqd = true;
				}
				else
				{
					CoreSaturationmagneticPropertyPFCReqd = false;
				}

				line2 = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if(line2.Equals("true", StringComparison.OrdinalIgnoreCase))
				{
					CoreSaturationmagneticPropertyCursorGatingEnabled = true;
				}
				else
				{
					CoreSaturationmagneticPropertyCursorGatingEnabled = false;
				}

				line2 = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if(line2.Equals("true", StringComparison.OrdinalIgnoreCase))
				{
					// The multiple-winding flag is restored before the two current sources, but
					// the source setters do not check it, so the sources are restored either way.
					CoreSaturationmagneticPropertyMWEnabled = true;
				}
				else
				{
					CoreSaturationmagneticPropertyMWEnabled = false;
				}

				line2 = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if(line2.Equals("true", StringComparison.OrdinalIgnoreCase))
				{
					// Restored through the setter-only prompt property, which sends the remote
					// winding type command when the value changes.
					CoreSaturationmagneticPropertyMWPrompt = true;
				}
				else
				{
					CoreSaturationmagneticPropertyMWPrompt = false;
				}

				line2 = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if(line2.Equals("invalid"))
				{
					line2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_SRC2;
				}
				// Goes through IsRightInputSource like the edge sources, so a recalled source the
				// application rejects is not stored.
				CoreSaturationmagneticPropertyMWSimSrc2 = line2;

				line2 = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if(line2.Equals("invalid"))
				{
					line2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_SRC3;
				}
				CoreSaturationmagneticPropertyMWSimSrc3 = line2;

				ivalue1 = Int32.Parse(beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader));
				// Same Int32.Parse rule as the main turn count.
				CoreSaturationmagneticPropertyMWSimTurns2 = ivalue1;
				
				ivalue1 = Int32.Parse(beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader));
				CoreSaturationmagneticPropertyMWSimTurns3 = ivalue1;

				line2 = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if(line2.Equals("invalid"))
				{
					line2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_MAG_CURRENT_REF_DESTN;
				}
				// Stored without validation, and it raises only a local event.
				CoreSaturationmagneticPropertyMWMagCurrentDestn = line2;

				line2 = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if(line2.Equals("true", StringComparison.OrdinalIgnoreCase))
				{
					// Any letter case of true turns gating on. Any other text, including invalid,
					// turns it off.
					CoreSaturationMagneticLossCursorGatingEnabled = true;
				}
				else
				{
					CoreSaturationMagneticLossCursorGatingEnabled = false;
				}

				line2 = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if(line2.Equals("invalid"))
				{
					line2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CORE_SATURATION_MATH_DESTINATION;
				}
				// Applied last, after the plot type at the top has chosen the sub-algorithm, so
				// the setter hands the destination to the right sub-algorithm.
				CoreSaturationMathDestination = line2;

				// Consumes the blank line that ends the section so the next section starts on its
				// title line.
				try
				{
					//read the last "blankline"
					aReader.ReadLine();
				}
				catch (System.IO.IOException e)
				{
					// An IOException here goes to standard error, and any other exception goes to
					// handleException on standard output. In either case the values applied above
					// stay applied.
					SupportClass.WriteStackTrace(e, System.Console.Error);
				}
				catch (System.Exception exception)
				{
					handleException(exception);
				}
			}
		}

		public override void  resultsReady()
		{
			// Forwarded like the other sequencer calls.
			selectedAlgorithm.resultsReady();
		}

		public void SetProperties(System.Xml.XmlDocument srXmlDocument)
		{
			// CreateSection gets the same section name that LoadProperties looks up with
			// GetSection.
			System.Xml.XmlElement oSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "B-H Analysis");
			if (null != oSection)
			{
				// Each value is written under the key that LoadProperties reads. Order does not
				// matter here, because the lookup is by key.
				bool bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Plot Type", CoreSaturationPlotType.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Inductance Edge Source", CoreSaturationInductanceedgeSource.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Inductance Unit", CoreSaturationInductanceUnits.ToString());
				// Doubles are written through ToString in the current culture, and LoadProperties
				// reads them back with Double.Parse, also in the current culture.
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Inductance Percentage Reference Level", CoreSaturationInductanceRefLevel.ToString());
				// Reads the percentage hysteresis through the getter-only
				// CoreSaturationInductanceHysterisi property, because
				// CoreSaturationInductanceHysterisis has only a setter.
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Inductance Percentage Hysteresis", CoreSaturationInductanceHysterisi.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Inductance Absolute Reference Level", CoreSaturationInductanceAbsoluteRefLevel.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Inductance Absolute Hysteresis", CoreSaturationInductanceAbsoluteHysterisis.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Edge Source", CoreSaturationmagneticPropertyEdgeSource.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Unit", CoreSaturationmagneticPropertyRefUnits.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Reference Level", CoreSaturationmagneticPropertyRefLevel.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Hysteresis", CoreSaturationmagneticPropertyHysterisis.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Abs Reference Level", CoreSaturationmagneticPropertyAbsoluteRefLevel.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Abs Hysteresis", CoreSaturationmagneticPropertyAbsoluteHysterisis.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Physical Unit", CoreSaturationmagneticPropertyMagneticPropertyUnits.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property SI XSection Area", CoreSaturationmagneticPropertySIXsectionArea.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property SI Magnetic Length", CoreSaturationmagneticPropertySIMagneticLength.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property CGS XSection Area", CoreSaturationmagneticPropertyCGSXsectionArea.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property CGS Magnetic Length", CoreSaturationmagneticPropertyCGSMagneticLength.ToString());
				// Written as a plain integer for Int32.Parse on load.
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Number of Turns", CoreSaturationmagneticPropertyNumberofTurns.ToString());
				// bool.ToString gives True or False, which Boolean.Parse in LoadProperties
				// accepts.
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property PFC Req", CoreSaturationmagneticPropertyPFCReqd.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Gating Enabled", CoreSaturationmagneticPropertyCursorGatingEnabled.ToString());
				// Reads the multiple-winding flags through the getter-only properties, because the
				// matching setters have no getters.
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Multiple Windings Enabled", CoreSaturationmagnecticPropertyMWEnabled.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Prompt Enabled", CoreSaturationmagnecticPropertyMWPromptEnabled.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Current Source2", CoreSaturationmagneticPropertyMWSimSrc2.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Current Source3", CoreSaturationmagneticPropertyMWSimSrc3.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Number of Turns Source2", CoreSaturationmagneticPropertyMWSimTurns2.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Number of Turns Source3", CoreSaturationmagneticPropertyMWSimTurns3.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Magnetising Current Destination", CoreSaturationmagneticPropertyMWMagCurrentDestn.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Loss Gating Enabled", CoreSaturationMagneticLossCursorGatingEnabled.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection,  "Math Destination", CoreSaturationMathDestination.ToString());
			}
		}

		public void SetDefaultProperties(System.Xml.XmlDocument srXmlDocument)
		{
			// The section is created before the image path reset, and the reset happens even when
			// CreateSection returns null.
			System.Xml.XmlElement oSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "B-H Analysis");
			// Like defaultSettingString, also resets the image path as a side effect.
			this.ImagePathValue = DefaultValues.DEFAULT_CORE_SATURATION_IMAGE_PATH;

			if (null != oSection)
			{
				// Writes the DefaultValues constants, not the current fields. The two inductance
				// hysteresis keys take the same swapped constants as defaultSettingString, and the
				// turn count is the literal 1.
				bool bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Plot Type", DefaultValues.DEFAULT_CORE_SATURATION_PLOT_TYPE.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Inductance Edge Source", DefaultValues.DEFAULT_CORE_SATURATION_INDUCTANCE_EDGE_SOURCE.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Inductance Unit", DefaultValues.DEFAULT_CORE_SATURATION_INDUCTANCE_REFERENCE_LEVEL_UNITS.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Inductance Percentage Reference Level", DefaultValues.DEFAULT_CORE_SATURATION_INDUCTANCE_REFERENCE_LEVEL_BAND_LEVEL.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Inductance Percentage Hysteresis", DefaultValues.DEFAULT_CORE_SATURATION_INDUCTANCE_ABSOLUTE_HYSTERISIS_BAND_LEVEL.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Inductance Absolute Reference Level", DefaultValues.DEFAULT_CORE_SATURATION_INDUCTANCE_ABSOLUTE_REFERENCE_LEVEL_BAND_LEVEL.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Inductance Absolute Hysteresis", DefaultValues.DEFAULT_CORE_SATURATION_INDUCTANCE_HYSTERISIS_BAND_LEVEL.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Edge Source", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_EDGE_SOURCE.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Unit", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_REF_UNITS.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Reference Level", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_REF_LEVEL.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Hysteresis", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_HYSTERISIS.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Abs Reference Level", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_REF_LEVEL_ABSOLUTE.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Abs Hysteresis", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_HYSTERISIS_ABSOLUTE.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Physical Unit", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_UNITS.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property SI XSection Area", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_SI_XSECTION_AREA.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property SI Magnetic Length", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_SI_MAGNETIC_LENGTH.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property CGS XSection Area", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_CGS_XSECTION_AREA.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property CGS Magnetic Length", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_CGS_MAGNETIC_LENGTH.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Number of Turns", "1");
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property PFC Req", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_PFC_REQ.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Gating Enabled", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_GATING_ENABLED.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Multiple Windings Enabled", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_ENABLED.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Prompt Enabled", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_PROMPT_ENABLED.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Current Source2", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_SRC2.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Current Source3", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_SRC3.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Number of Turns Source2", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_TURNS2.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Number of Turns Source3", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_SIM_TURNS3.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Property Magnetising Current Destination", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_MW_MAG_CURRENT_REF_DESTN.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Magnetic Loss Gating Enabled", DefaultValues.DEFAULT_CORE_SATURATION_MAGNETIC_PROPERTY_GATING_ENABLED.ToString());
				bRet = SaveRecallXmlUtility.SetValue(srXmlDocument, oSection, "Math Destination", DefaultValues.DEFAULT_CORE_SATURATION_MATH_DESTINATION.ToString());
			}
		}

		public void LoadProperties(System.Xml.XmlDocument srXmlDocument)
		{
			// If the section is missing, nothing is changed.
			System.Xml.XmlElement oSection = SaveRecallXmlUtility.GetSection(srXmlDocument, "B-H Analysis");
			if (null != oSection)
			{
				string sValue = SaveRecallXmlUtility.GetValue(oSection, "Plot Type");
				// The plot type is applied first so the sub-algorithm is chosen before the math
				// destination is applied at the end.
				this.CoreSaturationPlotType = sValue;
				    
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Inductance Edge Source");
				// String settings pass through their setters, so edge and current sources still
				// face IsRightInputSource, and rejected values are not stored.
				this.CoreSaturationInductanceedgeSource = sValue;
			    
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Inductance Unit");
				this.CoreSaturationInductanceUnits =  sValue;
			    
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Inductance Percentage Reference Level");
				// Double.Parse, Int32.Parse and Boolean.Parse throw on a missing or malformed
				// entry. There is no catch, so loading stops at the first bad key and the settings
				// already applied stay applied.
				this.CoreSaturationInductanceRefLevel = Double.Parse(sValue);
			    
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Inductance Percentage Hysteresis");
				this.CoreSaturationInductanceHysterisis = Double.Parse(sValue);
			    
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Inductance Absolute Reference Level");
				this.CoreSaturationInductanceAbsoluteRefLevel = Double.Parse(sValue);
				
				sValue = SaveRecallXmlUtility.GetValue(oSection,  "Inductance Absolute Hysteresis");
				this.CoreSaturationInductanceAbsoluteHysterisis = Double.Parse(sValue);
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Edge Source");
				this.CoreSaturationmagneticPropertyEdgeSource = sValue;
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Unit");
				this.CoreSaturationmagneticPropertyRefUnits = sValue;
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Reference Level");
				this.CoreSaturationmagneticPropertyRefLevel = Double.Parse(sValue);
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Hysteresis");
				this.CoreSaturationmagneticPropertyHysterisis = Double.Parse(sValue);
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Abs Reference Level");
				this.CoreSaturationmagneticPropertyAbsoluteRefLevel = Double.Parse(sValue);
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Abs Hysteresis");
				this.CoreSaturationmagneticPropertyAbsoluteHysterisis = Double.Parse(sValue);
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Physical Unit");
				this.CoreSaturationmagneticPropertyMagneticPropertyUnits = sValue;
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property SI XSection Area");
				this.CoreSaturationmagneticPropertySIXsectionArea = Double.Parse(sValue);
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property SI Magnetic Length");
				this.CoreSaturationmagneticPropertySIMagneticLength = Double.Parse(sValue);
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property CGS XSection Area");
				this.CoreSaturationmagneticPropertyCGSXsectionArea = Double.Parse(sValue);
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property CGS Magnetic Length");
				this.CoreSaturationmagneticPropertyCGSMagneticLength = Double.Parse(sValue);
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Number of Turns");
				// Int32.Parse accepts only whole numbers here, matching the integer that
				// SetProperties writes.
				this.CoreSaturationmagneticPropertyNumberofTurns = Int32.Parse(sValue);
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property PFC Req");
				// Boolean.Parse accepts "True" or "False", the form bool.ToString writes in
				// SetProperties, ignoring case.
				if(Boolean.Parse(sValue))
				{
					CoreSaturationmagneticPropertyPFCReqd = true;
				}
				else
				{
					CoreSaturationmagneticPropertyPFCReqd = false;
				}
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Gating Enabled");
				if(Boolean.Parse(sValue))
				{
					CoreSaturationmagneticPropertyCursorGatingEnabled = true;
				}
				else
				{
					CoreSaturationmagneticPropertyCursorGatingEnabled = false;
				}
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Multiple Windings Enabled");
				if(Boolean.Parse(sValue))
				{
					// Uses the setter-only multiple-winding property, which sends the winding
					// command when the value changes.
					CoreSaturationmagneticPropertyMWEnabled = true;
				}
				else
				{
					CoreSaturationmagneticPropertyMWEnabled = false;
				}
				
				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Prompt Enabled");
				if(Boolean.Parse(sValue))
				{
					CoreSaturationmagneticPropertyMWPrompt = true;
				}
				else
				{
					CoreSaturationmagneticPropertyMWPrompt = false;
				}

				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Current Source2");
				// Restored regardless of the multiple-winding flag set above, because these
				// setters do not check it.
				this.CoreSaturationmagneticPropertyMWSimSrc2 = sValue;

				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Current Source3");
				this.CoreSaturationmagneticPropertyMWSimSrc3 = sValue;

				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Number of Turns Source2");
				this.CoreSaturationmagneticPropertyMWSimTurns2 = Int32.Parse(sValue);

				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Number of Turns Source3");
				this.CoreSaturationmagneticPropertyMWSimTurns3 = Int32.Parse(sValue);

				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Property Magnetising Current Destination");
				this.CoreSaturationmagneticPropertyMWMagCurrentDestn = sValue;


				sValue = SaveRecallXmlUtility.GetValue(oSection, "Magnetic Loss Gating Enabled");
				if(Boolean.Parse(sValue))
				{
					CoreSaturationMagneticLossCursorGatingEnabled = true;
				}
				else
				{
					CoreSaturationMagneticLossCursorGatingEnabled = false;
				}

				sValue = SaveRecallXmlUtility.GetValue(oSection, "Math Destination");
				this.CoreSaturationMathDestination = sValue;
			}
		}
		
		public virtual void  saveToStream(System.IO.BinaryWriter aStream)
		{
			// Writes the current values in the same order as defaultSettingString, so
			// recallFromReader can read either form.
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			buffer.Append("[B-H Analysis]").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			// The title line comes first because recallFromReader returns early when its first
			// line lacks the title.
			buffer.Append("Plot Type=").Append(this.CoreSaturationPlotType).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Inductance Edge Source=").Append(this.CoreSaturationInductanceedgeSource).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Inductance Unit=").Append(this.CoreSaturationInductanceUnits).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			// Append of a double uses the current culture. recallFromReader parses these values
			// back through the dispatcher.
			buffer.Append("Inductance Percentage Reference Level=").Append(this.CoreSaturationInductanceRefLevel).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			// The percentage hysteresis is read through the getter-only
			// CoreSaturationInductanceHysterisi.
			buffer.Append("Inductance Percentage Hysteresis=").Append(this.CoreSaturationInductanceHysterisi).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Inductance Absolute Reference Level=").Append(this.CoreSaturationInductanceAbsoluteRefLevel).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Inductance Absolute Hysteresis=").Append(this.CoreSaturationInductanceAbsoluteHysterisis).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Edge Source=").Append(this.CoreSaturationmagneticPropertyEdgeSource).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Unit=").Append(this.CoreSaturationmagneticPropertyRefUnits).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Reference Level=").Append(this.CoreSaturationmagneticPropertyRefLevel).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Hysteresis=").Append(this.CoreSaturationmagneticPropertyHysterisis).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Abs Reference Level=").Append(this.CoreSaturationmagneticPropertyAbsoluteRefLevel).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Abs Hysteresis=").Append(this.CoreSaturationmagneticPropertyAbsoluteHysterisis).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Physical Unit=").Append(this.CoreSaturationmagneticPropertyMagneticPropertyUnits).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property SI XSection Area=").Append(this.CoreSaturationmagneticPropertySIXsectionArea).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property SI Magnetic Length=").Append(this.CoreSaturationmagneticPropertySIMagneticLength).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property CGS XSection Area=").Append(this.CoreSaturationmagneticPropertyCGSXsectionArea).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property CGS Magnetic Length=").Append(this.CoreSaturationmagneticPropertyCGSMagneticLength).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			// An int, which recall parses back with Int32.Parse.
			buffer.Append("Magnetic Property Number of Turns=").Append(this.CoreSaturationmagneticPropertyNumberofTurns).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property PFC Req=").Append(this.CoreSaturationmagneticPropertyPFCReqd).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Gating Enabled=").Append(this.CoreSaturationmagneticPropertyCursorGatingEnabled).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			// Booleans are written through bool.ToString, which gives "True" or "False".
			buffer.Append("Magnetic Property Multiple Windings Enabled=").Append(this.CoreSaturationmagnecticPropertyMWEnabled).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Prompt Enabled=").Append(this.CoreSaturationmagnecticPropertyMWPromptEnabled).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Current Source2=").Append(this.CoreSaturationmagneticPropertyMWSimSrc2).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Current Source3=").Append(this.CoreSaturationmagneticPropertyMWSimSrc3).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			// These key texts differ from defaultSettingString and the XML keys. recallFromReader
			// reads by position, so the difference does not affect it.
			buffer.Append("Magnetic Property No of Turns Source2=").Append(this.CoreSaturationmagneticPropertyMWSimTurns2).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property No of Turns Source3=").Append(this.CoreSaturationmagneticPropertyMWSimTurns3).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Property Magnetising Current Destn=").Append(this.CoreSaturationmagneticPropertyMWMagCurrentDestn).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Magnetic Loss Gating Enabled=").Append(this.CoreSaturationMagneticLossCursorGatingEnabled).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			buffer.Append("Math Destination=").Append(this.CoreSaturationMathDestination).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			try 
			{
				// The save dispatcher's writer puts the text in the file as plain lines.
				aStream.Write(buffer.ToString());
			}
			catch (System.IO.IOException) 
			{
				// A write failure is reported on standard error and not rethrown, so the caller is
				// not told that the section did not reach the stream.
				System.Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
			}
			catch (System.Exception exception) 
			{
				// The logged method name says propertyChange although the failure happened in
				// saveToStream.
				System.Console.Out.WriteLine(GetType().FullName + ".propertyChange:");
				handleException(exception);
			}
		}
		
		
		public virtual void  setBHRun(bool newBHRun)
		{
			// Lets other code set or clear the run flag outside setupInit and finalize.
			BHRun = newBHRun;
		}
		//*************************************************************************
		//setupInit: Does initialization prior to all RunSetups.
		//*************************************************************************
		public override void  setupInit()
		{
			// Clears the total-loss flag so a B-H setup does not run as part of a total-loss run.
			TotalLossCompositeAlgorithm.isTotalLoss = false;
			// The base setupInit runs before the destination check, so its effects remain if E304
			// is thrown.
			base.setupInit();
			// Magnetic loss does not use the math destination. The other plot types write their
			// result to it.
			if(!this.selectedAlgorithm.Name.Equals( Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MAGNETIC_LOSS))
			{
				// Example: with voltage source Math1 and destination Math1, setup throws E304.
				// With destination Math2, it copies Math2 into the sub-algorithm and continues.
				string destn = this.CoreSaturationMathDestination;
				string source = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
				// The destination must differ from the voltage source, otherwise the result would
				// overwrite the input. Setup stops with error E304 before any math waveform is
				// changed.
				if(source.Equals(destn))
				{
					throw new PWRException("E304");
				}
				selectedAlgorithm.CoreSaturationMathDestination = destn;
			}
			// Turns off unused math waveforms before the sub-algorithm sets up its own. BHRun
			// becomes true only after both steps succeed, so a failed setup leaves it false.
			switchOffMath();
			selectedAlgorithm.setupInit();
			BHRun=true;
		}
        
		public virtual void  showMWPopup()
		{
			// Both values are null, so every call notifies listeners. The method changes no state.
			PWRPropertyChangedEventArgs anEvt = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_MAG_PROPERTY_MW_POPUP, null, null);
			OnPropertyChange(anEvt);
		}
		
		public override System.Collections.ArrayList submitPropertyNames()
		{			
			// Synchronized wraps the list for shared access. 10 is only the starting capacity, and
			// the thirty-five names added below grow it.
			System.Collections.ArrayList propertyList = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			propertyList.Add(RGPIBPropertyNames.RGPIB_BH_MEAS_TYPE);
			propertyList.Add(RGPIBPropertyNames.RGPIB_INDUCTANCE_EDGE_SOURCE);
			propertyList.Add(RGPIBPropertyNames.RGPIB_INDUCTANCE_REF_UNITS);
			propertyList.Add(RGPIBPropertyNames.RGPIB_INDUCTANCE_PER_REF_LEVEL);
			propertyList.Add(RGPIBPropertyNames.RGPIB_INDUCTANCE_PER_HYS_LEVEL);
			propertyList.Add(RGPIBPropertyNames.RGPIB_INDUCTANCE_ABS_REF_LEVEL);
			propertyList.Add(RGPIBPropertyNames.RGPIB_INDUCTANCE_ABS_HYS_LEVEL);
			propertyList.Add(RGPIBPropertyNames.RGPIB_INDUCTANCE_MATH_DESTINATION);
			propertyList.Add(RGPIBPropertyNames.RGPIB_INDUCTANCE_PLOT_NAME);
			propertyList.Add(RGPIBPropertyNames.RGPIB_INDUCTANCE_PLOT_SAVE);
			// propertyChange has no branch for this name or for the power loss value name below,
			// so incoming events under them change nothing here.
			propertyList.Add(RGPIBPropertyNames.RGPIB_INDUCTANCE_INDUCTANCE_VALUE);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_LOSS_CURSOR_GATE);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_LOSS_POWER_LOSS_VALUE);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_WINDING);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_DUTY);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURSOR);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_EDGE_SOURCE);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_REF_UNITS);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_ABS_REF_LEVEL);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_ABS_HYST_LEVEL);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_PER_REF_LEVEL);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_PER_HYST_LEVEL);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_MATH_DES);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_UNITS);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_SI_XSECTION_AREA);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_SI_MAG_LENGTH);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_NUMBER_OF_TURNS);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CGS_XSECTION_AREA);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CGS_MAG_LENGHTH);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_MUL_WINDING_TYPE);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR2_CHANNEL);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR2_TURNS);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR3_CHANNEL);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_CURR3_TURNS);
			propertyList.Add(RGPIBPropertyNames.RGPIB_MAGNETIC_PROPERTY_MAG_CURR_DESTN);
			// A new list is built on every call.
			return propertyList;
		}

		
		//*************************************************************************
		//switchOffMath
		//***********************************************************************
		public virtual void  switchOffMath()
		{
			beltara.apps.dso.proxies.VerticalSystemInterface verticalProxy;
			beltara.apps.dso.proxies.ScopeProxyRegistry instance = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry;
			// The VerticalSystemProxy from the shared registry reads and sets each waveform's
			// display state.
			verticalProxy = instance.VerticalSystemProxy;
			// The math channel count decides which waveforms are checked. Four checks Math4 to
			// Math1 and two checks Math2 and Math1. Any other count leaves every math waveform as
			// it is.
			int channel = (PWR2App.Application).ApplicationInpts.NOOFmathChannel;
			// The vertical proxy reports a displayed waveform as "1".
			string beltaraOn = "1";
			// The voltage source name is read once and compared with each math name.
			string source = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
			// Example: four math channels, all shown, voltage source Math3. Math4, Math2 and Math1
			// are switched off and Math3 stays on. The math destination is not exempt; only the
			// voltage source is.
			switch (channel)
			{
				case 4: 
					// The math waveform that serves as the voltage source is never turned off.
					if ((beltaraOn.Equals(verticalProxy.getSelectedStateForWaveform(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH4))) && (!source.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH4)))
					{
						verticalProxy.setSelectedStateForWaveform(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH4, Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.OFF);
					}
					if ((beltaraOn.Equals(verticalProxy.getSelectedStateForWaveform(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH3))) && (!source.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH3)))
					{
						verticalProxy.setSelectedStateForWaveform(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH3, Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.OFF);
					}
					// Leaves the switch and continues into the Math2 and Math1 checks below, which
					// both channel counts share.
					break;
				case 2:
					break;
				default:
					// Returning here skips the shared Math2 and Math1 checks.
					return;
			}
			// A waveform that is already off is left alone, so no OFF command is sent for it.
			if ((beltaraOn.Equals(verticalProxy.getSelectedStateForWaveform(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH2))) && (!source.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH2)))
			{
				verticalProxy.setSelectedStateForWaveform(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH2, Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.OFF);
			}
			
			if ((beltaraOn.Equals(verticalProxy.getSelectedStateForWaveform(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH1))) && (!source.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH1)))
			{
				verticalProxy.setSelectedStateForWaveform(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MATH1, Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.OFF);
			}
		}
		//*************************************************************************
		//triggerSetup
		//*************************************************************************
		public override void  triggerSetup()
		{			
			// Forwarded like the other sequencer calls.
			selectedAlgorithm.triggerSetup();			
		}
		#region RGPIB commands
		/// <summary>
		/// Nothing is sent unless remote control is enabled. The setters still change their fields
		/// and raise local events either way.
		/// </summary>
		protected void sendRGPIBCommand(string VariableName, string OldValue, string NewValue)
		{
			if (PWR2App.EnableRGPIB)
			{
                // Old and new values go out as given, including the null old values from
                // intializeRGPIBCommands.
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);   
			}
		}
		/// <summary>
		/// Example: a reference level change from 50 to 60 reaches the dispatcher as the two
		/// strings that ToString produces for 50 and 60.
		/// </summary>
		protected void sendRGPIBCommand(string VariableName, double OldValue, double NewValue)
		{
			if (PWR2App.EnableRGPIB)
			{
				// Doubles are sent using the current culture's format.
				remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
			}
		}
		protected void sendRGPIBCommand(string VariableName, bool OldValue, bool NewValue)
		{
			// Booleans are sent as lower-case "true" or "false", the words the incoming handlers
			// compare against.
			string oldValue = OldValue?"true":"false";
			// Both strings are built before the EnableRGPIB check, so they are made even when
			// nothing is sent.
			string newValue = NewValue?"true":"false";
			if (PWR2App.EnableRGPIB)
			{				
				remoteDispatcher.DispatchEventToScope(VariableName, oldValue, newValue);
			}
		}
		#endregion
	}
}
