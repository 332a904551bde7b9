// Stand-in for the oscilloscope host's application framework controls
// (Zalrotor.Scope.Applications.UI.CommonControls): the application control window with its
// navigation tabs, content area, sequencer buttons and progress text.
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.Interface;

namespace Zalrotor.Scope.Applications.UI.CommonControls
{
    /// <summary>
    /// The Recalc / Single / Run / Clear buttons. A click on Recalc, Single or Run turns that
    /// button into Stop and raises OnAppSeqCtrlRunBtnClick with its name; a click on Stop raises
    /// it with "Stop". Clear raises OnAppSeqCtrlClearBtnClick. SetDefaults puts the buttons back.
    /// </summary>
    public class AppSequencerControl : UserControl
    {
        public class ClickArgAppSeqCtrl : EventArgs
        {
            internal ClickArgAppSeqCtrl(string p_strItemName) { ItemName = p_strItemName; }

            public string ItemName { get; private set; }
        }

        public delegate void AppSeqCtrlRunBtnClick(object sender, ClickArgAppSeqCtrl e);
        public delegate void AppSeqCtrlClearBtnClick(object sender, ClickArgAppSeqCtrl e);

        public event AppSeqCtrlRunBtnClick OnAppSeqCtrlRunBtnClick;
        public event AppSeqCtrlClearBtnClick OnAppSeqCtrlClearBtnClick;

        static readonly string[] s_strModes = { "Recalc", "Single", "Run" };

        readonly BeltaraPushButton[] m_objButtons = new BeltaraPushButton[3];
        readonly BeltaraPushButton m_objClearButton = new BeltaraPushButton();
        string m_strRunningMode;

        public AppSequencerControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(88, 184);
            for (int i = 0; i < m_objButtons.Length; i++)
            {
                m_objButtons[i] = new BeltaraPushButton();
                m_objButtons[i].ButtonText = s_strModes[i];
                m_objButtons[i].Name = s_strModes[i];
                m_objButtons[i].Bounds = new Rectangle(4, 4 + i * 44, 80, 38);
                m_objButtons[i].Click += new EventHandler(SequenceButton_Click);
                Controls.Add(m_objButtons[i]);
            }
            m_objClearButton.ButtonText = "Clear";
            m_objClearButton.Bounds = new Rectangle(4, 4 + 3 * 44, 80, 38);
            m_objClearButton.Click += new EventHandler(ClearButton_Click);
            Controls.Add(m_objClearButton);
        }

        public BeltaraPushButton RecalcBtnHandle { get { return m_objButtons[0]; } }
        public BeltaraPushButton SingleBtnHandle { get { return m_objButtons[1]; } }
        public BeltaraPushButton RunBtnHandle { get { return m_objButtons[2]; } }

        /// <summary>Shows the run in the given mode ("Recalc", "Single" or "Run"): its button becomes Stop.</summary>
        public void StartSequencing(string p_strMode)
        {
            m_strRunningMode = p_strMode;
            for (int i = 0; i < m_objButtons.Length; i++)
                m_objButtons[i].ButtonText = s_strModes[i] == p_strMode ? "Stop" : s_strModes[i];
        }

        /// <summary>Back to the idle state: every button shows its mode and can be clicked.</summary>
        public void SetDefaults()
        {
            m_strRunningMode = null;
            for (int i = 0; i < m_objButtons.Length; i++)
            {
                m_objButtons[i].ButtonText = s_strModes[i];
                m_objButtons[i].Enabled = true;
            }
        }

        void SequenceButton_Click(object sender, EventArgs e)
        {
            string strMode = ((BeltaraPushButton)sender).Name;
            string strItem;
            if (m_strRunningMode == strMode)
            {
                strItem = "Stop";
            }
            else
            {
                StartSequencing(strMode);
                strItem = strMode;
            }
            if (OnAppSeqCtrlRunBtnClick != null) OnAppSeqCtrlRunBtnClick(this, new ClickArgAppSeqCtrl(strItem));
        }

        void ClearButton_Click(object sender, EventArgs e)
        {
            if (OnAppSeqCtrlClearBtnClick != null) OnAppSeqCtrlClearBtnClick(this, new ClickArgAppSeqCtrl("Clear"));
        }
    }

    /// <summary>
    /// The column of tab buttons of an application control window ("NAVIGATION_PANEL1" to
    /// "NAVIGATION_PANEL5"). A click, or SendClickEvent, makes the window show that tab's pane.
    /// </summary>
    public class NavigationPanel : UserControl
    {
        public class ClickArgNavPanel : EventArgs
        {
            internal ClickArgNavPanel(string p_strItemName) { ItemName = p_strItemName; }

            public string ItemName { get; private set; }
        }

        internal const int TABS = 5;
        internal const string ITEM = "NAVIGATION_PANEL";

        readonly BeltaraRadioButton[] m_objTabButtons = new BeltaraRadioButton[TABS];
        readonly bool[] m_bTabShown = new bool[TABS];

        /// <summary>Receives the tab clicks (set by the control window).</summary>
        internal Action<object, ClickArgNavPanel> Clicked = delegate { };

        public NavigationPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(96, 248);
            for (int i = 0; i < TABS; i++)
            {
                BeltaraRadioButton b = new BeltaraRadioButton();
                b.Name = ITEM + (i + 1);
                b.Bounds = new Rectangle(4, 4 + i * 48, 88, 42);
                b.Click += new EventHandler(TabButton_Click);
                m_objTabButtons[i] = b;
                Controls.Add(b);
            }
            m_objTabButtons[0].Checked = true;
            NumberOfTabs = 4;
        }

        /// <summary>Shows the first n tab buttons and hides the others.</summary>
        public int NumberOfTabs
        {
            get
            {
                int n = 0;
                while (n < TABS && TabButton(n + 1)) n++;
                return n;
            }
            set
            {
                for (int i = 1; i <= TABS; i++) SetTabButton(i, i <= value);
            }
        }

        public string Tab3Caption { get { return TabCaption(3); } set { SetTabCaption(3, value); } }
        public string Tab4Caption { get { return TabCaption(4); } set { SetTabCaption(4, value); } }
        public string Tab5Caption { get { return TabCaption(5); } set { SetTabCaption(5, value); } }
        public bool TabButton4 { get { return TabButton(4); } set { SetTabButton(4, value); } }
        public bool TabButton5 { get { return TabButton(5); } set { SetTabButton(5, value); } }

        /// <summary>Acts as if the user had clicked the tab p_strItemName.</summary>
        public void SendClickEvent(object sender, string p_strItemName)
        {
            Select(p_strItemName);
            Clicked(sender, new ClickArgNavPanel(p_strItemName));
        }

        internal string TabCaption(int p_nTab)
        {
            return m_objTabButtons[p_nTab - 1].ButtonText;
        }

        internal void SetTabCaption(int p_nTab, string p_strCaption)
        {
            m_objTabButtons[p_nTab - 1].ButtonText = p_strCaption;
        }

        internal bool TabButton(int p_nTab)
        {
            return m_bTabShown[p_nTab - 1];
        }

        internal void SetTabButton(int p_nTab, bool p_bVisible)
        {
            m_bTabShown[p_nTab - 1] = p_bVisible;
            m_objTabButtons[p_nTab - 1].Visible = p_bVisible;
        }

        /// <summary>Shows the tab p_strItemName as the active one.</summary>
        internal void Select(string p_strItemName)
        {
            foreach (BeltaraRadioButton b in m_objTabButtons) b.Checked = b.Name == p_strItemName;
        }

        void TabButton_Click(object sender, EventArgs e)
        {
            Clicked(sender, new ClickArgNavPanel(((Control)sender).Name));
        }
    }

    /// <summary>
    /// An application's control window: a title bar (gripper, application name, close button), the
    /// navigation tabs at the left, the content area showing the pane of the active tab, and at the
    /// right the sequencer buttons with the progress text. The constructor calls InitApplicationGUI,
    /// where the application creates its panes and assigns them with SetTab1Panel..SetTab4Panel;
    /// then the first tab is shown.
    /// </summary>
    public class BeltaraApplicationCW : UserControl
    {
        // The content area also spans the sequencer column, whose buttons sit below the row the
        // application puts at the top of the content (the measurement-sources table).
        const int TITLE = 26, NAV = 96, PANE_W = 816, CONTENT_W = 908, CONTENT_H = 252, SEQ_Y = TITLE + 72;

        protected Panel m_objCWWithTitleControl;
        protected Panel m_objResultsPanel;
        protected Control m_objGripper;
        protected BeltaraPushButton m_objControlWindowCloseButton;
        protected NavigationPanel m_objNavigationPanel;

        readonly AppSequencerControl m_objSequencer = new AppSequencerControl();
        readonly Label m_objTitle = new Label();
        readonly Label m_objProgress = new Label();
        readonly NavigationBasePane[] m_objPanes = new NavigationBasePane[NavigationPanel.TABS];
        NavigationBasePane m_objShownPane;
        string m_strApplicationName = string.Empty;
        string m_strActiveNavigationState = NavigationPanel.ITEM + "1";

        public BeltaraApplicationCW()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(NAV + CONTENT_W, SEQ_Y + 232);

            m_objGripper = new Control();
            m_objGripper.Bounds = new Rectangle(4, 5, 36, 16);
            m_objGripper.Paint += new PaintEventHandler(Gripper_Paint);

            m_objTitle.Bounds = new Rectangle(48, 0, NAV + PANE_W - 48, TITLE);
            m_objTitle.TextAlign = ContentAlignment.MiddleLeft;
            m_objTitle.Font = new Font(Font, FontStyle.Bold);
            m_objTitle.BackColor = Color.Transparent;

            m_objControlWindowCloseButton = new BeltaraPushButton();
            m_objControlWindowCloseButton.ButtonText = "X";
            m_objControlWindowCloseButton.Bounds = new Rectangle(Width - 28, 2, 24, 22);
            m_objControlWindowCloseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_objControlWindowCloseButton.Click += delegate { Visible = false; };

            m_objNavigationPanel = new NavigationPanel();
            m_objNavigationPanel.Bounds = new Rectangle(0, TITLE, NAV, CONTENT_H);
            m_objNavigationPanel.Clicked = delegate(object sender, NavigationPanel.ClickArgNavPanel e) { ShowNavigationPanel(sender, e); };

            m_objCWWithTitleControl = new Panel();
            m_objCWWithTitleControl.Bounds = new Rectangle(NAV, TITLE, CONTENT_W, CONTENT_H);

            m_objResultsPanel = new Panel();
            m_objResultsPanel.Visible = false;

            m_objSequencer.Location = new Point(NAV + PANE_W + 2, SEQ_Y);

            m_objProgress.Bounds = new Rectangle(NAV + PANE_W + 2, SEQ_Y + m_objSequencer.Height + 4, CONTENT_W - PANE_W - 4, 40);
            m_objProgress.BackColor = Color.Transparent;
            m_objProgress.Visible = false;

            // the first added lies on top: the sequencer column over the content area
            Controls.AddRange(new Control[] { m_objSequencer, m_objProgress, m_objGripper, m_objTitle,
                m_objControlWindowCloseButton, m_objNavigationPanel, m_objCWWithTitleControl, m_objResultsPanel });
            Tab1Caption = "Tab1";
            Tab2Caption = "Tab2";
            Tab3Caption = "Tab3";
            Tab4Caption = "Tab4";
            Tab5Caption = "Tab5";

            InitApplicationGUI();
            ShowPane(1);
        }

        /// <summary>Where the application builds its panes and assigns them to the tabs.</summary>
        public virtual void InitApplicationGUI()
        {
        }

        public virtual bool IsAppCW
        {
            get { return false; }
        }

        /// <summary>The help file and topic of the window; the base has none.</summary>
        public virtual void ReturnHelpInformation(out string p_strHelpFileName, out string p_ContextID)
        {
            p_strHelpFileName = string.Empty;
            p_ContextID = string.Empty;
        }

        /// <summary>F1 opens the help topic the application names, through the host's main window.</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData != Keys.F1) return base.ProcessDialogKey(keyData);
            string strHelpFile, strContextID;
            ReturnHelpInformation(out strHelpFile, out strContextID);
            for (Form f = FindForm(); f != null; f = f.Owner)
            {
                IBeltaraScope objScope = f as IBeltaraScope;
                if (objScope != null)
                {
                    objScope.ShowHelpByContextID(strHelpFile, strContextID);
                    break;
                }
            }
            return true;
        }

        /// <summary>Makes the clicked tab ("NAVIGATION_PANELn") the active one and shows its pane.</summary>
        public virtual void ShowNavigationPanel(object sender, NavigationPanel.ClickArgNavPanel e)
        {
            int nTab;
            if (!e.ItemName.StartsWith(NavigationPanel.ITEM)
                || !int.TryParse(e.ItemName.Substring(NavigationPanel.ITEM.Length), out nTab)
                || nTab < 1 || nTab > NavigationPanel.TABS)
                return;
            ShowPane(nTab);
        }

        void ShowPane(int p_nTab)
        {
            m_strActiveNavigationState = NavigationPanel.ITEM + p_nTab;
            m_objNavigationPanel.Select(m_strActiveNavigationState);
            NavigationBasePane objPane = m_objPanes[p_nTab - 1];
            if (objPane == m_objShownPane) return;
            m_objCWWithTitleControl.SuspendLayout();
            if (m_objShownPane != null) m_objCWWithTitleControl.Controls.Remove(m_objShownPane);
            m_objShownPane = objPane;
            if (objPane != null)
            {
                objPane.Bounds = new Rectangle(0, 0, PANE_W, CONTENT_H);
                m_objCWWithTitleControl.Controls.Add(objPane);
                objPane.SendToBack();
                objPane.Visible = true;
            }
            m_objCWWithTitleControl.ResumeLayout();
        }

        public void SetTab1Panel(NavigationBasePane p_objPane) { m_objPanes[0] = p_objPane; }
        public void SetTab2Panel(NavigationBasePane p_objPane) { m_objPanes[1] = p_objPane; }
        public void SetTab3Panel(NavigationBasePane p_objPane) { m_objPanes[2] = p_objPane; }
        public void SetTab4Panel(NavigationBasePane p_objPane) { m_objPanes[3] = p_objPane; }

        public AppSequencerControl AppSequencerControl
        {
            get { return m_objSequencer; }
        }

        /// <summary>"NAVIGATION_PANELn" of the tab shown.</summary>
        public string ActiveNavigationState
        {
            get { return m_strActiveNavigationState; }
        }

        public string ApplicationName
        {
            get { return m_strApplicationName; }
            set { m_strApplicationName = value ?? string.Empty; m_objTitle.Text = m_strApplicationName; }
        }

        /// <summary>Number of navigation tabs shown.</summary>
        public int NavigationStates
        {
            get { return m_objNavigationPanel.NumberOfTabs; }
            set { m_objNavigationPanel.NumberOfTabs = value; }
        }

        public string Tab1Caption { get { return m_objNavigationPanel.TabCaption(1); } set { m_objNavigationPanel.SetTabCaption(1, value); } }
        public string Tab2Caption { get { return m_objNavigationPanel.TabCaption(2); } set { m_objNavigationPanel.SetTabCaption(2, value); } }
        public string Tab3Caption { get { return m_objNavigationPanel.TabCaption(3); } set { m_objNavigationPanel.SetTabCaption(3, value); } }
        public string Tab4Caption { get { return m_objNavigationPanel.TabCaption(4); } set { m_objNavigationPanel.SetTabCaption(4, value); } }
        public string Tab5Caption { get { return m_objNavigationPanel.TabCaption(5); } set { m_objNavigationPanel.SetTabCaption(5, value); } }
        public bool TabButton1 { get { return m_objNavigationPanel.TabButton(1); } set { m_objNavigationPanel.SetTabButton(1, value); } }
        public bool TabButton2 { get { return m_objNavigationPanel.TabButton(2); } set { m_objNavigationPanel.SetTabButton(2, value); } }
        public bool TabButton3 { get { return m_objNavigationPanel.TabButton(3); } set { m_objNavigationPanel.SetTabButton(3, value); } }
        public bool TabButton4 { get { return m_objNavigationPanel.TabButton(4); } set { m_objNavigationPanel.SetTabButton(4, value); } }
        public bool TabButton5 { get { return m_objNavigationPanel.TabButton(5); } set { m_objNavigationPanel.SetTabButton(5, value); } }

        /// <summary>The small progress indicator under the sequencer buttons.</summary>
        public bool SmallProgressControlVisible
        {
            get { return m_objProgress.Visible; }
            set { m_objProgress.Visible = value; }
        }

        public string SmallProgressControlText
        {
            get { return m_objProgress.Text; }
            set { m_objProgress.Text = value; }
        }

        void Gripper_Paint(object sender, PaintEventArgs e)
        {
            using (Pen p = new Pen(Color.FromArgb(150, 150, 160)))
                for (int y = 3; y < m_objGripper.Height - 2; y += 4)
                    e.Graphics.DrawLine(p, 2, y, m_objGripper.Width - 3, y);
        }
    }
}
