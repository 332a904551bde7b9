/*
 * Keeps a fixed sample array and a separate logical Length that never exceeds the array size, so
 * resizing only moves the count and never reallocates.
 */
namespace beltara.api.tds.waveform
{
	public class StaticAllocatedShortWaveform:ShortWaveform
	{
		public override int Length
		{
			get
			{
				return fieldLength;
			}
			
			// A request above the maximum is clamped to it; with a maximum of 1000, setting 1500
			// gives 1000.
			set
			{
				fieldLength = value < getMaximumSize() ? value : getMaximumSize();
			}
			
		}
		internal int fieldMaximumSize = 0;
		internal int fieldLength = 0;
		
		public StaticAllocatedShortWaveform(int maxLength):base()
		{
			// The maximum has to be set before Length, because with its initial value of 0 the
			// length would clamp to 0.
			setMaximumSize(maxLength);
			Length = maxLength;
			//maximum size
			setData(new short[maxLength]);
		}
		
		public virtual int getMaximumSize()
		{
			return fieldMaximumSize;
		}
		
		/// <summary>
		/// The maximum follows the new array, so a Length of 1000 with a 600-element array drops to
		/// 600.
		/// </summary>
		public virtual void setData(short[] aDataArray)
		{
			data = aDataArray;
			setMaximumSize(data.Length);
			if (Length > getMaximumSize())
			{
				Length = getMaximumSize();
			}
		}
		
		protected internal virtual void setMaximumSize(int aLength)
		{
			fieldMaximumSize = aLength;
		}
	}
}
