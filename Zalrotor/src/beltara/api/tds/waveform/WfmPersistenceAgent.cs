/*
 * Holds a waveform and a source name for subclasses, whose save and recall methods do the
 * persisting; the Waveform setter also records the waveform's data type.
 */
using beltara.apps.dso.proxies;
using beltara.api.gpib;
using beltara.api.tds.waveform;

namespace beltara.api.tds.waveform
{
	public abstract class WfmPersistenceAgent
	{
		virtual public string SourceName
		{
			get
			{
				return sourceName;
			}
			
			set
			{
				sourceName = value;
			}
			
		}
		virtual public Waveform Waveform
		{
			get
			{
				return client;
			}
			
			set
			{
				client = value;
				// A null value throws here, since DataType is read from it.
				clientDataType = value.DataType;
			}
			
		}
		internal int BYTE = 0;
		internal int SHORT = 1;
		internal int INT = 2;
		internal int FLOAT = 3;
		internal int DOUBLE = 4;

		protected internal Waveform client = null;
		protected internal string sourceName = null;
		protected internal int clientDataType;
		
		public abstract void  recall();
		public abstract void  save();
	}
}
