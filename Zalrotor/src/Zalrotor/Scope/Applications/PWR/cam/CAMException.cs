using System;
namespace Zalrotor.Scope.Applications.PWR.cam
{

    /// <summary>
    /// CAM exception for Session class.
    /// </summary>
    [Serializable]
    public class CAMException:Exception 
    {
        /// <summary>
        /// Constructs a new CAM exception with <code>null</code> as its <code>errorID</code>.
        /// </summary>

        public CAMException()
            : base()
        {
        }

        /// <summary>
        /// Constructs a new CAM exception with the specified errorID.
        /// </summary>        
        /// <param name="s">Error message.</param>
        public CAMException(string s)
            : base(CAMExceptionLookUpTable.getErrorString(s))
        {
        }
    }
}
