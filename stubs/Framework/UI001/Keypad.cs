// Stand-in for the oscilloscope host's on-screen entry popups (namespaces BeltaraKeypad and
// BeltaraKeyboard): small modal dialogs that show the caption and, for the keypad, the limits and
// up to three preset buttons, and hand back the text the user entered when OK is pressed.
using System.Drawing;
using System.Windows.Forms;

namespace BeltaraKeypad
{
    /// <summary>What the keypad shows besides the value: preset buttons and limits.</summary>
    public struct Configs
    {
        public Labels ButtonLabels;
        public Presets PresetValues;
        public bool bType;

        public struct Labels
        {
            public string PST1, PST2, PST3;
        }

        public struct Presets
        {
            public string PST1, PST2, PST3;
            public string maxval, minval;
        }
    }

    public static class BeltaraKeypad
    {
        /// <summary>Shows the numeric keypad; on OK p_strValue holds the entered text.</summary>
        public static DialogResult ShowKeypad(string p_strCaption, ref string p_strValue, ref Configs p_udtConfig)
        {
            using (EntryForm form = new EntryForm(p_strCaption, p_strValue))
            {
                if (!string.IsNullOrEmpty(p_udtConfig.PresetValues.minval) || !string.IsNullOrEmpty(p_udtConfig.PresetValues.maxval))
                {
                    form.AddInfo("Min " + p_udtConfig.PresetValues.minval + "   Max " + p_udtConfig.PresetValues.maxval);
                }
                form.AddPreset(p_udtConfig.ButtonLabels.PST1, p_udtConfig.PresetValues.PST1);
                form.AddPreset(p_udtConfig.ButtonLabels.PST2, p_udtConfig.PresetValues.PST2);
                form.AddPreset(p_udtConfig.ButtonLabels.PST3, p_udtConfig.PresetValues.PST3);
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    p_strValue = form.Value;
                }
                return result;
            }
        }
    }

    /// <summary>The dialog both popups use: caption, an entry box, OK and Cancel.</summary>
    internal class EntryForm : Form
    {
        private readonly TextBox m_objEdit = new TextBox();
        private readonly FlowLayoutPanel m_objPanel = new FlowLayoutPanel();

        internal EntryForm(string p_strCaption, string p_strValue)
        {
            Text = p_strCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            m_objPanel.FlowDirection = FlowDirection.TopDown;
            m_objPanel.AutoSize = true;
            m_objPanel.Padding = new Padding(8);
            Controls.Add(m_objPanel);

            m_objEdit.Width = 220;
            m_objEdit.Text = p_strValue;
            m_objPanel.Controls.Add(m_objEdit);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.AutoSize = true;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            m_objPanel.Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        internal string Value
        {
            get { return m_objEdit.Text; }
        }

        internal void AddInfo(string p_strText)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Text = p_strText;
            m_objPanel.Controls.Add(label);
            m_objPanel.Controls.SetChildIndex(label, 0);
        }

        internal void AddPreset(string p_strLabel, string p_strValue)
        {
            if (string.IsNullOrEmpty(p_strValue))
            {
                return;
            }
            Button preset = new Button();
            preset.AutoSize = true;
            preset.Text = string.IsNullOrEmpty(p_strLabel) ? p_strValue : p_strLabel;
            preset.Click += delegate { m_objEdit.Text = p_strValue; };
            m_objPanel.Controls.Add(preset);
            m_objPanel.Controls.SetChildIndex(preset, m_objPanel.Controls.Count - 2);
        }
    }
}

namespace BeltaraKeyboard
{
    public static class BeltaraKeyboard
    {
        /// <summary>Shows the text keyboard; on OK p_strText holds the entered text.</summary>
        public static DialogResult ShowKeyboard(string p_strCaption, ref string p_strText)
        {
            using (BeltaraKeypad.EntryForm form = new BeltaraKeypad.EntryForm(p_strCaption, p_strText))
            {
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    p_strText = form.Value;
                }
                return result;
            }
        }
    }
}
