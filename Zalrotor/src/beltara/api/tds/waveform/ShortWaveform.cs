/*
 * Holds a waveform as raw short samples, 500 at first, and maps them to physical values as raw ×
 * VerticalScale − VerticalOffset, using the rounded inverse when writing.
 */
using System;
namespace beltara.api.tds.waveform
{
	
	public class ShortWaveform:Waveform
	{
		public  short[] data; //the WFM data
		
		internal  int SHORT = 1;
		
		public  override int DataType
		{
			get
			{
				return SHORT;
			}
			
		}
		public override int Length
		{
			get
			{
				// A null array reports a length of 0 instead of throwing.
				if (data == null)
					return 0;
				else
					return data.Length;
			}
			
			// Any resize drops the old samples, and the new array starts all zero.
			set
			{
				data = null;
				System.GC.Collect(); // force garbage collection of old data
				System.Threading.Thread.Sleep(0);
				
				// now allocate space for the new data
				data = new short[value];
			}
			
		}
		//constructor
		public ShortWaveform()
		{
			data = new short[500];
		}
		
		public virtual short[] getData()
		{
			return data;
		}
		
		public override double getValueAt(int index)
		{
			if (index < 0)
			{
				index = 0;
			}
			else if (index >= data.Length)
			{
				index = data.Length - 1;
			}
			
			
			// The sample is widened to int before scaling, and the index is clamped to the array
			// ends.
			return (System.Double) (((int) data[index] * VerticalScale) - VerticalOffset);
		}
		
		public override void setValueAt(double value_Renamed, int index)
		{
			if (index < 0)
				return ;
			if (index >= data.Length)
				return ;
			
			// The rounded result is cast to short; a write outside the array is dropped.
			data[index] = (short) System.Math.Round((value_Renamed + VerticalOffset) / VerticalScale);
		}
	}
}
