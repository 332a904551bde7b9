using beltara.util;

using Beltara.Framework.GenericObservers;
using Beltara.Framework.Device;
using Beltara.Framework.Utility;

namespace Zalrotor.Scope.Applications.PWR
{
	/// <summary>
	/// Ready state for the test sequencer; it adds nothing to the base behaviour.
	/// </summary>
	public class PWRReadyState:beltara.util.ReadyState
	{
		public PWRReadyState(beltara.util.Sequencer aParent):base(aParent)
		{
		}
	}
}
