namespace Zalrotor.Scope.Applications.PWR.util
{
	/// <summary>
	/// Holds the shared X/Y plot buffers and the fill indices for averaged voltage and current.
	/// </summary>
	public sealed class CoreLossAveragePlotDataHolder
	{
		public int AverageCurrentBufferIndex
		{
			get
			{
				return averageCurrentBufferIndex;
			}
			
		}
		public int AverageVoltageBufferIndex
		{
			get
			{
				return averageVoltageBufferIndex;
			}
			
		}
		public short[] CommonXArray
		{
			get
			{
				return commonX_Array;
			}
			
		}
		public short[] CommonYArray
		{
			get
			{
				return commonY_Array;
			}
			
		}
		
		private int RESET_VALUE = 0;

		/// <summary>  Common data points (X) buffer.  </summary>
		internal short[] commonX_Array;

		/// <summary>  Common data points (Y) buffer.  </summary>
		internal short[] commonY_Array;
		
		/* to indicate if the averageVoltageBuffer is being initialized */
		private bool resetAverageVoltageBuffer = true;
		
		/* to indicate if the averageCurrentBuffer is being initialized */
		private bool resetAverageCurrentBuffer = true;
		
		/* Index to indicate where the buffer for Voltage should be filled to */
		private int averageVoltageBufferIndex;
		
		/* Index to indicate where the buffer for Current should be filled to */
		private int averageCurrentBufferIndex;
		
		private void  InitBlock()
		{
			averageVoltageBufferIndex = RESET_VALUE;
			averageCurrentBufferIndex = RESET_VALUE;
		}
		
		public CoreLossAveragePlotDataHolder(Zalrotor.Scope.Applications.PWR.data.ApplicationInputs anInput)
		{
			InitBlock();
			// The buffers are created empty, so CommonXArray and CommonYArray return zero-length
			// arrays until they are replaced.
			int commonBufferSize = 0;
			commonX_Array = new short[commonBufferSize];
			commonY_Array = new short[commonBufferSize];
		}
		
		/// <summary>
		/// Despite its name, this resets the voltage index and flag; the X array is left unchanged.
		/// </summary>
		public void  resetCommonXArray(bool newReset)
		{
			resetAverageVoltageBuffer = newReset;
			averageVoltageBufferIndex = RESET_VALUE;
		}
		
		/// <summary>
		/// Resets the current index and flag; the Y array is left unchanged.
		/// </summary>
		public void  resetCommonYArray(bool newReset)
		{
			resetAverageCurrentBuffer = newReset;
			averageCurrentBufferIndex = RESET_VALUE;
		}
	}
}
