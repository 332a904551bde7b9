using System;


namespace Zalrotor.Scope.Applications.PWR.util
{
    /// <summary>
    /// Application error type; the Serializable attribute lets it be serialized like other
    /// exceptions.
    /// </summary>
    [Serializable]
    public class PWRException : Exception
    {

        /// <summary>
        /// Construct a PwrException object.
        /// </summary>
        public PWRException():base()
        {
        }

        /// <summary>
        /// Construct a PwrException object with specified exception message.
        /// </summary>
        /// <param name="s">The Message String</param>
        public PWRException(String s):base(s)
        {
        }

    } 
}
