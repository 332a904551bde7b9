#region Using directives

using System;
using PropertyChangeEventHandler = global::SupportClass.PropertyChangeEventHandler;
using PropertyChangingEventArgs = global::SupportClass.PropertyChangingEventArgs;

#endregion

namespace Zalrotor.Scope.Applications.PWR.meas
{
	/// <summary>
	/// Base for model objects that report property changes and errors to subscribers of
	/// PropertyChange.
	/// </summary>
	public class Notifier
	{
		private void  InitBlock()
		{
		}
		[System.ComponentModel.Browsable(true)]
		public event PropertyChangeEventHandler PropertyChange;
		public const System.String ERROR_PROPERTY = "error";
		
		public Notifier():base()
		{
			InitBlock();
		}
		/// <summary>
		/// Fires a PropertyChangeEvent to all registered PropertyChangeListeners. This method is
		/// null safe so it can be used in setter methods that have runtime binding by passing null
		/// as one or more parameters.
		/// </summary>
		/// <param name="propertyName">
		///  the name of the property that changed
		/// </param>
		/// <param name="old">
		///  The old value of the property
		/// </param>
		/// <param name="newValue">
		///  The new value of the property
		/// </param>
		
		public virtual void  firePropertyChange(System.String propertyName, System.Object old, System.Object newValue)
		{
			// The event args are built even when nobody is subscribed; the null check below only
			// guards the invocation.
			PropertyChangingEventArgs propertyChange = new PropertyChangingEventArgs(propertyName, old, newValue);
			if (PropertyChange != null)
			{
				PropertyChange(this, propertyChange);
			}
		}
		
		/// <summary>
		/// Errors go out as a change of ERROR_PROPERTY with a null old value and the message as the
		/// new value.
		/// </summary>
		public virtual void  notifyError(System.String err)
		{
			firePropertyChange(ERROR_PROPERTY, null, err);
		}
	}
}
