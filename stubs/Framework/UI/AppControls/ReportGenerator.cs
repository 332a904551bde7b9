// Stand-in for the oscilloscope host's report generator panel (Zalrotor.Scope.Applications.UI.CommonControls
// BeltaraReportGenerator with its GenerateReport and ReportLayout parts): the Report tab's UI where
// the user picks the template, layout and report files and asks for a new/edited template or
// layout, or to generate, load or print the report. The work itself is done by the application,
// which handles the events.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Zalrotor.Scope.Applications.UI.CommonControls
{
    /// <summary>Names the button that was pressed ("OnGenerateRptBtnClick" etc.).</summary>
    public class ReportGeneratorEventArgs : EventArgs
    {
        internal ReportGeneratorEventArgs(string p_strName) { Name = p_strName; }

        public string Name { get; private set; }
    }

    /// <summary>
    /// A file path chosen in a text box: typed or browsed. A chosen file that does not exist reads
    /// back as the error message.
    /// </summary>
    internal class FileChooser
    {
        internal readonly TextBox Box = new TextBox();
        internal string ErrorMsg;
        internal Func<string> Filter = delegate { return "All files (*.*)|*.*"; };

        internal FileChooser(Control p_objParent, int p_nTop, string p_strLabel)
        {
            Label objLabel = new Label();
            objLabel.Text = p_strLabel;
            objLabel.Bounds = new Rectangle(6, p_nTop + 3, 80, 18);
            objLabel.BackColor = Color.Transparent;
            Box.Bounds = new Rectangle(88, p_nTop, 420, 20);
            Box.Leave += delegate { Check(); };
            Button objBrowse = new Button();
            objBrowse.Text = "Browse...";
            objBrowse.Bounds = new Rectangle(514, p_nTop - 1, 84, 23);
            objBrowse.Click += delegate
            {
                using (OpenFileDialog objDialog = new OpenFileDialog())
                {
                    objDialog.Filter = Filter();
                    objDialog.CheckFileExists = false;
                    if (objDialog.ShowDialog(p_objParent.FindForm()) == DialogResult.OK)
                    {
                        Box.Text = objDialog.FileName;
                        Check();
                    }
                }
            };
            p_objParent.Controls.AddRange(new Control[] { objLabel, Box, objBrowse });
        }

        internal string Path
        {
            get { return Box.Text; }
            set { Box.Text = value; }
        }

        void Check()
        {
            if (Box.Text.Length > 0 && Box.Text != ErrorMsg && !File.Exists(Box.Text)) Box.Text = ErrorMsg;
        }

        internal static Button AddButton(Control p_objParent, int p_nLeft, int p_nTop, string p_strText, EventHandler p_objClick)
        {
            Button objButton = new Button();
            objButton.Text = p_strText;
            objButton.Bounds = new Rectangle(p_nLeft, p_nTop, 96, 28);
            objButton.Click += p_objClick;
            p_objParent.Controls.Add(objButton);
            return objButton;
        }
    }

    /// <summary>The report part: the report's file and the Generate / Load / Print buttons.</summary>
    public class GenerateReport
    {
        public delegate void ReportGeneratorEventChanged(object sender, ReportGeneratorEventArgs e);

        public event ReportGeneratorEventChanged OnReportGeneratorEventChanged;

        readonly FileChooser m_objFile;

        internal GenerateReport(Control p_objPage, Func<string> p_objFilter)
        {
            m_objFile = new FileChooser(p_objPage, 16, "Report file");
            m_objFile.Filter = p_objFilter;
            FileChooser.AddButton(p_objPage, 88, 56, "Generate", delegate { Raise("OnGenerateRptBtnClick"); });
            FileChooser.AddButton(p_objPage, 196, 56, "Load", delegate { Raise("OnLoadRptBtnClick"); });
            FileChooser.AddButton(p_objPage, 304, 56, "Print", delegate { Raise("OnPrintRptBtnClick"); });
        }

        public string ReportFilePath
        {
            get { return m_objFile.Path; }
            set { m_objFile.Path = value; }
        }

        public string ErrorMsg
        {
            get { return m_objFile.ErrorMsg; }
            set { m_objFile.ErrorMsg = value; }
        }

        void Raise(string p_strName)
        {
            if (OnReportGeneratorEventChanged != null) OnReportGeneratorEventChanged(this, new ReportGeneratorEventArgs(p_strName));
        }
    }

    /// <summary>The layout part: the layout's file and the New / Edit buttons.</summary>
    public class ReportLayout
    {
        public delegate void ReportGeneratorEventChanged(object sender, ReportGeneratorEventArgs e);

        public event ReportGeneratorEventChanged OnReportGeneratorEventChanged;

        readonly FileChooser m_objFile;

        internal ReportLayout(Control p_objPage, Func<string> p_objFilter)
        {
            m_objFile = new FileChooser(p_objPage, 16, "Layout file");
            m_objFile.Filter = p_objFilter;
            FileChooser.AddButton(p_objPage, 88, 56, "New", delegate { Raise("OnNewLayoutBtnClick"); });
            FileChooser.AddButton(p_objPage, 196, 56, "Edit", delegate { Raise("OnEditLayoutBtnClick"); });
        }

        public string LayoutFilePath
        {
            get { return m_objFile.Path; }
            set { m_objFile.Path = value; }
        }

        public string ErrorMsg
        {
            get { return m_objFile.ErrorMsg; }
            set { m_objFile.ErrorMsg = value; }
        }

        void Raise(string p_strName)
        {
            if (OnReportGeneratorEventChanged != null) OnReportGeneratorEventChanged(this, new ReportGeneratorEventArgs(p_strName));
        }
    }

    /// <summary>
    /// The report generator panel: tabs Template (file, New, Edit), Layout (ReportLayoutHandler)
    /// and Report (GenerateReportHandler). The Template buttons raise OnReportGeneratorEventChanged
    /// ("OnNewTemplateBtnClick", "OnEditTemplateClick"); the parts raise their own events.
    /// </summary>
    public class BeltaraReportGenerator : UserControl
    {
        public delegate void ReportGeneratorEventChanged(object sender, ReportGeneratorEventArgs e);

        public event ReportGeneratorEventChanged OnReportGeneratorEventChanged;

        readonly TabControl m_objTabs = new TabControl();
        readonly FileChooser m_objTemplate;
        readonly GenerateReport m_objGenerateReport;
        readonly ReportLayout m_objReportLayout;
        string m_strFilterType = "All files (*.*)|*.*";

        public BeltaraReportGenerator()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(631, 158);
            TabPage objTemplatePage = new TabPage("Template");
            TabPage objLayoutPage = new TabPage("Layout");
            TabPage objReportPage = new TabPage("Report");
            m_objTabs.TabPages.AddRange(new TabPage[] { objTemplatePage, objLayoutPage, objReportPage });
            m_objTabs.Dock = DockStyle.Fill;
            Controls.Add(m_objTabs);

            Func<string> objFilter = delegate { return m_strFilterType; };
            m_objTemplate = new FileChooser(objTemplatePage, 16, "Template file");
            m_objTemplate.Filter = objFilter;
            FileChooser.AddButton(objTemplatePage, 88, 56, "New", delegate { Raise("OnNewTemplateBtnClick"); });
            FileChooser.AddButton(objTemplatePage, 196, 56, "Edit", delegate { Raise("OnEditTemplateClick"); });
            m_objReportLayout = new ReportLayout(objLayoutPage, objFilter);
            m_objGenerateReport = new GenerateReport(objReportPage, objFilter);
        }

        public GenerateReport GenerateReportHandler
        {
            get { return m_objGenerateReport; }
        }

        public ReportLayout ReportLayoutHandler
        {
            get { return m_objReportLayout; }
        }

        public int CurrentTabIndex
        {
            get { return m_objTabs.SelectedIndex; }
            set { m_objTabs.SelectedIndex = value; }
        }

        public string TemplateFilePath
        {
            get { return m_objTemplate.Path; }
            set { m_objTemplate.Path = value; }
        }

        /// <summary>What a chosen file that does not exist reads back as (in every part).</summary>
        public string ErrorMsg
        {
            get { return m_objTemplate.ErrorMsg; }
            set
            {
                m_objTemplate.ErrorMsg = value;
                m_objGenerateReport.ErrorMsg = value;
                m_objReportLayout.ErrorMsg = value;
            }
        }

        /// <summary>The file-type filter of the Browse dialogs.</summary>
        public string FilterType
        {
            get { return m_strFilterType; }
            set { m_strFilterType = value; }
        }

        /// <summary>The folder new templates are made in.</summary>
        public string NewTemplatePath { get; set; }

        void Raise(string p_strName)
        {
            if (OnReportGeneratorEventChanged != null) OnReportGeneratorEventChanged(this, new ReportGeneratorEventArgs(p_strName));
        }
    }
}
