/*
 * Maps error codes to message text held in one synchronized Hashtable shared by all callers.
 * getErrorString builds an instance when none exists yet, and only that constructor fills the
 * table with the five codes. An id of the form "code:suffix" returns the code's message with the
 * suffix appended. A plain id returns the stored message, or null when the code is unknown.
 */
using System;
using System.Collections;
namespace Zalrotor.Scope.Applications.PWR.cam
{
    public sealed class CAMExceptionLookUpTable
    {
        internal static Hashtable camErrorLookup = Hashtable.Synchronized(new Hashtable());

        internal static CAMExceptionLookUpTable elt = null;

        /// <summary>
        /// Returns the error String.
        /// </summary>
        public static string getErrorString(string id) {
            string errString = null;
            int index = id.IndexOf(":");

            if( null == elt ) {
                elt = new CAMExceptionLookUpTable();
            }

            if ( index == -1 ) {
                errString = (string)camErrorLookup[id];
            }
            else
            {
                string delString = id.Substring(index + 1);
                // For example, "E803:2" returns the E803 text followed by "2". An unknown code
                // gives just the suffix, because a null string concatenates as empty.
                errString = (string)camErrorLookup[id.Substring(0,index)] + delString;
            }
            return errString;
        }

        /// <summary>
        /// CAMExceptionLookUpTable constructor
        /// </summary>
        public CAMExceptionLookUpTable() {
            camErrorLookup["E801"] = "Number of Cursors selected is 2, requires both positions";
            camErrorLookup["E802"] = "Cursor mode selected Track not valid for one cursor";
            camErrorLookup["E803"] = "Cursor Position for cursor is out of range";
            camErrorLookup["E804"] = "Cursor type/position type not valid";
            camErrorLookup["E805"] = "Waveform not present on the source channel";
        }
    }
}
