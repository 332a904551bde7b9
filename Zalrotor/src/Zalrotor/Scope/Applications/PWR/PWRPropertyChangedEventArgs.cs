/*
 * Extends the standard property-change event arguments so a notification can carry the old and new
 * values along with the property name; handlers can also overwrite both values through the
 * setters.
 */
using System;
using System.ComponentModel;

namespace Zalrotor.Scope.Applications.PWR
{
    public class PWRPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        private Object oldValue = "";
        private Object newValue = "";


        /// <summary>
        /// Leaves both values at their field initializers.
        /// </summary>
        public PWRPropertyChangedEventArgs(string propertyName) : base(propertyName)
        {
        }

        public PWRPropertyChangedEventArgs(string propertyName, Object oldVal, Object newVal) : base(propertyName)
        {
            oldValue = oldVal;
            newValue = newVal;
        }

        public Object OldValue
        {
            get
            {
                return oldValue;
            }
            set
            {
                oldValue = value;
            }
        }
        public Object NewValue
        {
            get
            {
                return newValue;
            }
            set
            {
                newValue = value;
            }
        }
    }
}
