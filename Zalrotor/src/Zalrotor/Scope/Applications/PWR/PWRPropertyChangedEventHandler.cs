/*
 * Declares the handler signature for PWRPropertyChangedEventArgs events, taking the sender object.
 */
namespace Zalrotor.Scope.Applications.PWR
{
	public delegate void PWRPropertyChangedEventHandler(object sender, PWRPropertyChangedEventArgs e);
}
