/*
 * Stores waveform samples as raw doubles and converts them on access using the inherited vertical
 * scale and offset.
 */
using System;

namespace beltara.api.tds.waveform
{
	
	public class DoubleWaveform:Waveform
	{
		virtual public double[] Data
		{
			get
			{
				return data;
			}
			
		}
		override public int DataType
		{
			get
			{
				return DOUBLE;
			}
			
		}
		override public int Length
		{
			get
			{
				return data.Length;
			}
			// Resizing discards all samples, forces a collection, and allocates a zeroed array of
			// the new size.
			set
			{
				data = null;
				System.GC.Collect();
				System.Threading.Thread.Sleep(0);
				data = new double[value];
			}
			
		}
		
		public double[] data;
		
		internal int DOUBLE = 4;
		
		public DoubleWaveform()
		{
			data = new double[500];
		}
		
		/// <summary>
		/// Indices out of range clamp to the first or last sample; setValueAt inverts this mapping,
		/// so a value written and then read comes back unchanged.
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
			return VerticalScale * (double) data[index] - VerticalOffset;
		}
		
		public override void  setValueAt(double value_Renamed, int index)
		{
			if (index >= 0)
			{
				if (index < data.Length)
				{
					data[index] = (value_Renamed + VerticalOffset) / VerticalScale;
				}
			}
		}
	}
}
