/// <summary>
/// A wrapper for a data object allowing traditional Java Bean like access
/// for the purposes of JavaBean data binding.
/// This wrapper exposes the data and allows transparent use of exporters and 
/// importers for the data.
/// The implicit use of the Waveform data requires the data to be updated before use.
/// Setting up binders on bindees to export and import update the data within the waveform
/// so that the next access to the data shows the updated data. NOTE: until the data is actually
/// accessed we can't trigger an update because it might not be needed.
/// </summary>
namespace beltara.api.tds.waveform
{
	
	using System;
	using ScopeProxyRegistry = beltara.apps.dso.proxies.ScopeProxyRegistry;
	/// <summary> Interface representing the availability of a Waveform view to handle ranges of indexes</summary>
	public class FloatWaveform:Waveform
	{
		virtual public float[] Data
		{
			get
			{
				return (float[]) data;
			}
			
		}
		
		override public int DataType
		{
			get
			{
				return FLOAT;
			}
			
		}
		/// <summary>
		/// Setting Length drops the old buffer, forces a collection and allocates a fresh zeroed
		/// array; existing samples are not kept.
		/// </summary>
		override public int Length
		{
			set
			{
				data = null;
				System.GC.Collect();
				System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 10000 * 0));
				this.data = new float[value];
			}
			
			get
			{
				return ((float[]) data).Length;
			}
			
		}
		internal int FLOAT = 3;
        public float [] data;
		
		public FloatWaveform():base()
		{
			// A new waveform starts with 500 zero samples until Length is set.
			data = new float[500];
		}
		
		public override double getValueAt(int index)
		{
			// Out of range reads are clamped to the nearest end, e.g. index -3 reads sample 0; an
			// empty buffer still throws.
			if (index < 0)
				index = 0;
			else if (((float[]) data).Length <= index)
				index = ((float[]) data).Length - 1;
			// Stored value v is turned into VerticalScale * v - VerticalOffset; with scale 2 and
			// offset 1, a stored 3 reads as 5.
			return VerticalScale * (((float[]) data)[index]) - VerticalOffset;
		}
		
		public override void  setValueAt(double value, int index)
		{
			// Out of range writes are ignored without any error.
			if (index < 0)
				return ;
			if (((float[]) data).Length <= index)
				return ;
			((float[]) data)[index] = (float) ((value + VerticalOffset) / VerticalScale);
		}
	}

	/// <summary> 
	/// Generic common waveform propertioes: vertical and horizontal scaling/units/offset/# points, and (data) waveform values. 
	/// Deals with only a single waveform and common behavior.  
	/// Does not manage data types and scaling issues. Does not access a data provider.
	/// </summary>
	public abstract class Waveform
	{
		virtual public WaveformExporter ExportAgent
		{
			set
			{
				exportAgent = value;
			}
			
			get
			{
				return exportAgent;
			}
			
		}
		virtual public double HorizontalOffset
		{
			set
			{
				horizontalOffset = value;
			}
			
			get
			{
				return horizontalOffset;
			}
			
		}
		virtual public double HorizontalScale
		{
			set
			{
				horizontalScale = value;
			}
			
			get
			{
				// A scale of zero or below reads as 1, so divisions by the scale never see zero.
				if (0 >= horizontalScale)
					return 1;
				return horizontalScale;
			}
			
		}
		virtual public string HorizontalUnits
		{
			set
			{
				horizontalUnits = value;
			}
			
			get
			{
				return horizontalUnits;
			}
			
		}
		virtual public WaveformImporter ImportAgent
		{
			set
			{
				importAgent = value;
			}
			
			get
			{
				return importAgent;
			}
			
		}
		virtual public string PointFormat
		{
			set
			{
				// Only "Y" and "ENV" are accepted; any other value leaves the current format as it
				// was.
				if (0 == System.String.CompareOrdinal(value, "Y") || 0 == System.String.CompareOrdinal(value, "ENV"))
					pointFormat = value;
			}
			
			get
			{
				return pointFormat;
			}
			
		}
		virtual public System.DateTime Timestamp
		{
			get
			{
				return timestamp;
			}
			
			set
			{
				System.DateTime oldValue = timestamp;
				timestamp = value;
				firePropertyChange("timeStamp", oldValue, value);
			}
			
		}
		virtual public double VerticalOffset
		{
			set
			{
				verticalOffset = value;
			}
			
			get
			{
				return verticalOffset;
			}
			
		}
		virtual public double VerticalScale
		{
			set
			{
				verticalScale = value;
			}
			
			get
			{
				if (0 >= verticalScale)
					return 1;
				return verticalScale;
			}
			
		}
		virtual public string VerticalUnits
		{
			set
			{
				verticalUnits = value;
			}
			
			get
			{
				return verticalUnits;
			}
			
		}
		abstract public int DataType
		{
			get;
			
		}
		abstract public int Length
		{
			set;
			
			get;
			
		}
        /// <summary>
        /// These setters only forward to the import agent and are ignored when none is attached;
        /// there is no getter.
        /// </summary>
        virtual public string SourceName
        {
            set
            {
                if (null != ImportAgent)
                {
                    ImportAgent.SourceName = value;
                }
            }
        }
        virtual public double StartPercent
        {
            set
            {
                if (null != ImportAgent)
                {
                    ImportAgent.StartPercent = value;
                }
            }
        }
        virtual public double StopPercent
        {
            set
            {
                if (null != ImportAgent)
                {
                    ImportAgent.StopPercent = value;
                }
            }
        }
		private double verticalScale = 1.0;
		private double verticalOffset = 0.0;
		private string verticalUnits = "";
		private double horizontalScale = 1.0;
		private double horizontalOffset = 0.0;
		private string horizontalUnits = "";
		private string pointFormat = "Y";
		private WaveformImporter importAgent = null;
		private WaveformExporter exportAgent = null;
        private void  InitBlock()
        {
        }

        private System.DateTime timestamp;
 
		
		/// <summary> 
		/// Generic methods for waveform: returning different data types.
		/// These methods return the scaled and offset values at a given index.
		/// </summary>
		/// <param name="index">index is the index into the waveform data.
		/// </param>
		/// <returns>scaled and offset value by the vertical scale and offset.
		/// </returns>
		public abstract double getValueAt(int index);
		
		/// <summary>generic method for setting the value as a double. Implementing class should be able to deal with the specific datatype.</summary>
		/// <param name="index">index into the waveform data.
		/// </param>
		/// <param name="value">unscaled and un-offset value
		/// </param>
		public abstract void  setValueAt(double value, int index);
		
		/// <summary> </summary>
		public Waveform()
		{
			InitBlock();
        }

        public virtual void  firePropertyChange(string propertyName, object oldValue, object newValue)
        {
            // Builds the event args but raises nothing, so listeners are never notified.
            SupportClass.PropertyChangingEventArgs evt = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
        }
		
		/// <summary>Gets the header label for the waveform</summary>
		/// <param name="wfm">as suggested.
		/// </param>
		public virtual void  getHeaderFrom(Waveform wfm)
		{
			// Length is set first, which reallocates the data; the samples are not copied, only
			// the header values.
			Length = wfm.Length;
			Timestamp = wfm.Timestamp;
			HorizontalOffset = wfm.HorizontalOffset;
			HorizontalScale = wfm.HorizontalScale;
			HorizontalUnits = wfm.HorizontalUnits;
			VerticalOffset = wfm.VerticalOffset;
			VerticalScale = wfm.VerticalScale;
			VerticalUnits = wfm.VerticalUnits;
		}
		
		/// <summary>
        /// Updates the properties
		/// </summary>
		public virtual void updateProperties()
		{
			// Import runs before export under one lock, so an export sends freshly imported data;
			// any I/O error stops the sequence and is rethrown.
			lock (this)
			{
				if (null != ImportAgent)
				{
					try
					{
						ImportAgent.importWaveform();
					}
					catch (WaveformIOException we)
					{
						System.Console.Out.WriteLine("WaveformException in Waveform>>updateProperties \n");
						throw we;
					}
					firePropertyChange("all", null, null);
				}
				if (null != ExportAgent)
				{
					try
					{
						ExportAgent.exportWaveform();
					}
					catch (WaveformIOException we)
					{
						System.Console.Out.WriteLine("WaveformException in Waveform>>updateProperties \n");
						throw we;
					}
					firePropertyChange("all", null, null);
				}
			}
		}
	}
}
