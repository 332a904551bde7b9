// Stand-in for the oscilloscope host's report generator (Zalrotor.Scope.Applications.RG.RGMgd): it writes a
// report file from the data table it is given, shows and prints reports, and edits template and layout files.
using System;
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

		/// <summary>Prepares the generator for an application.</summary>
		public void InitRG(string p_appName)
		{
			appName = p_appName;
		}

		/// <summary>Writes the report: a heading, then one line per row of the table with the cells separated by
		/// tabs.</summary>
		public void GenerateReport(string reportFile, string[,] data)
		{
			StringBuilder text = new StringBuilder();
			text.Append(appName).Append(" report, ").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("\r\n\r\n");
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
			string folder = Path.GetDirectoryName(reportFile);
			if (!string.IsNullOrEmpty(folder))
			{
				Directory.CreateDirectory(folder);
			}
			File.WriteAllText(reportFile, text.ToString());
		}

		public void LoadReport(string reportFile)
		{
			new FileEditor(reportFile, true).Show();
		}

		public void PrintReport(string reportFile)
		{
			string[] lines = File.ReadAllLines(reportFile);
			int next = 0;
			using (PrintDocument document = new PrintDocument())
			using (Font font = new Font(FontFamily.GenericMonospace, 9))
			{
				document.DocumentName = Path.GetFileName(reportFile);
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
