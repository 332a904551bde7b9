/*
 * A single shared instance that fills the mandatory-input contract with fixed values: the edge
 * buffer is always null and the reference level is always 0, and writes to either are ignored.
 * Only RefLevelOneID keeps a value, which starts at 0.
 */
using interfaces = Zalrotor.Scope.Applications.PWR.interfaces;


namespace beltara.apps.dso.algo.wam.util
{
	public sealed class MandatoryInputForNEFA:AbstractMandatoryInputs
	{
		public override double[] EdgeBufferOne
		{
			get
			{
                // Always null, so callers must not index into the result.
                return null;
			}
			
			set
			{
			}
			
		}
		
		public override double RefLevelOne
		{
			get
			{
				// Always 0, whatever was assigned.
				return 0;
			}
			
			set
			{
			}
			
		}
		
		public override sbyte RefLevelOneID
		{
			get
			{
				return refLevelOneID;
			}
			
			set
			{
				refLevelOneID = value;
			}
			
		}
		/// <summary>
		/// Public, so it can be changed without going through RefLevelOneID.
		/// </summary>
		public sbyte refLevelOneID;
		
		private MandatoryInputForNEFA()
		{
		}

        private static MandatoryInputForNEFA mandatoryInputForNEFA = null;

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static MandatoryInputForNEFA getMandatoryInputForNEFA()
        {
            if (null == mandatoryInputForNEFA)
            {
                mandatoryInputForNEFA = new MandatoryInputForNEFA();
            }
            return mandatoryInputForNEFA;
        }
		
	}
}
