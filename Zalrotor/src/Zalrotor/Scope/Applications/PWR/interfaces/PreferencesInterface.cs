namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	/// <summary>This interface holds all the values of the Preferences of the Applications.
	/// 
	/// </summary>
	public interface PreferencesInterface
	{
		/// <returns> trueif the message box appears
		/// 
		/// </returns>
		/// <summary> To check the Preffered Settings of the Message box
		/// 
		/// </summary>
		bool isDisplayWarningMessage();
		
		/// <summary> This method sets the BOOLEAN value </summary>
		/// <param name="b">
		/// </param>
		void  setDisplayWarningMessage(bool b);
	}
}
