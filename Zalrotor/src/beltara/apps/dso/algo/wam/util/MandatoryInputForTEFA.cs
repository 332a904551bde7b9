using beltara.apps.dso.algo.wam.util;
namespace beltara.apps.dso.algo.wam.util
{
	/// <summary> Holds the main input parameters for driving TEFA.
	/// 
	/// </summary>
	public sealed class MandatoryInputForTEFA:AbstractMandatoryInputs
	{
		/// <summary> Edge buffer one Setter Method .</summary>
		/// <returns> Edge buffer one Getter Method .
		/// </returns>
		override public double[] EdgeBufferOne
		{
			get
			{
				return edgeBufferOne;
			}
			
			set
			{
				edgeBufferOne = value;
			}
			
		}
		/// <summary> Reference level one Setter Method .</summary>
		/// <returns> Reference level one Getter Method .
		/// </returns>
		override public double RefLevelOne
		{
			get
			{
				return refLevelOne;
			}
			
			set
			{
				refLevelOne = value;
			}
			
		}
		
		/// <summary> Reference type mentioned in the MDI for this reflevel Setter Method .</summary>
		/// <returns> Reference type mentioned in the MDI for this reflevel Getter Method.
		/// </returns>
		
		
		
		override public sbyte RefLevelOneID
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
		/// <summary> Edge buffer three Setter Method .</summary>
		/// <returns> Edge buffer three Getter Method .
		/// </returns>
		public double[] EdgeBufferThree
		{
			get
			{
				return edgeBufferThree;
			}
			
			set
			{
				edgeBufferThree = value;
			}
			
		}
		/// <summary> EdgeBuffer two Setter Method .</summary>
		/// <returns> Edge buffer two Getter Method.
		/// </returns>
		public double[] EdgeBufferTwo
		{
			get
			{
				return edgeBufferTwo;
			}
			
			set
			{
				edgeBufferTwo = value;
			}
			
		}
		/// <summary> Reference level three Setter Method .</summary>
		/// <returns> Reference level three Getter Method .
		/// </returns>
		public double RefLevelThree
		{
			get
			{
				return refLevelThree;
			}
			
			set
			{
				refLevelThree = value;
			}
			
		}
		
		
		/// <summary> Reference id three Setter Method.
		/// 
		/// </summary>
		/// <returns>  Reference type mentioned in the MDI for this reflevel Getter Method.
		/// </returns>
		public sbyte RefLevelThreeID
		{
			get
			{
				return refLevelThreeID;
			}
			
			set
			{
				refLevelThreeID = value;
			}
		}
		/// <summary> Reference level two Setter Method .</summary>
		/// <returns> Reference level two Getter Method .
		/// </returns>
		public double RefLevelTwo
		{
			get
			{
				return refLevelTwo;
			}
			
			set
			{
				refLevelTwo = value;
			}
		}
		/// <summary> Reference type mentioned in the MDI for this reflevel Setter Method .</summary>
		/// <returns> Reference type mentioned in the MDI for this reflevel Getter Method.
		/// </returns>
		public sbyte RefLevelTwoID
		{
			get
			{
				return refLevelTwoID;
			}
			
			set
			{
				refLevelTwoID = value;
			}
		}
		
		/// <summary>
		/// Buffers stay null until set, and the getters hand out the stored arrays themselves.
		/// </summary>
		private double[] edgeBufferOne = null;
		private double[] edgeBufferTwo = null;
		private double[] edgeBufferThree = null;
		
		private double refLevelOne = 0.0;
		private double refLevelTwo = 0.0;
		private double refLevelThree = 0.0;
		
		/// <summary>
		/// Every level ID starts at 19 until a caller sets it.
		/// </summary>
		private sbyte refLevelOneID = 19;
		private sbyte refLevelTwoID = 19;
		public sbyte refLevelThreeID = 19;


		
		/// <summary> Constructor.
		/// Ensures an object cannot be contructed by classes other
		/// than its own.
		/// </summary>
		private MandatoryInputForTEFA()
		{
		}
		
		/// <summary> Static variable that points to the instance of MandatoryInputForTEFA.
		/// 
		/// </summary>
		private static MandatoryInputForTEFA mandatoryInputForTEFA = null;
		
		
		/// <summary> Returns the single instance, creating it on first use.
		/// 
		/// 
		/// </summary>
		public static MandatoryInputForTEFA getMandatoryInputForTEFA()
		{
			if (null == mandatoryInputForTEFA)
			{
				mandatoryInputForTEFA = new MandatoryInputForTEFA();
			}
			return mandatoryInputForTEFA;
		}
	}
}
