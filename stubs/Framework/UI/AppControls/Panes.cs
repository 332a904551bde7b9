// Stand-in for the oscilloscope host's application framework controls
// (Zalrotor.Scope.Applications.UI.CommonControls): the navigation pane base, the tab page panel,
// the tabbed pane and the application label.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;

namespace Zalrotor.Scope.Applications.UI.CommonControls
{
    /// <summary>A pane shown in the content area of an application control window when its tab is active.</summary>
    public class NavigationBasePane : UserControl
    {
        public NavigationBasePane()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }

    /// <summary>One page of a TabEx.</summary>
    public class BeltaraPanelEx : Panel
    {
    }

    /// <summary>
    /// A tabbed pane: a column of tabs (the BeltaraTab) at its left and one page per child panel,
    /// in the order the panels were added; only the page of the current tab is shown. The tab
    /// captions come from Tabs or, when that is null, from the pages' Text (or Name).
    /// </summary>
    public class TabEx : UserControl
    {
        const int TAB_WIDTH = 96;

        readonly BeltaraTab m_objTab = new BeltaraTab();
        readonly List<Control> m_objPages = new List<Control>();
        string[] m_strTabs;

        public TabEx()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            m_objTab.Bounds = new Rectangle(0, 0, TAB_WIDTH, Height);
            m_objTab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            m_objTab.Captions = new Func<string[]>(Captions);
            m_objTab.Selected = new Action<int>(ShowPage);
            Controls.Add(m_objTab);
        }

        public BeltaraTab BeltaraTab
        {
            get { return m_objTab; }
        }

        /// <summary>The tab captions (each item's text), one per page.</summary>
        public IEnumerator Tabs
        {
            get { return m_strTabs == null ? null : m_strTabs.GetEnumerator(); }
            set
            {
                if (value == null)
                {
                    m_strTabs = null;
                }
                else
                {
                    List<string> objTabs = new List<string>();
                    value.Reset();
                    while (value.MoveNext()) objTabs.Add(Convert.ToString(value.Current));
                    m_strTabs = objTabs.ToArray();
                }
                m_objTab.Invalidate();
            }
        }

        string[] Captions()
        {
            string[] strCaptions = new string[m_objPages.Count];
            for (int i = 0; i < strCaptions.Length; i++)
                strCaptions[i] = m_strTabs != null && i < m_strTabs.Length ? m_strTabs[i] : PageCaption(m_objPages[i]);
            return strCaptions;
        }

        /// <summary>
        /// A page's caption: the part of its id Text before the final ":Panel"
        /// ("PWR:Config:Deskew:Static:Panel" gives "Static"), else its Name in words
        /// ("m_powerDevicePanel" gives "Power Device", "m_BHAnalysisPanel" "BH Analysis").
        /// </summary>
        static string PageCaption(Control p_objPage)
        {
            string[] strParts = (p_objPage.Text ?? string.Empty).Split(':');
            if (strParts.Length >= 2) return strParts[strParts.Length - 2];
            if (strParts[0].Length > 0) return strParts[0];

            string strName = p_objPage.Name ?? string.Empty;
            if (strName.StartsWith("m_")) strName = strName.Substring(2);
            if (strName.StartsWith("obj")) strName = strName.Substring(3);
            if (strName.EndsWith("Panel")) strName = strName.Substring(0, strName.Length - 5);
            StringBuilder objWords = new StringBuilder();
            for (int i = 0; i < strName.Length; i++)
            {
                if (i > 0 && char.IsUpper(strName[i]) && (char.IsLower(strName[i - 1])
                    || i + 1 < strName.Length && char.IsLower(strName[i + 1]) && char.IsUpper(strName[i - 1])))
                    objWords.Append(' ');
                objWords.Append(i == 0 ? char.ToUpper(strName[i]) : strName[i]);
            }
            return objWords.ToString();
        }

        void ShowPage(int p_nIndex)
        {
            for (int i = 0; i < m_objPages.Count; i++) m_objPages[i].Visible = i == p_nIndex;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == m_objTab) return;
            m_objPages.Add(e.Control);
            e.Control.Visible = m_objPages.Count - 1 == m_objTab.CurrentTab;
            m_objTab.Invalidate();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            m_objPages.Remove(e.Control);
            m_objTab.Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            m_objTab.Height = Height;
        }
    }

    /// <summary>Font styles of BeltaraAppLabel.</summary>
    public enum AppFonts
    {
        Bold = 0
    }

    /// <summary>A label of the application framework.</summary>
    public class BeltaraAppLabel : Label
    {
        AppFonts m_eFontType;

        public AppFonts FontType
        {
            get { return m_eFontType; }
            set
            {
                m_eFontType = value;
                if (value == AppFonts.Bold) Font = new Font(Font, FontStyle.Bold);
            }
        }

        public string LabelText
        {
            get { return Text; }
            set { Text = value; }
        }

        public ContentAlignment LabelTextAlign
        {
            get { return TextAlign; }
            set { TextAlign = value; }
        }
    }
}
