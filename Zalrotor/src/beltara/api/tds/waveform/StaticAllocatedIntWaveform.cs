namespace beltara.api.tds.waveform
{
	/// <summary> StaticAllocatedWaveform class defines fields and methods to perform 
	/// static waveform editing operation.
	/// 
	/// </summary>
	public class StaticAllocatedIntWaveform:IntWaveform
	{
		/// <summary>
		/// </summary>
		/// <returns> int
		/// 
		/// </returns>
		public override int Length
		{
			get
			{
				return fieldLength;
			}
			
			set
			{
				// The length is capped at the maximum size, so the maximum must be set first. A
				// negative value passes through unchanged.
				fieldLength = value < getMaximumSize() ? value : getMaximumSize();
			}
			
		}
        internal int fieldMaximumSize;
        internal int fieldLength;
		/// <summary>
		/// </summary>
		public StaticAllocatedIntWaveform()
		{
		}
		
		/// <summary> This method is a constructor to create waveform with specified 
		/// length.
		/// 
		/// </summary>
		/// <param name="maxLength">maximum length of the waveform
		/// 
		/// </param>
		public StaticAllocatedIntWaveform(int maxLength)
		{
			
			// The maximum must be set before Length, or the setter would cap the length at 0.
			this.setMaximumSize(maxLength);
			
			this.Length = maxLength;
			this.setData(new int[maxLength]);
		}
		
		/// <summary> This method returns the maximum waveform length.
		/// 
		/// </summary>
		/// <returns> maximum waveform length
		/// 
		/// </returns>
		public virtual int getMaximumSize()
		{
			return fieldMaximumSize;
		}

		/// <summary> This method sets the waveform data.
		/// 
		/// </summary>
		/// <param name="aDataArray">waveform data value
		/// 
		/// </param>
		/// <returns> method does not return anything
		/// 
		/// </returns>
		public virtual void  setData(int[] aDataArray)
		{
			data = aDataArray;
			// The maximum always follows the supplied array's size. A null array throws here after
			// data has already been replaced.
			setMaximumSize(data.Length);
			if (Length > getMaximumSize())
			{
				Length = getMaximumSize();
			}
		}

		/// <summary> This method sets the maximum waveform length.
		/// 
		/// </summary>
		/// <param name="aLength">maximum waveform length
		/// 
		/// </param>
		/// <returns> method does not return anything
		/// 
		/// </returns>
		protected internal virtual void  setMaximumSize(int aLength)
		{
			fieldMaximumSize = aLength;
		}
	}
}
