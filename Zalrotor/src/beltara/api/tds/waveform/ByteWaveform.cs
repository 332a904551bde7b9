namespace beltara.api.tds.waveform
{
	using System;
	
	/// <summary> ByteWaveform class maintains waveform Data having eight bit sample.
	/// 
	/// </summary>
	public class ByteWaveform:Waveform
	{
		/// <summary>
		/// </summary>
		/// <returns> sbyte[]
		/// 
		/// </returns>
		public virtual sbyte[] Data
		{
			get
			{
				return data;
			}
		}

		/// <summary>
		/// </summary>
		/// <returns> int
		/// 
		/// </returns>
		public override int DataType
		{
			get
			{
				return BYTE;
			}
		}

		/// <summary>
		/// </summary>
		/// <returns> int
		/// 
		/// </returns>
		public override int Length
		{
			get
			{
				return data.Length;
			}
			set
			{
				// The old buffer is dropped and a collection is forced before the new array is
				// allocated, which keeps both large arrays from being live at once. The previous
				// samples are lost.
				data = null;
				System.GC.Collect();
				System.Threading.Thread.Sleep(0);
				data = new sbyte[value];
			}
		}
		internal int BYTE = 0;
		public sbyte[] data;
		/// <summary> The default constructor
		/// </summary>
		public ByteWaveform()
		{
			
			// initial size 500 bytes
			data = new sbyte[500];
		}
		
		/// <summary>
		/// </summary>
		/// <param name="index">
		/// 
		/// </param>
		/// <returns> double
		/// 
		/// </returns>
		/// <seealso cref="Waveform.getValueAt()">
		/// 
		/// </seealso>
		public override double getValueAt(int index)
		{
			// Out-of-range reads are clamped to the first or last sample rather than throwing. An
			// empty array still fails on data[-1].
			if (index < 0)
			{
				index = 0;
			}
			else if (index >= data.Length)
			{
				index = data.Length - 1;
			}
			
			// The stored byte is mapped to a physical value: value = scale × raw − offset.
			// setValueAt applies the inverse.
			return VerticalScale * data[index] - VerticalOffset;
		}
		
		/// <summary> This method sets the waveform value at a specific index.
		/// </summary>
		/// <param name="value">The value to be set
		/// </param>
		/// <param name="index">The index for the value to be set
		/// 
		/// </param>
		/// <seealso cref="Waveform.setValueAt()">
		/// 
		/// </seealso>
		public override void  setValueAt(double value_Renamed, int index)
		{
			// Out-of-range writes are ignored silently.
			if (index < 0)
				return ;
			if (index >= data.Length)
				return ;
			
			// The cast wraps rather than saturates when the rounded result falls outside
			// −128..127. If VerticalScale is 0, the result is infinity or NaN before the cast.
			data[index] = (sbyte) System.Math.Round((value_Renamed + VerticalOffset) / VerticalScale);
		}
	}
}
