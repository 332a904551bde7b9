/*
 * Declares two callback signatures, one for increment or decrement button presses and one for
 * value changes.
 */
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.ISDBClient;



namespace Zalrotor.Scope.Applications.UI.CommonControls
{
	public delegate void NotifyIncDecButtonPressHandler(bool p_bIncrementButton, IncDecType eIncDecType);

	/// <summary>
	/// The knob model's ValueChangedEvent uses this signature, passing the model and its rounded,
	/// range-limited Value.
	/// </summary>
	public delegate void ValueChangedDelegate(object sender, double p_absoluteValue);
}
