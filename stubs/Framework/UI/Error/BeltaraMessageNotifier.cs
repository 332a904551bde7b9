// Stand-in for the oscilloscope host's message notifier (Zalrotor.Scope.UI.Error.BeltaraMessageNotifier):
// the one object through which the views and the model show messages and ask OK/Cancel questions.
// Messages are shown as small dialog windows; the user's answer is reported to the caller's callback.
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.Constants;

namespace Zalrotor.Scope.UI.Error
{
    public class BeltaraMessageNotifier
    {
        /// <summary>Called when a dialog closes, with the user's answer.</summary>
        public delegate void NotifierCloseNotify(ErrorDialogResult p_eResult, ErrorDialogType p_eDialogType, string p_strErrorName);

        static readonly BeltaraMessageNotifier s_objNotifier = new BeltaraMessageNotifier();

        public static BeltaraMessageNotifier GetNotifier
        {
            get { return s_objNotifier; }
        }

        public void ShowMessage(IWin32Window p_objOwner, ErrorDialogType p_eType, string p_strMessage)
        {
            ShowMessage(p_objOwner, p_eType, p_strMessage, null, ErrorIcons.Information, string.Empty, string.Empty, -1, null, true);
        }

        public void ShowMessage(IWin32Window p_objOwner, ErrorDialogType p_eType, string p_strMessage, object p_objDetails, ErrorIcons p_eIcon)
        {
            ShowMessage(p_objOwner, p_eType, p_strMessage, p_objDetails, p_eIcon, string.Empty, string.Empty, -1, null, true);
        }

        /// <summary>
        /// Shows a message. A modal one returns when the user has closed it; a modeless one returns
        /// at once. p_nSeconds &gt; 0 (or AutoClear4Sec) closes it by itself after that time.
        /// </summary>
        public void ShowMessage(IWin32Window p_objOwner, ErrorDialogType p_eType, string p_strMessage, object p_objDetails,
            ErrorIcons p_eIcon, string p_strTitle, string p_strErrorName, int p_nSeconds,
            NotifierCloseNotify p_objCloseNotify, bool p_bModal)
        {
            int nSeconds = p_eType == ErrorDialogType.AutoClear4Sec ? 4 : p_nSeconds;
            Show(p_objOwner, p_eType, p_strMessage, p_eIcon, p_strTitle, p_strErrorName, nSeconds, p_objCloseNotify, p_bModal);
        }

        /// <summary>Asks an OK/Cancel question and waits for the answer.</summary>
        public void ShowConfirmer(Form p_objOwner, string p_strMessage, NotifierCloseNotify p_objCloseNotify)
        {
            Show(p_objOwner, ErrorDialogType.ConfirmationWithOKCancel, p_strMessage, ErrorIcons.Warning, string.Empty,
                string.Empty, -1, p_objCloseNotify, true);
        }

        public void ShowInformer(Form p_objOwner, string p_strMessage)
        {
            Show(p_objOwner, ErrorDialogType.OK, p_strMessage, ErrorIcons.Information, string.Empty, string.Empty, -1, null, true);
        }

        public void ShowFatal(Form p_objOwner, string p_strMessage)
        {
            Show(p_objOwner, ErrorDialogType.RunTimeError, p_strMessage, ErrorIcons.Error, string.Empty, string.Empty, -1, null, true);
        }

        void Show(IWin32Window p_objOwner, ErrorDialogType p_eType, string p_strMessage, ErrorIcons p_eIcon, string p_strTitle,
            string p_strErrorName, int p_nSeconds, NotifierCloseNotify p_objCloseNotify, bool p_bModal)
        {
            // A dialog belongs to the owner's UI thread.
            Control objOwner = p_objOwner as Control;
            if (objOwner != null && objOwner.IsHandleCreated && objOwner.InvokeRequired)
            {
                objOwner.Invoke(new MethodInvoker(delegate
                {
                    Show(p_objOwner, p_eType, p_strMessage, p_eIcon, p_strTitle, p_strErrorName, p_nSeconds, p_objCloseNotify, p_bModal);
                }));
                return;
            }

            MessageForm objForm = new MessageForm(p_eType, p_strMessage, p_eIcon, p_strTitle, p_nSeconds);
            objForm.FormClosed += delegate
            {
                if (p_objCloseNotify != null)
                    p_objCloseNotify(objForm.Result, p_eType, p_strErrorName);
                objForm.Dispose();
            };
            // An owner that is not on screen (the callers' "new Form()") owns nothing.
            bool bOwnerShown = objOwner != null && objOwner.Visible;
            // A confirmation asks the user before the caller goes on, so it is always modal.
            if (p_bModal || p_eType == ErrorDialogType.ConfirmationWithOKCancel)
            {
                if (bOwnerShown) objForm.ShowDialog(p_objOwner);
                else objForm.ShowDialog();
            }
            else
            {
                if (bOwnerShown) objForm.Show(p_objOwner);
                else objForm.Show();
            }
        }

        /// <summary>The dialog window: icon, message and OK (and Cancel) buttons.</summary>
        class MessageForm : Form
        {
            internal ErrorDialogResult Result = ErrorDialogResult.Cancel;

            internal MessageForm(ErrorDialogType p_eType, string p_strMessage, ErrorIcons p_eIcon, string p_strTitle, int p_nSeconds)
            {
                Text = string.IsNullOrEmpty(p_strTitle) ? TitleFor(p_eIcon) : p_strTitle;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
                MinimizeBox = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterScreen;
                ClientSize = new Size(420, 150);

                PictureBox objIcon = new PictureBox();
                objIcon.Image = IconFor(p_eIcon).ToBitmap();
                objIcon.Location = new Point(14, 16);
                objIcon.Size = new Size(32, 32);
                Controls.Add(objIcon);

                Label objMessage = new Label();
                objMessage.Text = p_strMessage;
                objMessage.Location = new Point(58, 14);
                objMessage.Size = new Size(350, 86);
                Controls.Add(objMessage);

                bool bCancel = p_eType == ErrorDialogType.ConfirmationWithOKCancel;
                Button objOk = new Button();
                objOk.Text = "OK";
                objOk.Size = new Size(80, 26);
                objOk.Location = new Point(bCancel ? 236 : 326, 112);
                objOk.Click += delegate { Result = ErrorDialogResult.Ok; Close(); };
                Controls.Add(objOk);
                AcceptButton = objOk;
                if (bCancel)
                {
                    Button objCancel = new Button();
                    objCancel.Text = "Cancel";
                    objCancel.Size = new Size(80, 26);
                    objCancel.Location = new Point(326, 112);
                    objCancel.Click += delegate { Result = ErrorDialogResult.Cancel; Close(); };
                    Controls.Add(objCancel);
                    CancelButton = objCancel;
                }
                else
                {
                    // A plain message has only one answer, also when it is closed another way.
                    Result = ErrorDialogResult.Ok;
                }

                if (p_nSeconds > 0)
                {
                    Timer objTimer = new Timer();
                    objTimer.Interval = p_nSeconds * 1000;
                    objTimer.Tick += delegate { objTimer.Stop(); Close(); };
                    Shown += delegate { objTimer.Start(); };
                    FormClosed += delegate { objTimer.Dispose(); };
                }
            }

            static string TitleFor(ErrorIcons p_eIcon)
            {
                switch (p_eIcon)
                {
                    case ErrorIcons.Error: return "Error";
                    case ErrorIcons.Warning: return "Warning";
                    default: return "Information";
                }
            }

            static Icon IconFor(ErrorIcons p_eIcon)
            {
                switch (p_eIcon)
                {
                    case ErrorIcons.Error: return SystemIcons.Error;
                    case ErrorIcons.Warning: return SystemIcons.Warning;
                    case ErrorIcons.MWFICON_QUESTIONABLE: return SystemIcons.Question;
                    default: return SystemIcons.Information;
                }
            }
        }
    }
}
