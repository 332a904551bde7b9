#region Using directives
using System;
#endregion

namespace Zalrotor.Scope.Applications.PWR.View
{
    /// <summary>
    /// Base class for click event
    /// </summary>
    public class ClickArgCursorsLinkageControl : EventArgs
    {
        /// <summary>
        /// name is stored as given; this control always passes one of the three click strings.
        /// </summary>
        public ClickArgCursorsLinkageControl(string name)
        {
            ItemName = name;
        }
        public String ItemName;

    }
}
