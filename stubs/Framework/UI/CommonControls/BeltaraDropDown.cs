// Stand-in for the oscilloscope host's UI widget library (Zalrotor.Scope.UI.CommonControls): the
// drop-down list with its caption.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrotor.Scope.UI.CommonControls
{
    /// <summary>
    /// A caption above a list of items. When the user picks an item, SelectedIndex follows and
    /// ChangeString (item text) and ChangeValue (index) are raised; setting SelectedIndex or Items
    /// from code raises nothing.
    /// </summary>
    public class BeltaraDropDown : UserControl
    {
        readonly Label m_objCaption = new Label();
        readonly ComboBox m_objCombo = new ComboBox();
        string[] m_strItems = new string[0];
        long m_lSelectedIndex;

        public event ChangeStringHandler ChangeString;
        public event ChangeValueHandler ChangeValue;

        public BeltaraDropDown()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            m_objCaption.TextAlign = ContentAlignment.BottomLeft;
            m_objCaption.BackColor = Color.Transparent;
            m_objCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            m_objCombo.SelectionChangeCommitted += new EventHandler(Combo_SelectionChangeCommitted);
            Controls.Add(m_objCaption);
            Controls.Add(m_objCombo);
            Size = new Size(96, 44);
        }

        public string Caption
        {
            get { return m_objCaption.Text; }
            set { m_objCaption.Text = value; LayoutParts(); }
        }

        public string[] Items
        {
            get { return m_strItems; }
            set
            {
                m_strItems = value ?? new string[0];
                m_objCombo.Items.Clear();
                m_objCombo.Items.AddRange(m_strItems);
                ShowSelection();
            }
        }

        /// <summary>Index of the chosen item; may be set before the items are.</summary>
        public long SelectedIndex
        {
            get { return m_lSelectedIndex; }
            set { m_lSelectedIndex = value; ShowSelection(); }
        }

        public CaptionSourceOption CaptionSource { get; set; }
        public CaptionSourceOption ListItemSource { get; set; }
        public ControlSizeOption SizeMode { get; set; }
        public long UICurrentEnum { get; set; }
        public long UICurrentEnumIndex { get; set; }
        public object UICurrentNumericValue { get; set; }
        public string UICurrentStringValue { get; set; }
        public string UIParamID { get; set; }
        public int UIParamIndex { get; set; }

        void ShowSelection()
        {
            m_objCombo.SelectedIndex = m_lSelectedIndex >= 0 && m_lSelectedIndex < m_strItems.Length ? (int)m_lSelectedIndex : -1;
        }

        void Combo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (m_objCombo.SelectedIndex < 0) return;
            m_lSelectedIndex = m_objCombo.SelectedIndex;
            if (ChangeString != null) ChangeString(this, m_strItems[m_lSelectedIndex]);
            if (ChangeValue != null) ChangeValue(this, m_lSelectedIndex);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutParts();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            m_objCaption.ForeColor = Enabled ? ForeColor : SystemColors.GrayText;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutParts();
        }

        void LayoutParts()
        {
            int nCaption = string.IsNullOrEmpty(m_objCaption.Text) ? 0 : Math.Max(0, Math.Min(Font.Height + 2, Height - m_objCombo.Height));
            m_objCaption.Visible = nCaption > 0;
            m_objCaption.SetBounds(0, 0, Width, nCaption);
            m_objCombo.SetBounds(0, nCaption, Width, m_objCombo.Height);
        }
    }
}
