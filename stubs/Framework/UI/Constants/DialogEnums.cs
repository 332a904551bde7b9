// Stand-in for the oscilloscope host's message-dialog constants (Zalrotor.Scope.UI.Constants) that
// the views and the model pass to BeltaraMessageNotifier. Each enum holds every spelling used;
// spellings of one meaning share one value.
namespace Zalrotor.Scope.UI.Constants
{
    /// <summary>Kind of message dialog.</summary>
    public enum ErrorDialogType
    {
        // message with an OK button
        OK = 0, OkDialog = OK, MessageWithOK = OK, MWFDIALOG_OK = OK, MESSAGE = OK, Message_Alert = OK,
        InformationDialog = OK, BeltaraMessageBox = OK,
        // question with OK and Cancel
        OKCancel = 1, ConfirmationWithOKCancel = OKCancel,
        // message that closes itself after four seconds
        AutoClear4Sec = 2,
        NotifierDialog = 3,
        RunTimeError = 4, ERROR_DIALOG = RunTimeError,
        Warning = 5, WARNING = Warning
    }

    /// <summary>The user's answer to a dialog.</summary>
    public enum ErrorDialogResult
    {
        Ok = 0, OKN = Ok,
        Cancel = 1, ERROR_CANCEL = Cancel
    }

    /// <summary>Icon of a message dialog.</summary>
    public enum ErrorIcons
    {
        Error = 0, ErrorIcon = Error,
        Information = 1, InformationIcon = Information, ICON_INFOICON = Information,
        Warning = 2, WARNING = Warning, WarningIcon = Warning, WARNING_ICON = Warning,
        MWFICON_COMPLETE = 3,
        MWFICON_QUESTIONABLE = 4
    }
}
