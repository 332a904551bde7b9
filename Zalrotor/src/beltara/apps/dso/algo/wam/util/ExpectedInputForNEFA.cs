namespace beltara.apps.dso.algo.wam.util {
    /// <summary>
    /// Class that specifically defines attributes for the NEFA algorithm
    /// </summary>   
    public sealed class ExpectedInputForNEFA : AbstractExpectedInputs
    {
        /// <summary>
        /// Lazy singleton without locking. Two threads calling the getter at the same time could
        /// each create an instance.
        /// </summary>
        private static ExpectedInputForNEFA expectedInputForNEFA = null; //this is a lazy implementation of singleton pattern 
        /// <summary>
        /// SlopeOne always reads 0 and ignores assignments.
        /// </summary>
        public override sbyte SlopeOne { get => 0; set { } }

        /// <summary>  private constructor that can only be accessed by its instance method
        /// </summary>            
        private ExpectedInputForNEFA()
        {
        }

        /// <summary> Instance method for creating the ExpectedInputForNEFA object
        /// </summary> 
        public static ExpectedInputForNEFA getExpectedInputForNEFA()
        {
            // The first call creates the instance, and every later call returns that same object.
            if (null == expectedInputForNEFA)
            {
                //Create new ExpectedInputForNEFA object 
                expectedInputForNEFA = new ExpectedInputForNEFA();                
            }

            //Return the ExpectedInputForNEFA object
            return expectedInputForNEFA;
        }
    }
}
