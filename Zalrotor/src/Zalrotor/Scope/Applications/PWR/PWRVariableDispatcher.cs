/*
 * Forwards a property change to the base dispatcher only when its name was submitted by a
 * programmable that is currently added, and turns new values into text for the base class.
 * addProgrammable copies each programmable's submitted names into a synchronized list, and
 * removeProgrammable takes them out again. propertyChange checks incoming names against that list.
 * The constructor makes the new instance the static Dispatcher.
 */
namespace Zalrotor.Scope.Applications.PWR
{

    public class PWRVariableDispatcher : beltara.util.RemoteVariableDispatcher
    {

        override public void propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs evt)
        {

            System.String propertyName = evt.PropertyName;

            // Linear scan of the registered names; the event is forwarded at most once, and a name
            // that is not registered is dropped without any error.
            System.Collections.IEnumerator iter = validPropertyNames.GetEnumerator();
            while (iter.MoveNext())
            {

                System.String property = (System.String) iter.Current;

                if (property.Equals(propertyName))
                {
                    base.propertyChange(event_sender, evt);
                    return;
                }
            }
        }

        override public void  removeProgrammable(beltara.util.Programmable anObj)
        {
            System.Collections.IEnumerator iter = anObj.submitPropertyNames().GetEnumerator();
            while (iter.MoveNext())
            {
                // ArrayList.Remove deletes only the first matching entry, so a name submitted by
                // two programmables stays valid until both have been removed.
                validPropertyNames.Remove(iter.Current);
            }
            Programmables.Remove(anObj);
            base.removeProgrammable(anObj);
        }

        internal System.Collections.ArrayList validPropertyNames;

        public PWRVariableDispatcher()
        {
            validPropertyNames = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
            // Each construction replaces the static Dispatcher, so the most recently created
            // instance is the one in use.
            beltara.util.RemoteVariableDispatcher.Dispatcher = this;
        }

        override public void  addProgrammable(beltara.util.Programmable anObj)
        {
            System.Collections.IEnumerator iter = anObj.submitPropertyNames().GetEnumerator();
            while (iter.MoveNext())
            {
                System.String propertyName = (System.String) iter.Current;
                validPropertyNames.Add(propertyName);
            }
            base.addProgrammable(anObj);
        }
	    protected internal override string processEvent(object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
	    {
	        string str;
	        // A null new value becomes an empty string rather than the text "null".
	        if (null != anEvt.NewValue)
	        {
	            object newValue = anEvt.NewValue;
	            if (newValue is double)
	            {
	                // Doubles are formatted by a new formatter built with 5 on every call; all
	                // other types use their own ToString.
	                beltara.util.DigitLimitedNumberFormatter formatter = new beltara.util.DigitLimitedNumberFormatter(5);
	                str = formatter.stringForValue((double)newValue);
	            }
	            else
	            {
	                str = anEvt.NewValue.ToString();
	            }
	        }
	        else
	        {
	            str = "";
	        }
	        return str;
	    }
    }
}
