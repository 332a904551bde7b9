using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

using Zalrotor.Scope.UI.Error;

namespace Zalrotor.Scope.Applications.PWR.util
{
	/// <summary>
	/// This class provides file name and file system validation functions,
	/// partly built on the functions of the FileSupport class.
	/// </summary>

	public class BeltaraCommonFileValidation {

		#region "Construcor"
		/// <summary>
		/// The constructor is private so that getBeltaraCommonFileValidation is the only way to get an
		/// instance.
		/// </summary>
		private BeltaraCommonFileValidation() {
		}
		//singleton
		private static BeltaraCommonFileValidation aBeltaraCommonFileValidation = null;
		public  bool firstTime = true;

		#region  "Method getBeltaraCommonFileValidation"
		/// <summary>
		/// This function will return the one and only instance of the BeltaraCommonFileValidtion class.
		/// </summary>
		/// <returns></returns>
		public static BeltaraCommonFileValidation getBeltaraCommonFileValidation() {
			// The single instance is created on the first call and the same object is returned
			// from then on.
			if(null == aBeltaraCommonFileValidation)  {
				aBeltaraCommonFileValidation = new BeltaraCommonFileValidation();
			}
			return aBeltaraCommonFileValidation;
		}
		#endregion 
		#endregion

		#region "Method canOverWrite"
		/// <summary>
		/// This function shows a dialog asking for the user confirmation of overwriting the file.
		/// In stress mode no dialog is shown and the function returns false.
		/// </summary>
		/// <param name="fName"> The file that needs to be overwritten. </param>
		/// <returns> a boolean value either <code> true </code>, if the file can be overwritten, or <code> false </code>
		/// if not.</returns>
		bool m_bReturn = false;

		/// <summary>
		/// Asks the user whether an existing file may be overwritten. In stress mode it never shows
		/// a dialog and always answers false.
		/// </summary>
		public virtual bool canOverwrite(string fName) {
			// Resets the answer first so that a result left by an earlier call is not returned.
			// The value returned is whatever HandleConfirmer has stored by the time ShowConfirmer
			// returns.
			m_bReturn = false;
			
			// Keeps only the part after the last backslash, so the message names the file and not
			// its folder. For example, "C:\data\run.set" becomes "run.set". A name without a
			// backslash gives -1 + 1 = 0, so the whole string is kept.
			fName = fName.Substring(fName.LastIndexOf("\\") + 1, fName.Length - (fName.LastIndexOf("\\") + 1));

			if(!PWR2App.Application.InStressMode)
			{
				string strMessage = "File " + fName + " already exists - overwrite settings?";

                BeltaraMessageNotifier messageNotifier = BeltaraMessageNotifier.GetNotifier;

				// Without the application's parent form, a new Form is passed as the owner of the
				// confirmer.
				if(PWR2App.Application.PWRAppParentForm != null) 
					messageNotifier.ShowConfirmer(PWR2App.Application.PWRAppParentForm, strMessage,new BeltaraMessageNotifier.NotifierCloseNotify(HandleConfirmer));
				else
					messageNotifier.ShowConfirmer(new Form(), strMessage,new BeltaraMessageNotifier.NotifierCloseNotify(HandleConfirmer));
								
				return m_bReturn;
			}
			return false;
		}

		/// <summary>
		/// Any result other than ERROR_CANCEL counts as permission to overwrite.
		/// </summary>
		private void HandleConfirmer(Zalrotor.Scope.UI.Constants.ErrorDialogResult p_eResult, 
			Zalrotor.Scope.UI.Constants.ErrorDialogType p_eDialogType, string p_strErrorName)
		{
			if(p_eResult == Zalrotor.Scope.UI.Constants.ErrorDialogResult.ERROR_CANCEL)
				m_bReturn = false;
			else
				m_bReturn = true;
		}
		#endregion

		#region "Methods hasInvalidChar"
		/// <summary>
		/// This function will return true, if the file name contains an invalid character, 
		/// which includes |:/,<>*"?
		/// </summary>
		/// <param name="fileName"> The file name .</param>
		/// <returns> <code> true </code>, if the file name has an invalid character, <code> false </code> 
		/// if not. </returns>
		public virtual bool hasInvalidChar(string fileName) {
			// The folder part is removed first, as in canOverwrite. This keeps drive colons and
			// backslashes in the path from counting as invalid characters. For example,
			// "C:\a\b?.txt" is checked as "b?.txt" and returns true.
			fileName = fileName.Substring(fileName.LastIndexOf("\\") + 1, fileName.Length - (fileName.LastIndexOf("\\") + 1));

			string[] invalidChar = {"|", ":", "/", ",", "<", ">", "*", "\"", "?"};
			for(int count=0; count < invalidChar.Length; count++) {
				// An IndexOf hit already covers the first and last positions, so the StartsWith
				// and EndsWith checks never change the result.
				if((fileName.IndexOf(invalidChar[count]) != -1 ) || fileName.StartsWith(invalidChar[count]) || fileName.EndsWith(invalidChar[count]))
					return true;
			}
			return false;
		}
		#endregion

		#region "Method hasExtension"
		/// <summary>
		/// This function will return true, if the fileName has an extension.
		/// </summary>
		/// <param name="fName"> A file name without the entire file path.</param>
		/// <returns> <code> true </code>, if the file name has an extension, otherwise <code> false</code>.
		/// If no extension is found, the function will return false.</returns>
		public virtual bool hasExtension(string fName) {
			// Any dot counts, including a leading or trailing one. Both ".cfg" and "name." return
			// true.
			if(fName.IndexOf(".") == -1) {
				return false;
			}
			else {
				return true;
			}
		}
		#endregion 
	
		#region "Method isValidExtension"
		/// <summary>
		/// This function will return true, if the file name ends with the given extension.
		/// </summary>
		/// <param name="fName"> A file to be validated. </param>
		/// <param name="extnName"> The expected file extension. </param>
		/// <returns> <code> true </code>, if the file has the given extension,
		/// otherwise <code> false </code> </returns> 
		public virtual bool isValidExtension(string fName, string extnName) {
			// The comparison uses String.EndsWith with default rules, so it is case-sensitive.
			// "A.SET" does not match ".set". The extension should include the dot, or "xset" would
			// match "set".
			if(fName.EndsWith(extnName)) {
				return true;
			}
			else {
				return false;
			}
		}
		#endregion 

		#region " Method isFileSetReadOnly "
		/// <summary>
		/// This function will return true, if the fileName can set to read only mode .
		/// </summary>
		/// <param name="fName"> A file name. </param>
		/// <returns> <code> true </code>, if the file can be set to read only mode,
		/// otherwise <code> false </code> </returns> 
		public virtual bool isFileSetReadOnly(string fName) {
			// Whether the attribute was set is decided by SupportClass.FileSupport.SetReadOnly.
			// This method only passes its result on.
			FileInfo fp = new FileInfo(fName);
			if(SupportClass.FileSupport.SetReadOnly(fp)) {
				return true;
			}
			else {
				return false;
			}
		}
		#endregion

		#region "Method fileWithExtension"
		/// <summary>
		/// This function will return a new file name with the given extension.
		/// </summary>
		/// <param name="fName"> The file name to which the extension has to be added.</param>
		/// <param name="extnName"> The file extension.</param>
		/// <returns> The newly formed file name with the new file extension. </returns>
		public virtual string fileWithExtension(string fName, string extnName) {
			// Everything from the first dot after the last backslash or slash onward is replaced,
			// so a dot in a folder name is kept. For example, "log.v2" with ".csv" gives "log.csv",
			// and "C:\a.b\f" with ".csv" gives "C:\a.b\f.csv".
			if(fName.IndexOf(".", fName.LastIndexOfAny(new char[] { '\\', '/' }) + 1) == -1 ) {
				fName = fName;
			}
			else {
				fName = fName.Substring(0, fName.IndexOf(".", fName.LastIndexOfAny(new char[] { '\\', '/' }) + 1));
			}
			fName += extnName;
			return fName;
		}
		#endregion 
		
		#region "Method fileWithoutExtension"
		/// <summary>
		/// This function will return the file name with out the extension attached to the file.
		/// </summary>
		/// <param name="fName"> The file name to be processed.</param>
		/// <returns> The file name without extension. </returns>
		public virtual string fileWithoutExtension(string fName) {
			// Cuts at the first dot, not the last. For example, "run.1.set" becomes "run".
			if(fName.IndexOf(".") == -1 ) {
				fName = fName;
			}
			else {
				fName = fName.Substring(0, fName.IndexOf("."));
			}
			return fName;
		}
		#endregion

		#region "Method getChecksum"
		/// <summary>
		/// This method does not compute a checksum and always returns 0.
		/// </summary>
		/// <param name="data">The data under concern.</param>
		/// <returns>Always 0.</returns>
		public virtual long getChecksum(string data) {
			return 0;
		}
		#endregion

		#region "Method getDirectoryName"
		/// <summary>
		/// This function will return the directory name for the given file name.
		/// </summary>
		/// <param name="fName"> The file name to be examined for directory name.</param>
		/// <returns> The directory name given a file name.</returns>
		public virtual string getDirectoryName(string fName) {
			// Returns everything before the last backslash. For example, "C:\data\run.set" gives
			// "C:\data", and "C:\run.set" gives "C:". A name without a backslash makes
			// Substring(0, -1) throw ArgumentOutOfRangeException.
			string dirName = fName.Substring(0, fName.LastIndexOf("\\"));
			return dirName;
		}
		#endregion 
		
		#region "Method isFileExists"
		/// <summary>
		/// This function will return true, if a file or directory with the given name already exists.
		/// </summary>
		/// <param name="tempFileName"> The file name to be chacked. </param>
		/// <returns> <code> true </code>, if the file name already exists, <code> false </code>,
		/// if the file not exist. </returns>
		public virtual bool isFileExists(System.IO.FileInfo tempFileName) {
			// True if the name exists either as a file or as a folder. A folder with that name
			// also counts as existing.
			if(File.Exists(tempFileName.FullName) || Directory.Exists(tempFileName.FullName)) {
				return true;
			}
			else {
				return false;
			}
		}
		#endregion 
		
		#region "Method isFile"
		/// <summary>
		/// This function will return if the fName is as a file present in the system.
		/// </summary>
		/// <param name="fName"> The file name to be checked. </param>
		/// <returns> <code> true </code> if the file named fName is present in the system, <code> false </code>
		/// if not as a file. </returns>
		public virtual bool isFile(string fName) {
			// FileInfo resolves a relative name against the current directory before the check.
			FileInfo fp = new FileInfo(fName);
			if(File.Exists(fp.FullName)) {
				return true;
			}
			else {
				return false;
			}
		}
		#endregion 

		#region "Method isAbsolute"
		/// <summary>
		/// This function treats every file name as an absolute file name.
		/// </summary>
		/// <param name="fileName"> The file name to be checked. </param>
		/// <returns> Always <code> true </code>. </returns>
		public virtual bool isAbsolute(System.IO.FileInfo fileName) {
			return true;
		}
		#endregion 

		#region "Method isDirectory"
		/// <summary>
		/// This function will return if the fName is a directory.
		/// </summary>
		/// <param name="fName"> The file name to be checked. </param>
		/// <returns> <code> true </code> if the given file name is a directory. <code> false </code> if the
		/// file name is not a directory. </returns>
		public virtual bool isDirectory(string fName) {
			// FileInfo only builds the full path here. The test for a folder is done by
			// Directory.Exists.
			FileInfo fp = new FileInfo(fName);
			if(Directory.Exists(fp.FullName)) {
				return true;
			}
			else {
				return false;
			}
		}
		#endregion
		
		#region "Method isHidden"
		/// <summary>
		/// This function will return a value if the file is hidden or not.
		/// </summary>
		/// <param name="fName"> The file name to be checked. </param>
		/// <returns> <code> true </code>, if the file name is hidden, <code> false </code> if the
		/// file name is not hidden. </returns>
		public virtual bool isHidden(string fName) {
			FileInfo fp = new FileInfo(fName);
			if(SupportClass.FileSupport.IsHidden(fp)) {
				return true;
			}
			else {
				return false;
			}
		}
		#endregion 

		#region "Method isFileReadable"
		/// <summary>
		/// This function treats every file as readable.
		/// </summary>
		/// <param name="fName"> The file to be checked. </param>
		/// <returns> Always <code> true </code>. </returns>
		public virtual bool isFileReadable(string fName) {
			FileInfo fp = new FileInfo(fName);
			return true;
		}
		#endregion 

		#region "Method canWrite"
		/// <summary>
		/// This function will indicate if the given file name can be writable.
		/// </summary>
		/// <param name="fName"> The file to be checked. </param>
		/// <returns> <code> true </code>, if the file is writable, <code> false </code> if the file is
		/// not writable. </returns>
		public virtual bool canWrite(string fName) {
			FileInfo fp = new FileInfo(fName);
			// Whether the file counts as writable is decided by SupportClass.FileCanWrite.
			if(SupportClass.FileCanWrite(fp)) {
				return true;
			}
			else {
				return false;
			}
		}
		#endregion 


		#region "Method isFileNameLengthValid"
		/// <summary>
		/// This function will compare the length of the given file name against the desired length.
		/// </summary>
		/// <param name="fName"> The file name that needs to be validated.</param>
		/// <param name="desiredLength"> The maximum allowed length of the file name.</param>
		/// <returns> <code> true </code> indicating the file name is within the allowed length and 
		/// <code> false </code> if the file name is crossing the allowed length. </returns>
		public virtual bool isFileNameLengthValid(string fName, int desiredLength) {
			int fileNameLength = fName.Length;
			// A name exactly desiredLength characters long is still valid. Only longer names fail.
			if(fileNameLength > desiredLength) {
				return false;
			}
			else {
				fName = fName;
				return true;
			}
		}

		#endregion

		#region "Method createDirectory"
		/// <summary>
		/// This function will create the directory of the given file
		/// if neither a file nor a directory with that name exists.
		/// </summary>
		/// <param name="file"> The complete file name</param>
		public virtual void createDirectory(System.IO.FileInfo file) {
			// Creates the parent folder of the file, not a folder named after the file itself.
			// CreateDirectory also creates any missing folders above it. Errors are written to the
			// error console and are not rethrown, so callers get no failure signal.
			if(!File.Exists(file.FullName) && !Directory.Exists(file.FullName)) {
				try {
					FileInfo processedFileName =new FileInfo(file.DirectoryName);
					System.IO.Directory.CreateDirectory(processedFileName.FullName);
				}
				catch(System.Exception ioe) {
					SupportClass.WriteStackTrace(ioe, Console.Error);
				}
			}
		}
		#endregion 
		
		#region "Method createDirectory"
		/// <summary>
		/// This function will create the directory of the given file if the path holds a drive
		/// that is available on the system and the file or directory does not exist.
		/// </summary>
		/// <param name="fileName"> The complete file pathname</param>
		public virtual void createDirectory(string fileName) {
			FileInfo fp = new FileInfo(fileName);
			// Names without a drive colon, such as relative paths, are left alone and nothing is
			// created.
			if(fileName.IndexOf(":") != -1) 
			{
				// This guarantees at least one character after the colon, so the Substring below
				// cannot run past the end.
				if(fileName.Length > fileName.IndexOf(":") + 1)
				{					
					// Takes the drive letter, the colon and the next character. For example,
					// "D:\reports\a.txt" gives "D:\", which is the form compared against the drive
					// list.
					string drvName = fileName.Substring(0,fileName.IndexOf(":") + 2);
					int driveLength = drvName.Length;

					if( drvName.IndexOf(":") != -1)
					{
						if(withinAvailableDrives(drvName)) 
						{
							// Only the parent folder is created, as in the FileInfo overload.
							// Failures are written to the error console and swallowed.
							if(!File.Exists(fp.FullName) && !Directory.Exists(fp.FullName))
							{
								try 
								{
									FileInfo processedFileName =new FileInfo(fp.DirectoryName);
									System.IO.Directory.CreateDirectory(processedFileName.FullName);
								}
								catch(System.Exception ioe)
								{
									SupportClass.WriteStackTrace(ioe, Console.Error);
								}
							}
						}
					}
				}
			}
		}
		#endregion 

		#region "Method withinAvailableDrives"
		/// <summary>
		/// This function will check whether the given drive name is present on the system or not.
		/// </summary>
		/// <param name="driveName">The name of the drive that should be examined for.</param>
		/// <returns>A flag of <code>true</code> or <code>false</code>depending on whether the drive is in the system or not.</returns>
		public virtual bool withinAvailableDrives(string driveName) {
			bool retValue = false;
			// Cuts the name down to the drive root. For example, "E:\x\y" becomes "E:\". The colon
			// must not be the last character, or Substring throws.
			driveName = driveName.Substring(0,driveName.IndexOf(":") + 2);
			FileInfo[] files = SupportClass.ListLogicalDrives();
			ArrayList result = ArrayList.Synchronized(new ArrayList(10)); 
			for(int i = 0; i <= (files.Length - 1); i++) 
			{
				// Drive names are lower-cased on both sides, so "C:\" and "c:\" match.
				result.Add(files[i].ToString().ToLower());
			}   

			if(result.Contains(driveName.ToLower())) 
			{
				retValue = true;
			}
			return retValue;
		}
		#endregion 
		
	}
}
