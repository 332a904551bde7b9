/*
 * Stores a waveform as raw int samples, 500 at first, and converts each sample to and from a
 * physical value with the inherited VerticalScale and VerticalOffset, value = raw × scale −
 * offset.
 */
using System;
namespace beltara.api.tds.waveform
{
	
	public class IntWaveform:Waveform
	{
		public  int[] data; //the WFM data
		internal  int INT = 2;
		public  override int DataType
		{
			get
			{
				return INT;
			}
			
		}
		public override int Length
		{
			get
			{
				return data.Length;
			}
			
			// Resizing throws away every existing sample and allocates a zeroed array of the new
			// length; nothing is carried over.
			set
			{
				data = null;
				System.GC.Collect(); // force garbage collection of old data
				System.Threading.Thread.Sleep(0);
				
				// now allocate space for the new data
				data = new int[value];
			}
			
		}
		//constructor
		public IntWaveform()
		{
			data = new int[500];
		}
		
		public virtual int[] getData()
		{
			return data;
		}
		
		/// <summary>
		/// An index outside the array is clamped to the first or last sample rather than rejected;
		/// with scale 0.5 and offset 1, a raw 10 reads as 4.0.
		/// </summary>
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
			
			
			return (System.Double) (((int) data[index] * VerticalScale) - VerticalOffset);
		}
		
		/// <summary>
		/// An out-of-range index is ignored without notice; the inverse formula rounds to the
		/// nearest integer, so writing 4.0 with scale 0.5 and offset 1 stores 10.
		/// </summary>
		public override void setValueAt(double value_Renamed, int index)
		{
			if (index < 0)
				return ;
			if (index >= data.Length)
				return ;
			
			data[index] = (int) System.Math.Round((value_Renamed + VerticalOffset) / VerticalScale);
		}
	}
}
