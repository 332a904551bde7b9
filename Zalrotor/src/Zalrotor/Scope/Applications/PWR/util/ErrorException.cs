using System;
using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.util
{
    /// <summary> Error exception.
    /// 
    /// </summary>
    [System.Serializable]
    public class ErrorException:System.Exception
    {
        /// <summary> Constructor.
        /// 
        /// </summary>
        public ErrorException()
        {
        }

        /// <summary> Constructor.
        /// 
        /// </summary>
        public ErrorException(System.String s):base(s)
        {
        }
    }
}
