using interfaces = Zalrotor.Scope.Applications.PWR.interfaces;
using beltara.api.tds.waveform;

namespace beltara.apps.dso.algo.wam.util
{
	/// <summary>
	/// Input holder for edge searches; Waveform and EdgeIndexrequired are static and shared by
	/// every subclass instance.
	/// </summary>
	public abstract class AbstractMandatoryInputs
	{
		/// <summary> The Waveform to query for calculated period values
		/// </summary>
		public static Waveform Waveform
		{
			
			get
			{
				return waveform;
			}
			
			set
			{
				waveform = value;
			}
			
		}
		//This variable store the edge index required for period measurement
		private static bool edgeIndexrequired;
		
		public static bool EdgeIndexrequired
		{
			get
			{
				return edgeIndexrequired;
			}
			
			set
			{
				edgeIndexrequired = value;
			}
			
		}
		/// <summary> static reference to Waveform class obj</summary>
		protected internal static Waveform waveform = null;
		
		public AbstractMandatoryInputs()
		{
		}
		
		public abstract double[] EdgeBufferOne
		{
			get;
			set;
		}
		public abstract double RefLevelOne
		{
			get;
			set;
		}
		public abstract sbyte RefLevelOneID
		{
			get;
			set;
		}
	}
}
