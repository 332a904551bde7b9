// Stand-in for the oscilloscope host's UI widget library (Zalrotor.Scope.UI.CommonControls): the
// source picker (tabs Ch, Ref and Math, each with the buttons of its four sources).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrotor.Scope.UI.CommonControls
{
    /// <summary>
    /// Tabs "Ch", "Ref" and "Math" above the buttons of the current tab ("Ch1".."Ch4" etc.).
    /// A tab click shows that tab and raises OnTabClick; a button click makes it CurrentButton and
    /// raises OnButtonClick. Setting CurrentButton shows its tab.
    /// </summary>
    public class BeltaraInputSelector : UserControl
    {
        public class ClickArg : EventArgs
        {
        }

        public delegate void ButtonClickNotify(object sender, ClickArg e);
        public delegate void TabClickNotify(object sender, ClickArg e);

        public event ButtonClickNotify OnButtonClick;
        public event TabClickNotify OnTabClick;

        static readonly string[] s_strTabs = { "Ch", "Ref", "Math" };
        const int SOURCES = 4;

        string m_strCurrentTab = "Ch";
        string m_strCurrentButton;
        bool m_bTabsVisible = true;

        public BeltaraInputSelector()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
            Size = new Size(198, 98);
        }

        public string CurrentTab
        {
            get { return m_strCurrentTab; }
        }

        public string CurrentButton
        {
            get { return m_strCurrentButton; }
            set
            {
                m_strCurrentButton = value;
                if (value != null)
                {
                    foreach (string strTab in s_strTabs)
                        if (value.StartsWith(strTab, StringComparison.OrdinalIgnoreCase)) m_strCurrentTab = strTab;
                }
                Invalidate();
            }
        }

        public bool SetTabsVisible
        {
            get { return m_bTabsVisible; }
            set { m_bTabsVisible = value; Invalidate(); }
        }

        public ControlSizeOption SizeMode { get; set; }
        public long UICurrentEnumIndex { get; set; }
        public object UICurrentNumericValue { get; set; }
        public string UICurrentStringValue { get; set; }
        public int UIParamIndex { get; set; }

        int TabHeight
        {
            get { return m_bTabsVisible ? Math.Min(30, Height / 3) : 0; }
        }

        Rectangle TabBounds(int i)
        {
            int w = Width / s_strTabs.Length;
            return new Rectangle(i * w, 0, w, TabHeight);
        }

        Rectangle ButtonBounds(int i)
        {
            // two rows of two buttons
            int nTop = TabHeight + 2;
            int w = Width / 2, h = (Height - nTop) / 2;
            return new Rectangle((i % 2) * w, nTop + (i / 2) * h, w, h);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (m_bTabsVisible)
            {
                for (int i = 0; i < s_strTabs.Length; i++)
                {
                    if (TabBounds(i).Contains(e.Location))
                    {
                        m_strCurrentTab = s_strTabs[i];
                        Invalidate();
                        if (OnTabClick != null) OnTabClick(this, new ClickArg());
                        return;
                    }
                }
            }
            for (int i = 0; i < SOURCES; i++)
            {
                if (ButtonBounds(i).Contains(e.Location))
                {
                    m_strCurrentButton = m_strCurrentTab + (i + 1);
                    Invalidate();
                    if (OnButtonClick != null) OnButtonClick(this, new ClickArg());
                    return;
                }
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_bTabsVisible)
            {
                for (int i = 0; i < s_strTabs.Length; i++)
                {
                    Rectangle r = TabBounds(i);
                    ButtonFace.Paint(e.Graphics, new Rectangle(r.X + 1, r.Y, r.Width - 2, r.Height), Font, string.Empty,
                        s_strTabs[i], null, null, false, s_strTabs[i] == m_strCurrentTab, Enabled, ContentAlignment.MiddleCenter);
                }
            }
            for (int i = 0; i < SOURCES; i++)
            {
                Rectangle r = ButtonBounds(i);
                string strName = m_strCurrentTab + (i + 1);
                ButtonFace.Paint(e.Graphics, new Rectangle(r.X + 1, r.Y + 1, r.Width - 2, r.Height - 2), Font, strName,
                    string.Empty, null, null, false, string.Equals(strName, m_strCurrentButton, StringComparison.OrdinalIgnoreCase),
                    Enabled, ContentAlignment.MiddleCenter);
            }
        }
    }
}
