/*
 * Ready state for this application, adding nothing beyond its base class.
 */
using beltara.util;


namespace Zalrotor.Scope.Applications.PWR
{
	public class PWRReadyState:beltara.util.ReadyState
	{
		public PWRReadyState(beltara.util.Sequencer aParent):base(aParent)
		{
		}
	}
}
