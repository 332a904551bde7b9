// Stand-in for the oscilloscope host's UI widget library (Zalrotor.Scope.UI.CommonControls): the
// push button, the latching radio button and the multi-select check button. Text holds the host's
// control id; the face shows Caption (a push button's as ButtonLabelOption says) and ButtonText.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrotor.Scope.UI.CommonControls
{
    /// <summary>A momentary push button; raises Click when clicked.</summary>
    public class BeltaraPushButton : Control
    {
        string m_strButtonText = string.Empty;
        string m_strCaption = string.Empty;
        string m_strVectorImageSource;
        Image m_objImage;
        bool m_bPressed;

        public BeltaraPushButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
            Size = new Size(64, 32);
        }

        public string ButtonText
        {
            get { return m_strButtonText; }
            set { m_strButtonText = value ?? string.Empty; Invalidate(); }
        }

        public string Caption
        {
            get { return m_strCaption; }
            set { m_strCaption = value ?? string.Empty; Invalidate(); }
        }

        public ButtonTypes ButtonMode { get; set; }
        public ButtonLabelOption ButtonLabel { get; set; }
        public ControlSizeOption SizeMode { get; set; }
        public FaceContentOption FaceContents { get; set; }

        public Image Image
        {
            get { return m_objImage; }
            set { m_objImage = value; Invalidate(); }
        }

        /// <summary>"Up" or "Down" draws an arrow on the face.</summary>
        public string VectorImageSource
        {
            get { return m_strVectorImageSource; }
            set { m_strVectorImageSource = value; Invalidate(); }
        }

        public string UICurrentStringValue { get; set; }
        public string UIParamID { get; set; }
        public int UIParamIndex { get; set; }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) { m_bPressed = true; Invalidate(); }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_bPressed = false;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool bLabel = ButtonLabel == 0 && m_strButtonText.Length == 0;
            ButtonFace.Paint(e.Graphics, ClientRectangle, Font, bLabel ? m_strCaption : string.Empty, m_strButtonText, m_objImage,
                m_strVectorImageSource, m_bPressed, false, Enabled, ContentAlignment.MiddleCenter);
        }
    }

    /// <summary>
    /// A latching button. Checking it, by a click or by code, unchecks the other radio buttons of
    /// the same parent (a button pad or a panel of choices); a click then raises Click.
    /// </summary>
    public class BeltaraRadioButton : Control
    {
        string m_strButtonText = string.Empty;
        string m_strCaption = string.Empty;
        string m_strVectorImageSource;
        bool m_bChecked;
        ContentAlignment m_eTextAlign = ContentAlignment.MiddleCenter;

        public event EventHandler CheckedChanged;

        public BeltaraRadioButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
            Size = new Size(64, 32);
        }

        public string ButtonText
        {
            get { return m_strButtonText; }
            set { m_strButtonText = value ?? string.Empty; Invalidate(); }
        }

        public string Caption
        {
            get { return m_strCaption; }
            set { m_strCaption = value ?? string.Empty; Invalidate(); }
        }

        public bool Checked
        {
            get { return m_bChecked; }
            set
            {
                if (m_bChecked == value) return;
                m_bChecked = value;
                Invalidate();
                if (value && Parent != null)
                {
                    foreach (Control c in Parent.Controls)
                    {
                        BeltaraRadioButton objOther = c as BeltaraRadioButton;
                        if (objOther != null && objOther != this) objOther.Checked = false;
                    }
                }
                if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            }
        }

        public ContentAlignment TextAlign
        {
            get { return m_eTextAlign; }
            set { m_eTextAlign = value; Invalidate(); }
        }

        public ControlSizeOption SizeMode { get; set; }

        public string VectorImageSource
        {
            get { return m_strVectorImageSource; }
            set { m_strVectorImageSource = value; Invalidate(); }
        }

        public object UICurrentNumericValue { get; set; }
        public string UICurrentStringValue { get; set; }
        public string UIParamID { get; set; }
        public int UIParamIndex { get; set; }

        protected override void OnClick(EventArgs e)
        {
            Checked = true;
            base.OnClick(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ButtonFace.Paint(e.Graphics, ClientRectangle, Font, m_strCaption, m_strButtonText, null,
                m_strVectorImageSource, false, m_bChecked, Enabled, m_eTextAlign);
        }
    }

    /// <summary>A toggle button of a multi-select pad. Click is raised before the button toggles.</summary>
    public class BeltaraCheckButton : Control
    {
        string m_strButtonText = string.Empty;
        bool m_bChecked;

        public BeltaraCheckButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
            Size = new Size(64, 32);
        }

        public string ButtonText
        {
            get { return m_strButtonText; }
            set { m_strButtonText = value ?? string.Empty; Invalidate(); }
        }

        public bool Checked
        {
            get { return m_bChecked; }
            set { m_bChecked = value; Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Checked = !m_bChecked;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ButtonFace.Paint(e.Graphics, ClientRectangle, Font, string.Empty, m_strButtonText, null, null, false,
                m_bChecked, Enabled, ContentAlignment.MiddleCenter);
        }
    }
}
