namespace Zalrotor.Scope.Applications.WDM.Constants
{

    /// <summary>
    /// Edge slope
    /// </summary>
    public enum EdgeSlopeType : int
    {
        /// <summary>
        /// Members run from 0 in the order listed. LIMBO means no settled state.
        /// </summary>
        RISING_EDGE,
        FALLING_EDGE,
        BOTH_EDGE,
        NO_EDGE,
        LIMBO
    };

	
	
	
	/// <summary>
	/// Export/wfmfile format
	/// </summary>
	public enum ExpFormatType : int
	{
		/// <summary>
		/// Values depend on declaration order, so new members go before the INVALID entry.
		/// </summary>
		EXPLICIT_INT16,
		EXPLICIT_INT32,
		EXPLICIT_UINT32,
		EXPLICIT_UINT64,
		EXPLICIT_FP32,
		EXPLICIT_FP64,
		EXPLICIT_UINT8,
		EXPLICIT_INT8,
		EXPLICIT_INVALID_FORMAT
	};

	
	/// <summary>
	/// Export/wfmfile storage type
	/// </summary>
	public enum ExpStorageType : int 
	{
		/// <summary>
		/// The INVALID entry is last, so adding a member before it shifts its value.
		/// </summary>
		EXPLICIT_SAMPLE,
		EXPLICIT_MIN_MAX,
		EXPLICIT_VERT_HIST,
		EXPLICIT_HOR_HIST,
		EXPLICIT_ROW_ORDER,
		EXPLICIT_COLUMN_ORDER,
		EXPLICIT_INVALID_STORAGE
	};


	/// <summary>
	/// Waveform data type
	/// </summary>
	public enum WfmDataType : int 
	{
		/// <summary>
		/// Ordinal order matters when values are cast to int.
		/// </summary>
		WFMDATA_SCALAR_MEAS,
		WFMDATA_SCALAR_CONST,
		WFMDATA_VECTOR,
		WFMDATA_PIXMAP,
		WFMDATA_INVALID
	};
	

	/// <summary>
	/// Waveform/measurement source
	/// </summary>
	public enum nSource : int
	{
		/// <summary>
		/// Members run from 0 in the order CH, MATH, REF, which differs from WAM constants where
		/// REF comes before MATH.
		/// </summary>
		CH1,
		CH2,
		CH3,
		CH4,
		MATH1,
		MATH2,
		MATH3,
		MATH4,
		REF1,
		REF2,
		REF3,
		REF4
	};
   
   
}
