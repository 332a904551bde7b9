namespace beltara.apps.dso.algo.wam.util
{
	
	/// <summary>
	/// This class is a singleton class. The main responsibility of this class
	/// is to hold all the expected inputs which will be used for the Standard
	/// Event Fault Detection algorithm.
	/// 
	/// The source configuration and the expected slope are passed to the algo
	/// using this class.
	/// 
	/// Apps developer should configure
	/// 	-SlopeOne
	/// 	-SourceOne
	/// 
	/// </summary>
	public sealed class ExpectedInputForSEFA:AbstractExpectedInputs
	{
		/// <summary>
		/// Created lazily with no locking, so the single-instance guarantee holds only for
		/// single-threaded access.
		/// </summary>
		private static ExpectedInputForSEFA expectedInputForSEFA = null;
		
		/// <summary>
		/// Defaults to 1, a rising edge, until an application sets it. Per the doc, 0 means
		/// falling.
		/// </summary>
		private sbyte slopeOne = 1;
		
		/// <summary>Expected slope from the transition
		/// 0 - Falling edge
		/// 1 - Rising Edge
		/// 
		/// 
		/// 
		/// </summary>
		/// <returns> sbyte
		/// 
		/// </returns>
		public override sbyte SlopeOne
		{
			set
			{
				slopeOne = value;
			}
			
			get
			{
				return slopeOne;
			}
			
		}
		
		/// <summary> Private constructor
		/// 
		/// </summary>
		private ExpectedInputForSEFA()
		{
		}
		
		/// <summary> Returns the single instance of this class.
		/// </summary>
		public static ExpectedInputForSEFA getExpectedInputForSEFA()
		{
			if (null == expectedInputForSEFA)
			{
				expectedInputForSEFA = new ExpectedInputForSEFA();
			}
			return expectedInputForSEFA;
		}
	}
}
