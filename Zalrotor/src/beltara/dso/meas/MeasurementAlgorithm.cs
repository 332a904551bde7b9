using System;


using StaticAllocatedShortWaveform = beltara.api.tds.waveform.StaticAllocatedShortWaveform;

using PWRPropertyChangedEventArgs = Zalrotor.Scope.Applications.PWR.PWRPropertyChangedEventArgs;
using PWRPropertyChangedEventHandler = Zalrotor.Scope.Applications.PWR.PWRPropertyChangedEventHandler;

namespace beltara.dso.meas
{
	/// <summary> Base class for concrete implementations of measurements. </summary>
	public abstract class MeasurementAlgorithm : AbstractMeasurement
	{
		/// <summary> the time view or the amplitude view this measurement belongs to </summary>
		private AbstractMeasurement parent;
		/// <summary> registered property change handlers </summary>
		private PWRPropertyChangedEventHandler propertyChangeListeners;
		private void InitBlock()
		{
		}
		virtual protected internal int HysteresisInDLs
		{
			get
			{
				// The hysteresis, in vertical units, is turned into data levels at 6400 per unit
				// and truncated; 0.05 gives 320.
				double tmpDouble = (double)(6400.0 * Parent.Hysteresis);
				return (int) tmpDouble;
			}
			
		}
		/// <summary> Parent returns either amplitude measurement or time measurement. </summary>
		virtual protected internal AbstractMeasurement Parent
		{
			get
			{
				return parent;
			}
			
			set
			{
				parent = value;
			}
			
		}
		/// <summary> For waveform oriented measurements (io.WaveformOrientedMeasurement) ...</summary>
		virtual public System.String ResultsString
		{
			get
			{
				return null;
			}
			
		}
		/// <summary> concrete result resultValues suitable for interogation by unit tests, etc. </summary>
		virtual public System.String ResultValues
		{
			get
			{
				return this.GetType().FullName + " has no resultValues";
			}
			
		}
		/// <summary> This is required to return FALSE, as part of pass abstractions. </summary>
		virtual public bool MultiPassMeasurement
		{
			get
			{
				return false;
			}
			
		}
		/// <summary> Is resultValues of the defined measurement an array - either asynch or externally pjrogrammable PSP?</summary>
		virtual public bool PausingMeasurement
		{
			get
			{
				return false;
			}
			
		}
		/// <summary> Returns true when important source definitions have been set. </summary>
		virtual public bool ValidSourceDefinitions
		{
			get
			{
				//
				// waveform not valid until after setProvider is called
				//
				return !(null == parent.getSources());
			}
			
		}
		/// <summary> The parent references the time view or the amplitude view. 
		/// This information is used to determine which DSO waveform the measurement is
		/// acting on.
		/// </summary>
		/// <seealso cref="MeasurementFactory.getMeasManagerForWfmType">
		/// </seealso>
		public MeasurementAlgorithm(AbstractMeasurement aParent)
		{
            InitBlock();
            Parent = aParent;
		}
		public event PWRPropertyChangedEventHandler PropertyChange
		{
		    // The add and remove accessors lock on the instance, so subscribing from several
		    // threads does not lose handlers.
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		    add
		    {
		        propertyChangeListeners += value;
		    }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		    remove
		    {
		        propertyChangeListeners -= value;
		    }
		}

		protected virtual void  OnPropertyChange(PWRPropertyChangedEventArgs e)
		{
		    // The null check skips the call when no handler is registered.
		    if (propertyChangeListeners != null)
		    {
		        propertyChangeListeners(this, e);
		    }
		}
		/// <summary> Create message string for degenerate cases.</summary>
		virtual protected internal void  createResultsMessage(System.String aLowResString)
		{
		}
		/// <summary> Good place to write method disposal or other finish-up. </summary>
		~MeasurementAlgorithm()
		{
		}
		/// <summary> Builds a property change event for the given property. </summary>
		virtual public void  firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
		{
			// The event args are built but not raised; handlers on PropertyChange are reached only
			// through OnPropertyChange.
			SupportClass.PropertyChangingEventArgs event_Renamed = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
		}
		public abstract void execute();
		virtual public void  init()
		{
			// Called with null old and new values, so it marks activation and does not report a
			// change of value.
			firePropertyChange("activated", null, null);
		}
		/// <summary> The following three methods are part of abstraction of Multi-pass measurements
		/// API version 2.1.
		/// 
		/// Do not use for single pass measurements, such as... 
		/// </summary>
		virtual public bool needsAnotherPassOverData()
		{
			return false;
		}
		/// <summary> Does nothing in the base class, required by <code>PropertyChangeListener</code> interface </summary>
		virtual public void  noDataAvailable()
		{
		}
		/// <summary> Does nothing in the base class- used by multi-pass measurements API 1.0. </summary>
		virtual public void  prepareForNextPass()
		{
		}
		/// <summary> Does nothing in the base class. </summary>
		virtual public void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvent)
		{
		}
		/// <summary> reset the measurement to its original state, remove all references.
		/// </summary>
		/// <seealso cref="AbstractMeasurement.cleanup">
		/// </seealso>
		public virtual void  reset()
		{
		}
	}
}
