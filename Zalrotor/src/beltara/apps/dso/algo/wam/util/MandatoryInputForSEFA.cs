/*
 * Holds the inputs for a single reference level: the level, its sbyte ID, a double edge buffer and
 * an int edge-index buffer. Only one instance exists, so anything one caller sets stays visible to
 * every other caller until it is overwritten.
 */
namespace beltara.apps.dso.algo.wam.util
{
	/// <summary>
	/// Summary description for MandatoryInputForSEFA.
	/// </summary>
	public sealed class MandatoryInputForSEFA : AbstractMandatoryInputs
	{
		//-----------------DATA MEMBERS-----
		private double[] edgeBufferOne = null;
		private double refLevelOne = 0.0;
		private sbyte refLevelOneID;
		private int[] edgeIndexBufferOne = null;

		//------------PROPERTIES
	
		public override double[] EdgeBufferOne
		{
			get{ 
				return this.edgeBufferOne;
			}
			set{ 
				this.edgeBufferOne = value;
			}
		}

		public int[] EdgeIndexBufferOne
		{			
		  get{ 
				return this.edgeIndexBufferOne;
			} 
		  set{ 
				this.edgeIndexBufferOne = value;
			} 
		}
		
		public override double RefLevelOne
		{			
			get{ 
				return this.refLevelOne;
			}
			set{ 
				this.refLevelOne = value;
			}
		}

		public override sbyte RefLevelOneID
		{			
			get{ 
				return this.refLevelOneID;
			}
			set{ 
				this.refLevelOneID = value;
			}
		}

		//-----------------METHODS--------

		private MandatoryInputForSEFA()
		{
		}

		private static MandatoryInputForSEFA mandatoryInputForSEFA = null;
		/// <summary>
		/// Creates the instance on the first call and returns that same object on every later call.
		/// The private constructor leaves no other way to obtain one.
		/// </summary>
		public static MandatoryInputForSEFA getMandatoryInputForSEFA()
		{
			if(null == mandatoryInputForSEFA)
			{
				mandatoryInputForSEFA = new MandatoryInputForSEFA();
			}
			
			return mandatoryInputForSEFA;	
		}

		
	}
}
