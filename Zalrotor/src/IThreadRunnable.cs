	
	/// <summary>
	/// Declares one parameterless Run method with no result for implementers to supply.
	/// </summary>
	public interface IThreadRunnable
	{
		void  Run();
	}
