// Stand-in for the oscilloscope host's UI interfaces (Zalrotor.Scope.UI.Interface) that the knob
// library and the views implement.
using System.Drawing;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.Constants;

namespace Zalrotor.Scope.UI.Interface
{
    /// <summary>A host control whose value the user changes.</summary>
    public interface ICommonControlBase
    {
        event ChangeValueHandler ChangeValue;
    }

    /// <summary>A control that draws its own image for screen capture and printing.</summary>
    public interface IImageManager
    {
        bool DrawScreenImage(Graphics p_objGrx, ColorSchemes p_eDrawMode);
    }
}
