namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	/// <summary> This Interface must be implemented by all Save/Recall States.
	/// 
	/// </summary>
	public interface SaveRecallInterface:PropertyChangeSupportInterface
	{
		/// <summary> Sets the recall directory</summary>
		string RecallDirectory
		{
			get;
			
			set;
			
		}
		/// <summary> Sets the recall File Name</summary>
		string RecallName
		{
			get;
			
			set;
			
		}
		/// <summary> Sets the save directory</summary>
		string SaveDirectory
		{
			get;
			
			set;
			
		}
		/// <summary> Sets the save file name</summary>
		string SaveName
		{
			get;
			
			set;
			
		}
		/// <summary> Recalls the state of the application</summary>
		void  recallState();
		
		/// <summary> Saves the current state of the application</summary>
		void  saveState();
		
		/// <summary> Recalls the default Setup for the application</summary>
		void  recallDefaultState();
	}
}
