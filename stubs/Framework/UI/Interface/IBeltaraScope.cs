// Stand-in for the oscilloscope host's main-window interface (Zalrotor.Scope.UI.Interface.IBeltaraScope):
// the views cast the host's parent form to it to open context help.
namespace Zalrotor.Scope.UI.Interface
{
    /// <summary>Implemented by the host's main form.</summary>
    public interface IBeltaraScope
    {
        void ShowHelpByContextID(string p_strHelpFile, string p_strContextID);
    }
}
