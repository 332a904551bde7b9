namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	/// <summary>
	/// Three separate reset scopes: parameters, results and scope settings. They can be reset
	/// independently.
	/// </summary>
	public interface ResetInterface
	{
		
		/// <summary>Reset application internal parameter</summary>
		void  resetParameters();
		
		/// <summary>Reset application internal results</summary>
		void  resetResults();
		
		/// <summary>Reset scope settings caused by toolbox</summary>
		void  resetScopeSettings();
	}
}
