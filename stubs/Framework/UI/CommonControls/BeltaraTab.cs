// Stand-in for the oscilloscope host's UI widget library (Zalrotor.Scope.UI.CommonControls): the
// vertical tab strip (used inside the application framework's TabEx).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrotor.Scope.UI.CommonControls
{
    /// <summary>
    /// A column of tabs. Setting CurrentTab selects a tab; a click on a tab selects it and raises
    /// OnTabChange with the strip as sender.
    /// </summary>
    public class BeltaraTab : UserControl
    {
        public delegate void TabChange(object sender, EventArgs e);

        public event TabChange OnTabChange;

        /// <summary>One tab's caption.</summary>
        public class TabItem
        {
            internal TabItem(string p_strText) { Text = p_strText; }

            public string Text { get; private set; }
        }

        int m_nCurrentTab;

        /// <summary>Supplies the captions (set by the owner); called each time they are needed.</summary>
        internal Func<string[]> Captions = delegate { return new string[0]; };

        /// <summary>Told the new index when the selection changes (set by the owner).</summary>
        internal Action<int> Selected = delegate { };

        public BeltaraTab()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
        }

        public int CurrentTab
        {
            get { return m_nCurrentTab; }
            set
            {
                m_nCurrentTab = value;
                Selected(value);
                Invalidate();
            }
        }

        public TabItem[] TabText
        {
            get { return Array.ConvertAll(Captions(), s => new TabItem(s)); }
        }

        Rectangle TabBounds(int i, int n)
        {
            int h = n == 0 ? 0 : Math.Min(44, Height / n);
            return new Rectangle(0, i * h, Width, h);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            string[] strCaptions = Captions();
            for (int i = 0; i < strCaptions.Length; i++)
            {
                if (TabBounds(i, strCaptions.Length).Contains(e.Location))
                {
                    CurrentTab = i;
                    if (OnTabChange != null) OnTabChange(this, EventArgs.Empty);
                    return;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            string[] strCaptions = Captions();
            for (int i = 0; i < strCaptions.Length; i++)
            {
                Rectangle r = TabBounds(i, strCaptions.Length);
                ButtonFace.Paint(e.Graphics, new Rectangle(r.X + 2, r.Y + 2, r.Width - 2, r.Height - 3), Font, string.Empty,
                    strCaptions[i], null, null, false, i == m_nCurrentTab, Enabled, ContentAlignment.MiddleCenter);
            }
        }
    }
}
