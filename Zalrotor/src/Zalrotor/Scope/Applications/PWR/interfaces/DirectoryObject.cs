namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	/// <summary> This Interface must be implemented by Save/Recall States that have
	/// Directory storage.</summary>
	
	public interface DirectoryObject
	{
		/// <summary> Sets the directory</summary>
		string Directory
		{
			get;
			
			set;
			
		}
	}
}
