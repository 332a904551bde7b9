// Stand-in for the oscilloscope host's control windows (Zalrotor.Scope.UI.ControlWindows): the
// overlay window that applications derive their pop-up windows from, and the captioned frame panel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;

namespace Zalrotor.Scope.UI.ControlWindows
{
    /// <summary>Width of a ControlWindowPanel's caption bar.</summary>
    public enum CaptionBarWidthEnum
    {
        Normal = 0, Default = Normal,
        Full = 1, Horz_Wide = Full,
        Single = 2,
        VAR = 3,
        OptionControl = 4
    }

    /// <summary>
    /// A borderless pop-up window with a close button and a gripper; dragging the gripper or the
    /// window's background moves it. The close button calls OnCloseButtonClick.
    /// </summary>
    public class OverlayControlWindowBase : Form
    {
        protected BeltaraPushButton m_objOCWCloseButton;
        protected Control m_objCWGripper;
        Point m_objDragStart;
        bool m_bDragging;

        public OverlayControlWindowBase()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;

            m_objCWGripper = new Control();
            m_objCWGripper.Location = new Point(8, 8);
            m_objCWGripper.Size = new Size(40, 16);
            m_objCWGripper.Cursor = Cursors.SizeAll;
            m_objCWGripper.Paint += new PaintEventHandler(Gripper_Paint);
            HookDrag(m_objCWGripper);
            HookDrag(this);

            m_objOCWCloseButton = new BeltaraPushButton();
            m_objOCWCloseButton.ButtonText = "X";
            m_objOCWCloseButton.Size = new Size(24, 24);
            m_objOCWCloseButton.Location = new Point(Width - 32, 8);
            m_objOCWCloseButton.Click += new EventHandler(CloseButton_Click);

            Controls.Add(m_objCWGripper);
            Controls.Add(m_objOCWCloseButton);
        }

        /// <summary>What the close button does; the base hides the window (ends it when modal).</summary>
        protected virtual void OnCloseButtonClick(object p_objCloseButton, EventArgs p_objEventArg)
        {
            if (Modal) DialogResult = DialogResult.Cancel;
            else Hide();
        }

        /// <summary>The help file and topic of the window; the base has none.</summary>
        public virtual void OCWHelpInformation(out string p_strHelpFileName, out string p_ContextID)
        {
            p_strHelpFileName = string.Empty;
            p_ContextID = string.Empty;
        }

        /// <summary>A window whose place was never set opens in the middle of the screen.</summary>
        protected override void OnLoad(EventArgs e)
        {
            if (Location == Point.Empty)
            {
                Rectangle screen = Screen.PrimaryScreen.WorkingArea;
                Location = new Point(screen.X + (screen.Width - Width) / 2, screen.Y + (screen.Height - Height) / 2);
            }
            base.OnLoad(e);
        }

        /// <summary>Hiding a modal window ends its dialog, as on Windows; Mono ends it so but leaves the windows behind
        /// disabled until the close events, which setting DialogResult raises.</summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible && Modal && DialogResult == DialogResult.None) DialogResult = DialogResult.Cancel;
        }

        void CloseButton_Click(object sender, EventArgs e)
        {
            OnCloseButtonClick(sender, e);
        }

        void HookDrag(Control p_objControl)
        {
            p_objControl.MouseDown += delegate(object sender, MouseEventArgs e)
            {
                if (e.Button != MouseButtons.Left) return;
                m_bDragging = true;
                m_objDragStart = ((Control)sender).PointToScreen(e.Location);
            };
            p_objControl.MouseMove += delegate(object sender, MouseEventArgs e)
            {
                if (!m_bDragging) return;
                Point p = ((Control)sender).PointToScreen(e.Location);
                Location = new Point(Location.X + p.X - m_objDragStart.X, Location.Y + p.Y - m_objDragStart.Y);
                m_objDragStart = p;
            };
            p_objControl.MouseUp += delegate { m_bDragging = false; };
        }

        void Gripper_Paint(object sender, PaintEventArgs e)
        {
            using (Pen p = new Pen(Color.FromArgb(150, 150, 160)))
                for (int y = 3; y < m_objCWGripper.Height - 2; y += 4)
                    e.Graphics.DrawLine(p, 2, y, m_objCWGripper.Width - 3, y);
        }

        /// <summary>A window has nothing behind it to show through: a transparent one is filled with the window colour.</summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (BackColor.A < 255)
            {
                using (Brush b = new SolidBrush(SystemColors.Control)) e.Graphics.FillRectangle(b, ClientRectangle);
                return;
            }
            base.OnPaintBackground(e);
        }
    }

    /// <summary>A framed panel with a caption bar at its top (the caption text on a darker bar).</summary>
    public class ControlWindowPanel : Panel
    {
        string m_strCaption = string.Empty;
        CaptionBarWidthEnum m_eCaptionBarWidth;
        bool m_bShowDropShadow;
        // Each child's distance to the bottom. Mono's layout leaves a hidden child where it is when the panel is resized
        // (.NET moves it too), then measures its distance from there: a bottom-anchored child shown later is out of place
        // (the source configuration's probe-type buttons). The panel places the hidden ones itself.
        readonly Dictionary<Control, int> m_objBottomDistance = new Dictionary<Control, int>();

        public ControlWindowPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            EventHandler measure = delegate(object sender, EventArgs a)
            {
                m_objBottomDistance[(Control)sender] = ClientSize.Height - ((Control)sender).Bottom;
            };
            e.Control.LocationChanged += measure;
            e.Control.SizeChanged += measure;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            foreach (Control c in Controls)
                if (!c.Visible && (c.Anchor & (AnchorStyles.Top | AnchorStyles.Bottom)) == AnchorStyles.Bottom && m_objBottomDistance.ContainsKey(c))
                    c.Top = ClientSize.Height - m_objBottomDistance[c] - c.Height;
            base.OnLayout(e);
        }

        public string Caption
        {
            get { return m_strCaption; }
            set { m_strCaption = value ?? string.Empty; Invalidate(); }
        }

        public CaptionBarWidthEnum CaptionBarWidth
        {
            get { return m_eCaptionBarWidth; }
            set { m_eCaptionBarWidth = value; Invalidate(); }
        }

        public bool ShowDropShadow
        {
            get { return m_bShowDropShadow; }
            set { m_bShowDropShadow = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int nShadow = m_bShowDropShadow ? 3 : 0;
            Rectangle frame = new Rectangle(0, 0, Width - 1 - nShadow, Height - 1 - nShadow);
            if (nShadow > 0)
                using (Brush b = new SolidBrush(Color.FromArgb(20, 20, 24)))
                {
                    g.FillRectangle(b, nShadow, frame.Bottom + 1, frame.Width, nShadow);
                    g.FillRectangle(b, frame.Right + 1, nShadow, nShadow, frame.Height);
                }
            using (Pen p = new Pen(Color.FromArgb(150, 150, 160))) g.DrawRectangle(p, frame);
            if (m_strCaption.Length == 0) return;

            Size text = TextRenderer.MeasureText(m_strCaption, Font);
            int w = m_eCaptionBarWidth == CaptionBarWidthEnum.Full ? frame.Width : Math.Min(frame.Width, text.Width + 24);
            Rectangle bar = new Rectangle(frame.X, frame.Y, w, text.Height + 6);
            using (Brush b = new SolidBrush(Color.FromArgb(64, 64, 96))) g.FillRectangle(b, bar);
            TextRenderer.DrawText(g, m_strCaption, Font, bar, Color.White, TextFormatFlags.VerticalCenter | TextFormatFlags.Left
                | TextFormatFlags.NoPrefix);
        }
    }
}
