// Stand-in for the oscilloscope host's UI widget library (Zalrotor.Scope.UI.CommonControls): the
// drawing shared by its buttons (a rounded face with a caption line above the button text).
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zalrotor.Scope.UI.CommonControls
{
    internal static class ButtonFace
    {
        internal static readonly Color Face = Color.FromArgb(70, 70, 78);
        internal static readonly Color FacePressed = Color.FromArgb(110, 110, 120);
        internal static readonly Color FaceOn = Color.FromArgb(40, 96, 176);
        internal static readonly Color Border = Color.FromArgb(150, 150, 160);

        internal static GraphicsPath Rounded(Rectangle r, int radius)
        {
            GraphicsPath p = new GraphicsPath();
            int d = radius * 2;
            if (r.Width <= d || r.Height <= d)
            {
                p.AddRectangle(r);
                return p;
            }
            p.AddArc(r.X, r.Y, d, d, 180, 90);
            p.AddArc(r.Right - d, r.Y, d, d, 270, 90);
            p.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            p.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
            p.CloseFigure();
            return p;
        }

        /// <summary>
        /// Paints a button: the face (blue when checked, lighter while pressed), the caption on the
        /// first line and the button text below it (either may be empty), an image, or the Up/Down
        /// arrow named by VectorImageSource. Greyed when disabled.
        /// </summary>
        internal static void Paint(Graphics g, Rectangle r, Font font, string caption, string text, Image image,
            string vector, bool pressed, bool on, bool enabled, ContentAlignment align)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle face = new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1);
            using (GraphicsPath path = Rounded(face, 4))
            {
                using (Brush b = new SolidBrush(on ? FaceOn : (pressed ? FacePressed : Face)))
                    g.FillPath(b, path);
                using (Pen p = new Pen(on ? Color.FromArgb(120, 170, 240) : Border))
                    g.DrawPath(p, path);
            }
            Color fore = enabled ? Color.White : Color.FromArgb(130, 130, 130);
            caption = caption ?? string.Empty;
            text = text ?? string.Empty;

            if (image != null)
            {
                g.DrawImage(image, r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2);
            }
            else if (vector == "Up" || vector == "Down")
            {
                // a small arrow at the right end of the face
                int cx = r.Right - 12, cy = r.Y + r.Height / 2;
                Point[] pts = vector == "Up"
                    ? new[] { new Point(cx - 5, cy + 3), new Point(cx + 5, cy + 3), new Point(cx, cy - 3) }
                    : new[] { new Point(cx - 5, cy - 3), new Point(cx + 5, cy - 3), new Point(cx, cy + 3) };
                using (Brush b = new SolidBrush(fore)) g.FillPolygon(b, pts);
                r = new Rectangle(r.X, r.Y, r.Width - 20, r.Height);
            }

            TextFormatFlags h = TextFormatFlags.HorizontalCenter;
            if (align == ContentAlignment.MiddleLeft || align == ContentAlignment.TopLeft || align == ContentAlignment.BottomLeft)
                h = TextFormatFlags.Left;
            else if (align == ContentAlignment.MiddleRight || align == ContentAlignment.TopRight || align == ContentAlignment.BottomRight)
                h = TextFormatFlags.Right;
            TextFormatFlags flags = h | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix;
            Rectangle inner = Rectangle.Inflate(r, -3, -2);
            if (caption.Length > 0 && text.Length > 0)
            {
                Rectangle top = new Rectangle(inner.X, inner.Y, inner.Width, inner.Height / 2);
                Rectangle bottom = new Rectangle(inner.X, inner.Y + inner.Height / 2, inner.Width, inner.Height - inner.Height / 2);
                TextRenderer.DrawText(g, caption, font, top, fore, flags);
                TextRenderer.DrawText(g, text, font, bottom, enabled && !on ? Color.FromArgb(255, 230, 140) : fore, flags);
            }
            else
            {
                TextRenderer.DrawText(g, caption.Length > 0 ? caption : text, font, inner, fore, flags);
            }
        }
    }
}
