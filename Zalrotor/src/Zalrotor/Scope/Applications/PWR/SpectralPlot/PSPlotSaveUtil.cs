/*
 * Static helpers for a spectral-plot save path, where the two dirCreation overloads create any
 * missing parent folders of a target path and leave paths that already exist untouched.
 */
using System.IO;
using System.Windows.Forms;

namespace Zalrotor.Scope.Applications.PWR.SpectralPlot
{
	public class PSPlotSaveUtil
	{
		internal FileInfo tSavedFile;
		
		public FileInfo file;
		public PSPlotSaveUtil()
		{
		}

		public static string getSelectedFileName(string filePath, Control parent)
		{
			string selFileName = null;
			
			initiallize();
			
			if (filePath != null)
			{
			}
			
			return selFileName;
		}

		public static void  initiallize()
		{
		}

		public static void dirCreation(string fileName)
		{
			FileInfo file = new FileInfo(fileName);
			
			// Nothing is done when the path already exists as a file or folder. Otherwise
			// Directory.CreateDirectory builds each missing level of the parent, so
			// out\a\b\plot.txt with only out present creates a and b.
			if (!File.Exists(file.FullName) && !Directory.Exists(file.FullName))
			{
				FileInfo tempDir = new FileInfo(file.DirectoryName);
				Directory.CreateDirectory(tempDir.FullName);
			}  
		}

		public static void dirCreation(FileInfo file)
		{
			if (!File.Exists(file.FullName) && !Directory.Exists(file.FullName))
			{
				FileInfo tempDir = new FileInfo(file.DirectoryName);
				Directory.CreateDirectory(tempDir.FullName);
			}
		}

		public static bool overRideFile()
		{
			if (!PSPlotModel.PSModel.SilentMode)
			{
				return true;
			}
			
			return true;
		}
	}
}
