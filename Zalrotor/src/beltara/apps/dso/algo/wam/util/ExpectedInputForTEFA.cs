/*
 * Holds the three slope settings as a single shared instance created on first request. Its
 * constructor is private, so getExpectedInputForTEFA is the only way to reach it, and every caller
 * shares the same slope values.
 */
namespace beltara.apps.dso.algo.wam.util
{
	using interfaces = Zalrotor.Scope.Applications.PWR.interfaces;
	
	
	public sealed class ExpectedInputForTEFA:AbstractExpectedInputs
	{
		public override sbyte SlopeOne
		{
			get
			{
				return slopeOne;
			}
			
			set
			{
				slopeOne = value;
			}
			
		}
		public sbyte SlopeThree
		{
			get
			{
				return slopeThree;
			}
			
			set
			{
				slopeThree = value;
			}
			
		}
		public sbyte SlopeTwo
		{
			get
			{
				return slopeTwo;
			}
			
			set
			{
				slopeTwo = value;
			}
			
		}
		
		//This field is used to access instance of expectedInputForTEFA
		private static ExpectedInputForTEFA expectedInputForTEFA = null;
		
		/// <summary>
		/// All three slopes start at 1 until a caller changes them.
		/// </summary>
		private sbyte slopeOne = 1;
		
		private sbyte slopeTwo = 1;
		
		private sbyte slopeThree = 1;
		
		private ExpectedInputForTEFA()
		{
		}
		
        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static ExpectedInputForTEFA getExpectedInputForTEFA()
        {
            if (null == expectedInputForTEFA)
            {
                expectedInputForTEFA = new ExpectedInputForTEFA();
            }
            return expectedInputForTEFA;
        }
	}
}
