/*
 * Holds a table of named measurement algorithms and forwards execute, needsAnotherPassOverData,
 * noDataAvailable and PausingMeasurement to the one currently selected. The constructor may
 * register the instance with the remote dispatcher, then init calls the
 * initializeAvailableAlgorithms hook, where subclasses fill the table through addAlgorithm. An
 * algorithm is picked by name through selectAlgorithmNamed or a "measurement" property change, and
 * hysteresis is adjusted through a "hysteresis" change; submitPropertyNames lists exactly these
 * two names. Until an algorithm is selected, getAlgorithm returns null, the forwarding members
 * throw NullReferenceException, and Name returns an empty string.
 */
namespace beltara.dso.meas
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	
	using Programmable = beltara.util.Programmable;
	using RemoteVariableDispatcher = beltara.util.RemoteVariableDispatcher;
	
	public class AbstractMeasurement:Zalrotor.Scope.Applications.Common.Meas.AbstractMeasurement, Programmable
	{
		/// <summary> The name of the selected algorithm. </summary>
		public override string Name
		{
			get
			{
				return getAlgorithmName();
			}
		}
		/// <summary>
		/// Each measurement instance has its own table. It is
		/// created lazily and wrapped as synchronized.
		/// </summary>
		virtual public Hashtable AvailableAlgorithms
		{
			get
			{
				if (null == availableAlgorithms)
				{
					availableAlgorithms = Hashtable.Synchronized(new Hashtable());
				}
				return availableAlgorithms;
			}
			
		}
		virtual public double Hysteresis
		{
			get
			{
				return fieldHysteresis;
			}
			
			set
			{
				double oldvalue = fieldHysteresis;
				fieldHysteresis = value;
				firePropertyChange("hysteresis", oldvalue, value);
			}
			
		}
		virtual public bool PausingMeasurement
		{
			get
			{
				return getAlgorithm().PausingMeasurement;
			}
			
		}
		public event ValueChangedDelegate ValueChangedEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				ba += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				ba -= value;
			}
		}
		public const string EVENT_NAME = "MeasChanged";
		public delegate void ValueChangedDelegate(string p_eventName, string p_oldValue, string p_newValue);
		private Hashtable availableAlgorithms = null;

		private ValueChangedDelegate ba;

		private MeasurementAlgorithm fieldAlgorithm = null;
		private string fieldAlgorithmName = "";
		private Hashtable fieldSources = null;
		/// <summary>
		/// Default 0.8 lies inside the 0 to 5 range that boundHysteresisValue enforces for
		/// property-change updates; the public setter itself does not bound the value.
		/// </summary>
		private double fieldHysteresis = 0.8;
		
		public AbstractMeasurement()
		{
			InitBlock();
			// The instance registers with the remote dispatcher only when the beltaraProgrammable
			// property is set. init runs afterwards in both cases.
			if (!(null == (System.Object) SupportClass.GetProperties().Get("beltaraProgrammable")))
			{
				RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
			}
			// init is virtual and runs inside this base constructor, so a subclass override runs
			// before the subclass constructor body has executed.
			init();
		}
		
		private void  InitBlock()
		{
		}
		
		protected internal virtual void addAlgorithm(MeasurementAlgorithm anAlgorithm)
		{
			// Keyed by algorithm name. Adding a second algorithm with the same name replaces the
			// first one in this measurement's table.
			AvailableAlgorithms[anAlgorithm.Name] = anAlgorithm;
		}
		
		protected internal virtual double boundHysteresisValue(double aValue)
		{
			// if given value's outside range - bound it
			double retVal = System.Math.Max(0, aValue);
			// Example: -1 becomes 0, 7.2 becomes 5.0, and 0.8 is returned unchanged.
			retVal = System.Math.Min(retVal, 5.0);
			return retVal;
		}
		
		public virtual void  execute()
		{
			getAlgorithm().execute();
		}
		
		protected internal virtual void  firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
		{
			SupportClass.PropertyChangingEventArgs evt = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
		}
		
		public virtual MeasurementAlgorithm getAlgorithm()
		{
			return fieldAlgorithm;
		}

		public virtual string getAlgorithmName()
		{
			return fieldAlgorithmName;
		}
		
		public virtual Hashtable getSources()
		{
			if (fieldSources == null)
			{
				try
				{
					// The table is created lazily; setSources may replace it, even with null,
					// after which the next call here creates a fresh empty table.
					fieldSources = Hashtable.Synchronized(new Hashtable());
				}
				catch (System.Exception)
				{
					System.Console.Error.WriteLine("Exception creating sources property.");
				}
			}
			return fieldSources;
		}
		
		protected internal virtual void  init()
		{
			initializeAvailableAlgorithms();
		}
		
		protected internal virtual void  initializeAvailableAlgorithms()
		{
		}
		
		public virtual bool needsAnotherPassOverData()
		{
			return getAlgorithm().needsAnotherPassOverData();
		}
		
		public virtual void  noDataAvailable()
		{
			getAlgorithm().noDataAvailable();
		}
		
		public virtual void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
			System.String eventName = anEvt.PropertyName;
			// Unrecognised property names are ignored, and so is a "measurement" value that names
			// no table entry, which leaves the current algorithm in place.
			if (eventName.Equals("measurement"))
			{
				// a different algorithm has been chosen for us
				// see if it's valid for us
				if (AvailableAlgorithms.ContainsKey(anEvt.NewValue) == true)
				{
					// yep it's valid, use it
					selectAlgorithmNamed((System.String) anEvt.NewValue);
				}
			}
			else if (eventName.Equals("hysteresis"))
			{
				try
				{
					// Parse uses the current culture, and only FormatException is caught, so a
					// null NewValue or one that is not a string escapes as a different exception.
					double result = System.Double.Parse((System.String) anEvt.NewValue);
					Hysteresis = boundHysteresisValue(result);
				}
				catch (System.FormatException)
				{
					// On unparsable input the hysteresis keeps its old value, and that current
					// value is what gets passed to firePropertyChange.
					firePropertyChange("hysteresis", null, Hysteresis);
				}
			}
		}
		
		public virtual void  selectAlgorithmNamed(System.String anAlgorithmName)
		{
			if (AvailableAlgorithms.ContainsKey(anAlgorithmName) == true)
			{
				MeasurementAlgorithm newMeasurement = ((MeasurementAlgorithm) AvailableAlgorithms[anAlgorithmName]);
				// Reference comparison: reselecting the active instance returns early and skips
				// init, so that instance's state is kept.
				if (getAlgorithm() == newMeasurement)
				// no need to change anything - already using this algorithm
					return ;
				else
				{
					if (null != getAlgorithm())
					{
					}
					
					// The new algorithm is initialized before it becomes current; switching back
					// to an earlier algorithm re-runs init on that same instance, not on a fresh
					// one.
					newMeasurement.init();
					setAlgorithmName(anAlgorithmName);
					setAlgorithm(newMeasurement);
				}
			}
		}
		
		protected internal virtual void setAlgorithm(MeasurementAlgorithm algorithm)
		{
			fieldAlgorithm = algorithm;
			firePropertyChange("measurement", null, algorithm);
		}
		
		protected internal virtual void  setAlgorithmName(System.String aValidName)
		{
			fieldAlgorithmName = aValidName;
		}
		
		protected internal virtual void  setSources(Hashtable sources)
		{
			Hashtable oldvalue = fieldSources;
			fieldSources = sources;
			firePropertyChange("sources", oldvalue, sources);
		}
		
		public virtual System.Collections.ArrayList submitPropertyNames()
		{
			// A new list is built on each call, so callers receive their own copy of the two
			// names.
			System.Collections.ArrayList strArray = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			strArray.Add("hysteresis");
			strArray.Add("measurement");
			return strArray;
		}
	}
}
