/*
 * Declares an empty class whose constructor takes no arguments and does nothing.
 */
namespace Zalrotor.Scope.Applications.WDM.Constants
{
	public class Constants
	{
		public Constants()
		{
			
		}
	}

	
}
