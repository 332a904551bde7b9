// Stand-in for the oscilloscope host's UI widget library (Zalrotor.Scope.UI.CommonControls): the
// label, the separator line and the container panel.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zalrotor.Scope.UI.CommonControls
{
    /// <summary>A text label.</summary>
    public class BeltaraLabel : Label
    {
    }

    /// <summary>A container of host controls.</summary>
    public class BeltaraPanel : Panel
    {
    }

    /// <summary>A separator line drawn across (Horizontal) or down (Vertical) the control in LineColor.</summary>
    public class BeltaraLine : Control
    {
        Color m_objLineColor = Color.Gray;
        EnumLineDirection m_eLineDirection;
        EnumLineType m_eLineType;

        public BeltaraLine()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            Size = new Size(100, 1);
        }

        public Color LineColor
        {
            get { return m_objLineColor; }
            set { m_objLineColor = value; Invalidate(); }
        }

        public EnumLineDirection LineDirection
        {
            get { return m_eLineDirection; }
            set { m_eLineDirection = value; Invalidate(); }
        }

        public EnumLineType LineType
        {
            get { return m_eLineType; }
            set { m_eLineType = value; Invalidate(); }
        }

        /// <summary>The host's test-automation name of the line.</summary>
        public string SQEName { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Pen p = new Pen(m_objLineColor))
            {
                if (m_eLineType == EnumLineType.Dashed) p.DashStyle = DashStyle.Dash;
                if (m_eLineDirection == EnumLineDirection.Vertical)
                    e.Graphics.DrawLine(p, Width / 2, 0, Width / 2, Height - 1);
                else
                    e.Graphics.DrawLine(p, 0, Height / 2, Width - 1, Height / 2);
            }
        }
    }
}
