/*
 * Event arguments carrying one string, set at construction and readable or replaceable through
 * Name; RaisePlotEvent creates one per call.
 */
using System; 

namespace Zalrotor.Scope.Applications.PWR.util 
{   
    public class RGSaveImageEventArgs : EventArgs    
    {   
        #region Data
        private string m_objName;

        #endregion
        #region Properties
        /**    Property object_name */
        public string Name
        {
            get
            {
                return m_objName;
            }
            set
            {
                m_objName = value;
            }
        }

        #endregion
        #region Constructors
        /// <summary>
        /// Stores the string as given, with no check for null or empty.
        /// </summary>
        public RGSaveImageEventArgs(string p_objName)
        {
            m_objName = p_objName;
        }

        #endregion
    }
} 
