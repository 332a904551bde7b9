// Stand-in for the oscilloscope host's report generator (Zalrotor.Scope.Applications.RG.RGMgd): it writes a
// report file from a template and the data table it is given, shows and prints the reports, and edits template
// and layout files.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Zalrotor.Scope.Applications.RG
{
	public class RGMgd
	{
		private string appName = "";
		private string reportFolder = "";
		private readonly Hashtable lastReports = new Hashtable();

		/// <summary>Prepares the generator for an application; its reports go to the application's
		/// ReportGenerator\Reports folder.</summary>
		public void InitRG(string p_appName)
		{
			appName = p_appName;
			reportFolder = "C:/BeltaraApplications/" + p_appName + "/ReportGenerator/Reports";
		}

		/// <summary>Writes a new report from the template and the data table: a heading naming the template, then
		/// one line per row of the table with the cells separated by tabs. The template is left as it is.</summary>
		public void GenerateReport(string templateFile, string[,] data)
		{
			StringBuilder text = new StringBuilder();
			text.Append(appName).Append(" report from ").Append(NameOf(templateFile)).Append(", ")
				.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("\r\n\r\n");
			if (data != null)
			{
				for (int row = 0; row < data.GetLength(0); row++)
				{
					for (int column = 0; column < data.GetLength(1); column++)
					{
						if (column > 0)
						{
							text.Append('\t');
						}
						text.Append(data[row, column]);
					}
					text.Append("\r\n");
				}
			}
			Directory.CreateDirectory(reportFolder);
			string reportFile = Path.Combine(reportFolder, Path.GetFileNameWithoutExtension(NameOf(templateFile)) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".txt");
			File.WriteAllText(reportFile, text.ToString());
			lock (lastReports)
			{
				lastReports[templateFile] = reportFile;
			}
		}

		/// <summary>Shows the report last generated from the template.</summary>
		public void LoadReport(string templateFile)
		{
			new FileEditor(ReportOf(templateFile), true).Show();
		}

		/// <summary>Prints the report last generated from the template.</summary>
		public void PrintReport(string templateFile)
		{
			string reportFile = ReportOf(templateFile);
			string[] lines = File.ReadAllLines(reportFile);
			int next = 0;
			using (PrintDocument document = new PrintDocument())
			using (Font font = new Font(FontFamily.GenericMonospace, 9))
			{
				document.DocumentName = NameOf(reportFile);
				document.PrintPage += delegate(object sender, PrintPageEventArgs e)
				{
					float y = e.MarginBounds.Top;
					float height = font.GetHeight(e.Graphics);
					while (next < lines.Length && y + height <= e.MarginBounds.Bottom)
					{
						e.Graphics.DrawString(lines[next++], font, Brushes.Black, e.MarginBounds.Left, y);
						y += height;
					}
					e.HasMorePages = next < lines.Length;
				};
				document.Print();
			}
		}

		private string ReportOf(string templateFile)
		{
			lock (lastReports)
			{
				string reportFile = (string)lastReports[templateFile];
				if (reportFile == null)
				{
					throw new FileNotFoundException("No report has been generated from " + templateFile);
				}
				return reportFile;
			}
		}

		/// <summary>The file name of a path written with '\\' or '/' separators.</summary>
		private static string NameOf(string path)
		{
			return Path.GetFileName(path.Replace('\\', '/'));
		}

		public void NewTemplate()
		{
			new FileEditor(null, false).Show();
		}

		public void EditTemplate(string templateFile)
		{
			new FileEditor(templateFile, false).Show();
		}

		public void NewLayout()
		{
			new FileEditor(null, false).Show();
		}

		public void EditLayout(string layoutFile)
		{
			new FileEditor(layoutFile, false).Show();
		}

		/// <summary>A window showing a text file; unless read-only it edits and saves it (asking for a name when
		/// the file is new).</summary>
		private class FileEditor : Form
		{
			private readonly TextBox text = new TextBox();
			private string file;

			public FileEditor(string file, bool readOnly)
			{
				this.file = file;
				Text = file == null ? "New file" : file;
				Size = new Size(640, 480);
				text.Multiline = true;
				text.ScrollBars = ScrollBars.Both;
				text.WordWrap = false;
				text.ReadOnly = readOnly;
				text.Dock = DockStyle.Fill;
				if (file != null && File.Exists(file))
				{
					text.Text = File.ReadAllText(file);
				}
				Controls.Add(text);
				if (!readOnly)
				{
					Button save = new Button();
					save.Text = "Save";
					save.Dock = DockStyle.Bottom;
					save.Click += delegate { Save(); };
					Controls.Add(save);
				}
			}

			private void Save()
			{
				if (file == null)
				{
					using (SaveFileDialog dialog = new SaveFileDialog())
					{
						if (dialog.ShowDialog(this) != DialogResult.OK)
						{
							return;
						}
						file = dialog.FileName;
						Text = file;
					}
				}
				File.WriteAllText(file, text.Text);
			}
		}
	}
}
