/*
 * Provides one shared file dialog for picking paths to save to and recall from. getFileChooser
 * creates the single instance on first use, and every caller then works with the same
 * OpenFileDialog, so each show method first sets the title and existing-file check it needs before
 * opening it. The chosen path is left in selectedSaveFilePathName or selectedRecallFilePathName
 * for the caller to read after a true result. setFilterDetails replaces the stored filter with a
 * new BeltaraFileFilter.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Zalrotor.Scope.Applications.PWR.util
{
    /// <summary>   This class is used to select the path for the file to save. </summary>

    public class FileChooser
    {
        /// <summary>
        /// Created on the first call to getFileChooser and reused after that; the private
        /// constructor keeps other code from making a second instance.
        /// </summary>
        private static FileChooser aFileChooser = null;
        public FileInfo selectedSaveFilePathName;
        public FileInfo selectedRecallFilePathName;
        /// <summary>
        /// Public so callers can change the dialog directly, and because the instance is shared,
        /// any setting the show methods don't reset carries over to later calls.
        /// </summary>
        public FileDialog fileChooser = new OpenFileDialog();
        public BeltaraFileFilter aFilter;
        internal String[] filter;
        internal String filterString = "";

        private FileChooser()
        {
        }

        public static FileChooser getFileChooser()
        {
            if (null == aFileChooser)
            {
                aFileChooser = new FileChooser();
            }

            return aFileChooser;
        }

        public virtual void setFilterDetails(String[] filter_types, String filter_discription)
        {
            filter = filter_types;
            aFilter = new BeltaraFileFilter(filter);
        }

        public virtual void setFilterDetails(String filter_name, String filter_discription)
        {
            filterString = filter_name;
            aFilter = new BeltaraFileFilter(filter_name);
        }

        public virtual bool showOpenOption(System.IO.FileInfo dirName)
        {
            fileChooser.Title = "Recall File";
            fileChooser.CheckFileExists = true;
            // Preloads the dialog with the caller's directory or file path; dirName must not be
            // null, since FullName is read from it.
            fileChooser.FileName = dirName.FullName;
            int returnVal = (int)fileChooser.ShowDialog();
            // Set from whatever the dialog holds even when the user cancels, so only a true return
            // means this path was actually chosen.
            selectedRecallFilePathName = new FileInfo(fileChooser.FileName);
            if (returnVal == (int)DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A single OpenFileDialog serves for both save and recall, so only the title and the
        /// existing-file check change.
        /// </summary>
        public virtual bool showSaveOption(FileInfo dirPath)
        {
            fileChooser.Title = "Save File";
            fileChooser.CheckFileExists = false;
            fileChooser.FileName = dirPath.FullName;
            int returnVal = (int)fileChooser.ShowDialog();
            selectedSaveFilePathName = new FileInfo(fileChooser.FileName);  //Get File position
            if (returnVal == (int)DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        public virtual bool showSaveOption(FileInfo dirPath, System.String title, System.String text, int mnemonic)
        {
            return true;
        }

        public virtual bool showSaveOption(System.String dirPath, System.String title, System.String text, int mnemonic)
        {

            int returnVal = 0;

            fileChooser.Title = "title";
            FileInfo scratch0 = new FileInfo(dirPath);
            fileChooser.FileName = scratch0.FullName;
            selectedSaveFilePathName = new FileInfo(fileChooser.FileName);//Get File Path from Dialog box and stor in File Format
            if (returnVal == (int)DialogResult.OK)
            {
                return true;
            }
            return false;
        }
    }
}
