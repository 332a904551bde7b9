// Stand-in for the oscilloscope host's UI widget library (Zalrotor.Scope.UI.CommonControls): the
// button pad (a captioned group of radio buttons, or of check buttons when multi-select) and the
// items that describe its buttons.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrotor.Scope.UI.CommonControls
{
    /// <summary>Describes one button of a pad: its text and whether it can be clicked (the pad lays the buttons out itself).</summary>
    public class ButtonTextItem
    {
        public ButtonTextItem(string p_strText, Point p_objLocation, bool p_bEnabled, string p_strImage)
        {
            Text = p_strText;
            Enabled = p_bEnabled;
        }

        internal readonly string Text;
        internal readonly bool Enabled;
    }

    /// <summary>
    /// A group of buttons, one per ButtonTextItem, as children in Controls: BeltaraRadioButtons
    /// (one checked at a time) or, with ActionType.MultiSelect, BeltaraCheckButtons. A click on a
    /// button raises ButtonClicked with that button as sender.
    /// </summary>
    public class BeltaraButtonPad : UserControl
    {
        public delegate void OnButtonClick(object p_objParent, EventArgs e);

        public event OnButtonClick ButtonClicked;

        readonly ButtonTextItemCollection m_objItems;
        ActionType m_eActionType;
        string m_strCaption = string.Empty;
        long m_lCurrentEnum;

        public BeltaraButtonPad()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            m_objItems = new ButtonTextItemCollection(this);
            Size = new Size(184, 56);
        }

        public ButtonTextItemCollection ButtonTextArray
        {
            get { return m_objItems; }
        }

        public ActionType ActionType
        {
            get { return m_eActionType; }
            set { m_eActionType = value; Rebuild(); }
        }

        public string Caption
        {
            get { return m_strCaption; }
            set { m_strCaption = value ?? string.Empty; LayoutButtons(); Invalidate(); }
        }

        /// <summary>Index of the checked radio button (-1: none).</summary>
        public long UICurrentEnum
        {
            get
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    BeltaraRadioButton b = Controls[i] as BeltaraRadioButton;
                    if (b != null && b.Checked) return i;
                }
                return -1;
            }
            set { m_lCurrentEnum = value; ApplyCurrentEnum(); }
        }

        public ImageList ButtonImageList { get; set; }
        public ButtonLabelOption ButtonLabel { get; set; }
        public LayoutOrder LayoutOrder { get; set; }
        public ControlSizeOption SizeMode { get; set; }
        public string UICurrentStringValue { get; set; }
        public string UIParamID { get; set; }
        public int UIParamIndex { get; set; }

        /// <summary>Creates one child button per item, keeping the checked text where it still exists.</summary>
        internal void Rebuild()
        {
            string strChecked = null;
            foreach (Control c in Controls)
            {
                BeltaraRadioButton r = c as BeltaraRadioButton;
                if (r != null && r.Checked) strChecked = r.ButtonText;
            }
            SuspendLayout();
            while (Controls.Count > 0)
            {
                Control c = Controls[0];
                Controls.RemoveAt(0);
                c.Dispose();
            }
            foreach (ButtonTextItem objItem in m_objItems)
            {
                Control objButton;
                if (m_eActionType == ActionType.MultiSelect)
                {
                    BeltaraCheckButton b = new BeltaraCheckButton();
                    b.ButtonText = objItem.Text;
                    objButton = b;
                }
                else
                {
                    BeltaraRadioButton b = new BeltaraRadioButton();
                    b.ButtonText = objItem.Text;
                    b.Checked = strChecked != null && strChecked == objItem.Text;
                    objButton = b;
                }
                objButton.Enabled = objItem.Enabled;
                objButton.Click += new EventHandler(Button_Click);
                Controls.Add(objButton);
            }
            if (strChecked == null) ApplyCurrentEnum();
            LayoutButtons();
            ResumeLayout();
        }

        void ApplyCurrentEnum()
        {
            if (m_eActionType == ActionType.MultiSelect) return;
            for (int i = 0; i < Controls.Count; i++)
            {
                BeltaraRadioButton b = Controls[i] as BeltaraRadioButton;
                if (b != null) b.Checked = i == m_lCurrentEnum;
            }
        }

        void Button_Click(object sender, EventArgs e)
        {
            if (ButtonClicked != null) ButtonClicked(sender, e);
        }

        int CaptionHeight
        {
            get { return m_strCaption.Length > 0 ? Font.Height + 2 : 0; }
        }

        /// <summary>Buttons side by side when the pad is wider than tall, else one above the other.</summary>
        void LayoutButtons()
        {
            int n = Controls.Count;
            if (n == 0) return;
            int nTop = CaptionHeight;
            int nHeight = Math.Max(1, Height - nTop);
            bool bRow = Width >= nHeight;
            for (int i = 0; i < n; i++)
            {
                if (bRow)
                {
                    int w = Width / n;
                    Controls[i].SetBounds(i * w + 1, nTop + 1, w - 2, nHeight - 2);
                }
                else
                {
                    int h = nHeight / n;
                    Controls[i].SetBounds(1, nTop + i * h + 1, Width - 2, h - 2);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutButtons();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutButtons();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_strCaption.Length > 0)
                TextRenderer.DrawText(e.Graphics, m_strCaption, Font, new Rectangle(0, 0, Width, CaptionHeight),
                    Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        /// <summary>The pad's items; every change rebuilds the pad's buttons.</summary>
        public class ButtonTextItemCollection : IEnumerable
        {
            readonly BeltaraButtonPad m_objPad;
            readonly ArrayList m_objList = new ArrayList();

            internal ButtonTextItemCollection(BeltaraButtonPad p_objPad)
            {
                m_objPad = p_objPad;
            }

            public int Add(ButtonTextItem p_objItem)
            {
                int n = m_objList.Add(p_objItem);
                m_objPad.Rebuild();
                return n;
            }

            public void AddRange(ButtonTextItem[] p_objItems)
            {
                m_objList.AddRange(p_objItems);
                m_objPad.Rebuild();
            }

            public void RemoveAt(int p_nIndex)
            {
                m_objList.RemoveAt(p_nIndex);
                m_objPad.Rebuild();
            }

            public void Clear()
            {
                m_objList.Clear();
                m_objPad.Rebuild();
            }

            public int Count
            {
                get { return m_objList.Count; }
            }

            public IEnumerator GetEnumerator()
            {
                return m_objList.GetEnumerator();
            }
        }
    }
}
