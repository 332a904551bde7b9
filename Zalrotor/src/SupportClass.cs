using System;
using System.Runtime.CompilerServices;
	
	/// <summary>Contains conversion support elements such as classes, interfaces and static methods.</summary>
	public class SupportClass
	{
		/// <summary>Writes the exception stack trace to the received stream</summary>
		/// <param name="throwable">Exception to obtain information from</param>
		/// <param name="stream">Output sream used to write to</param>
		public static void  WriteStackTrace(System.Exception throwable, System.IO.TextWriter stream)
		{
			// Only the stack trace is written, not the message. The flush makes the output appear
			// right away.
			stream.Write(throwable.StackTrace);
			stream.Flush();
		}
		
		/// <summary>Performs stack push operations</summary>
		/// <param name="stack">Stack where the element is pushed</param>
		/// <param name="element">Element to push into the stack</param>
		/// <returns>The element pushed into the stack</returns>
		public static System.Object StackPush(System.Collections.Stack stack, System.Object element)
		{
			// Returns the element that was pushed, not the stack, so the call can be used inside
			// an expression.
			stack.Push(element);
			return element;
		}
		
		/// <summary>Converts an array of sbytes to an array of bytes</summary>
		/// <param name="sbyteArray">The array of sbytes to be converted</param>
		/// <returns>The new array of bytes</returns>
		public static byte[] ToByteArray(sbyte[] sbyteArray)
		{
			byte[] byteArray = new byte[sbyteArray.Length];
			for (int index = 0; index < sbyteArray.Length; index++)
				byteArray[index] = (byte) sbyteArray[index];
			return byteArray;
		}
		
		/// <summary>Converts a string to an array of bytes</summary>
		/// <param name="sourceString">The string to be converted</param>
		/// <returns>The new array of bytes</returns>
		public static byte[] ToByteArray(System.String sourceString)
		{
			byte[] byteArray = new byte[sourceString.Length];
			for (int index = 0; index < sourceString.Length; index++)
				byteArray[index] = (byte) sourceString[index];
			return byteArray;
		}
		
		/// <summary>Converts an array of bytes to an array of sbytes</summary>
		/// <param name="byteArray">The array of bytes to be converted</param>
		/// <returns>The new array of sbytes</returns>
		public static sbyte[] ToSByteArray(byte[] byteArray)
		{
			sbyte[] sbyteArray = new sbyte[byteArray.Length];
			for (int index = 0; index < byteArray.Length; index++)
				sbyteArray[index] = (sbyte) byteArray[index];
			return sbyteArray;
		}
		
		/// <summary>This method replaces the <c>Put</c> method in <c>Hashtable</c> objects</summary>
		/// <param name="hashTable">The Hashtable object</param>
		/// <param name="key">The key of the element to put in the Hashtable</param>
		/// <param name="newValue">The value of the element to put in the Hashtable </param>
		/// <returns>The old value</returns>
		public static System.Object PutElement(System.Collections.Hashtable hashTable, System.Object key, System.Object newValue)
		{
			// A missing key returns null, so the caller cannot tell an absent key from one stored
			// with a null value.
			System.Object element = hashTable[key];
			hashTable[key] = newValue;
			return element;
		}

		/// <summary>Unsigned (logical) right shift of an int</summary>
		public static int URShift(int number, int bits)
		{
			return (int) ((uint) number >> bits);
		}

		/// <summary>Unsigned (logical) right shift of a long</summary>
		public static long URShift(long number, int bits)
		{
			return (long) ((ulong) number >> bits);
		}

		/// <summary>Opens a file for writing, appending to it or truncating it</summary>
		public static System.IO.FileStream GetFileStream(string FileName, bool Append)
		{
			if (Append)
				return new System.IO.FileStream(FileName, System.IO.FileMode.Append, System.IO.FileAccess.Write);
			else
				return new System.IO.FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
		}

		/// <summary>Writes the elements of a collection as "[a, b, c]"</summary>
		public static string CollectionToString(System.Collections.ICollection c)
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder("[");
			bool first = true;
			foreach (object o in c)
			{
				if (!first) s.Append(", ");
				s.Append(o == null ? "null" : o.ToString());
				first = false;
			}
			return s.Append("]").ToString();
		}

		/// <summary>Writes an object to the binary stream</summary>
		public static void Serialize(System.IO.BinaryWriter binaryWriter, object objectToSend)
		{
			new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(binaryWriter.BaseStream, objectToSend);
		}

		/// <summary>Reads an object written by Serialize from the binary stream</summary>
		public static object Deserialize(System.IO.BinaryReader binaryReader)
		{
			return new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(binaryReader.BaseStream);
		}

		/// <summary>True when the file exists and is not read-only</summary>
		public static bool FileCanWrite(System.IO.FileInfo file)
		{
			file.Refresh();
			return file.Exists && (file.Attributes & System.IO.FileAttributes.ReadOnly) == 0;
		}

		/// <summary>The roots of the logical drives</summary>
		public static System.IO.FileInfo[] ListLogicalDrives()
		{
			string[] drives = System.IO.Directory.GetLogicalDrives();
			System.IO.FileInfo[] result = new System.IO.FileInfo[drives.Length];
			for (int i = 0; i < drives.Length; i++)
				result[i] = new System.IO.FileInfo(drives[i]);
			return result;
		}

		/// <summary>Carries out the close operation of a window: 0 nothing, 1 hide, 2 dispose, 3 exit</summary>
		public static void CloseOperation(System.Windows.Forms.Form form, int operation)
		{
			switch (operation)
			{
				case 1: form.Hide(); break;
				case 2: form.Dispose(); break;
				case 3: System.Windows.Forms.Application.Exit(); break;
			}
		}

		/// <summary>The process-wide properties (os.name and those the program sets)</summary>
		public class PropertyContainer : System.Collections.Specialized.NameValueCollection
		{
		}

		private static PropertyContainer properties;

		/// <summary>Returns the process-wide properties</summary>
		public static PropertyContainer GetProperties()
		{
			lock (typeof(SupportClass))
			{
				if (properties == null)
				{
					properties = new PropertyContainer();
					properties["os.name"] = System.Environment.OSVersion.Platform == System.PlatformID.Win32NT ? "Windows NT" : System.Environment.OSVersion.ToString();
				}
				return properties;
			}
		}

		/// <summary>Event data of a property change: its name, old and new value</summary>
		public class PropertyChangingEventArgs : System.EventArgs
		{
			private string propertyName;
			private object oldValue;
			private object newValue;

			public PropertyChangingEventArgs(string propertyName, object oldValue, object newValue)
			{
				this.propertyName = propertyName;
				this.oldValue = oldValue;
				this.newValue = newValue;
			}

			public string PropertyName { get { return propertyName; } }
			public object OldValue { get { return oldValue; } }
			public object NewValue { get { return newValue; } }
		}

		/// <summary>Handler of a property change</summary>
		public delegate void PropertyChangeEventHandler(object sender, PropertyChangingEventArgs e);

		/// <summary>Splits a string into tokens at any of the delimiter characters</summary>
		public class Tokenizer
		{
			private string source;
			private string delimiters;
			private bool returnDelimiters;
			private int position;

			public Tokenizer(string source) : this(source, " \t\n\r\f", false) { }

			public Tokenizer(string source, string delimiters) : this(source, delimiters, false) { }

			public Tokenizer(string source, string delimiters, bool returnDelimiters)
			{
				this.source = source;
				this.delimiters = delimiters;
				this.returnDelimiters = returnDelimiters;
			}

			private bool IsDelimiter(char c)
			{
				return delimiters.IndexOf(c) >= 0;
			}

			private int SkipDelimiters(int pos)
			{
				if (!returnDelimiters)
					while (pos < source.Length && IsDelimiter(source[pos]))
						pos++;
				return pos;
			}

			public bool HasMoreTokens()
			{
				return SkipDelimiters(position) < source.Length;
			}

			public string NextToken()
			{
				position = SkipDelimiters(position);
				if (position >= source.Length)
					throw new System.ArgumentOutOfRangeException("position", "No more tokens");
				int start = position;
				if (returnDelimiters && IsDelimiter(source[position]))
				{
					position++;
				}
				else
				{
					while (position < source.Length && !IsDelimiter(source[position]))
						position++;
				}
				return source.Substring(start, position - start);
			}

			public string NextToken(string delimiters)
			{
				this.delimiters = delimiters;
				return NextToken();
			}

			/// <summary>The number of tokens left</summary>
			public int Count
			{
				get
				{
					int saved = position;
					int count = 0;
					while (HasMoreTokens())
					{
						NextToken();
						count++;
					}
					position = saved;
					return count;
				}
			}
		}

		/// <summary>A thread with a name, made from a ThreadStart</summary>
		public class ThreadClass : IThreadRunnable
		{
			private System.Threading.Thread threadField;

			private ThreadClass(System.Threading.Thread thread)
			{
				threadField = thread;
			}

			public ThreadClass(System.Threading.ThreadStart start, string name)
			{
				threadField = new System.Threading.Thread(start);
				threadField.Name = name;
			}

			public virtual void Run()
			{
			}

			public virtual void Start()
			{
				threadField.Start();
			}

			public System.Threading.ThreadPriority Priority
			{
				get { return threadField.Priority; }
				set { threadField.Priority = value; }
			}

			[System.ThreadStatic]
			private static ThreadClass current;

			/// <summary>The ThreadClass of the calling thread (one per thread)</summary>
			public static ThreadClass Current()
			{
				if (current == null || current.threadField != System.Threading.Thread.CurrentThread)
					current = new ThreadClass(System.Threading.Thread.CurrentThread);
				return current;
			}

			public static bool operator ==(ThreadClass a, ThreadClass b)
			{
				if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
					return ReferenceEquals(a, b);
				return a.threadField == b.threadField;
			}

			public static bool operator !=(ThreadClass a, ThreadClass b)
			{
				return !(a == b);
			}

			public override bool Equals(object obj)
			{
				return obj is ThreadClass && this == (ThreadClass) obj;
			}

			public override int GetHashCode()
			{
				return threadField.GetHashCode();
			}
		}

		/// <summary>Formats numbers as text</summary>
		public class TextNumberFormat
		{
			private System.Globalization.NumberFormatInfo numberFormat = (System.Globalization.NumberFormatInfo) System.Globalization.NumberFormatInfo.CurrentInfo.Clone();
			private int maximumFractionDigits = 3;
			private bool groupingUsed = true;

			public static TextNumberFormat getTextNumberInstance()
			{
				return new TextNumberFormat();
			}

			public void setMaximumFractionDigits(int newValue)
			{
				maximumFractionDigits = newValue;
			}

			public bool GroupingUsed
			{
				get { return groupingUsed; }
				set { groupingUsed = value; }
			}

			public string FormatDouble(double number)
			{
				string format = (groupingUsed ? "#,0." : "0.") + new string('#', maximumFractionDigits);
				return number.ToString(format, numberFormat);
			}
		}

		/// <summary>Modal message boxes</summary>
		public class OptionPaneSupport
		{
			public enum OPTIONS
			{
				MB_OK = (int) System.Windows.Forms.MessageBoxButtons.OK,
				MB_OKCANCEL = (int) System.Windows.Forms.MessageBoxButtons.OKCancel,
				MB_YESNO = (int) System.Windows.Forms.MessageBoxButtons.YesNo,
				MB_YESNOCANCEL = (int) System.Windows.Forms.MessageBoxButtons.YesNoCancel,
				MB_ICONSTOP = (int) System.Windows.Forms.MessageBoxIcon.Stop,
			}

			private static System.Windows.Forms.MessageBoxIcon IconOf(int type)
			{
				return (System.Windows.Forms.MessageBoxIcon) (type & 0xF0);
			}

			public static void ShowMessageDialog(System.Windows.Forms.Control parent, string message)
			{
				ShowMessageDialog(parent, message, "Message", (int) System.Windows.Forms.MessageBoxIcon.Information);
			}

			public static void ShowMessageDialog(System.Windows.Forms.Control parent, string message, string title, int messageType)
			{
				System.Windows.Forms.MessageBox.Show(parent, message, title, System.Windows.Forms.MessageBoxButtons.OK, IconOf(messageType));
			}

			public static void ShowMessageDialog(System.Windows.Forms.Control parent, string message, string title, System.Windows.Forms.MessageBoxIcon icon)
			{
				ShowMessageDialog(parent, message, title, (int) icon);
			}

			/// <summary>Asks a question; the buttons come from optionType; returns the DialogResult as int</summary>
			public static int ShowConfirmDialog(System.Windows.Forms.Control parent, string message, string title, int optionType)
			{
				return (int) System.Windows.Forms.MessageBox.Show(parent, message, title, (System.Windows.Forms.MessageBoxButtons) (optionType & 0x0F), System.Windows.Forms.MessageBoxIcon.Question);
			}
		}

		/// <summary>Random-access (read/write) file streams</summary>
		public class RandomAccessFileSupport
		{
			public static System.IO.FileStream CreateRandomAccessFile(string fileName, string mode)
			{
				if (mode.Equals("rw"))
					return new System.IO.FileStream(fileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
				return new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			}

			public static System.IO.FileStream CreateRandomAccessFile(System.IO.FileInfo fileName, string mode)
			{
				return CreateRandomAccessFile(fileName.FullName, mode);
			}

			/// <summary>Writes the string's characters as bytes at the stream's position</summary>
			public static void WriteBytes(string data, System.IO.FileStream fileStream)
			{
				byte[] bytes = ToByteArray(data);
				fileStream.Write(bytes, 0, bytes.Length);
			}
		}

		/// <summary>File operations</summary>
		public class FileSupport
		{
			/// <summary>Creates the file when it does not exist; true when it was created</summary>
			public static bool CreateNewFile(System.IO.FileInfo file)
			{
				if (file.Exists)
					return false;
				file.Create().Close();
				return true;
			}

			public static bool CreateNewFile(string file)
			{
				return CreateNewFile(new System.IO.FileInfo(file));
			}

			/// <summary>Makes the file read-only; true when it exists</summary>
			public static bool SetReadOnly(System.IO.FileInfo file)
			{
				file.Refresh();
				if (!file.Exists)
					return false;
				file.Attributes = file.Attributes | System.IO.FileAttributes.ReadOnly;
				return true;
			}

			public static bool IsHidden(System.IO.FileInfo file)
			{
				file.Refresh();
				return (file.Attributes & System.IO.FileAttributes.Hidden) != 0;
			}
		}

		/// <summary>A borderless window (for splash screens)</summary>
		public class WindowSupport
		{
			public static System.Windows.Forms.Form CreateWindow()
			{
				System.Windows.Forms.Form window = new System.Windows.Forms.Form();
				window.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				window.ShowInTaskbar = false;
				window.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				return window;
			}
		}

		/// <summary>Keeps the command buttons registered by the windows</summary>
		public class CommandManager
		{
			private static System.Collections.ArrayList commands = new System.Collections.ArrayList();

			public static void CheckCommand(System.Windows.Forms.ButtonBase button)
			{
				lock (commands)
				{
					if (!commands.Contains(button))
						commands.Add(button);
				}
			}
		}

		/// <summary>A dialog showing the progress of a long operation, with a Cancel button</summary>
		public class ProgressMonitorSupport
		{
			private System.Windows.Forms.Form dialog;
			private System.Windows.Forms.Label noteLabel;
			private System.Windows.Forms.ProgressBar bar;
			private System.DateTime started = System.DateTime.Now;
			private bool canceled;
			private int toPopup = 2000;
			private int decideToPopup = 500;

			public ProgressMonitorSupport(System.Windows.Forms.Control parent, object message, string note, int min, int max)
			{
				dialog = new System.Windows.Forms.Form();
				dialog.Text = "Progress";
				dialog.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				dialog.ClientSize = new System.Drawing.Size(320, 110);
				System.Windows.Forms.Label messageLabel = new System.Windows.Forms.Label();
				messageLabel.Text = message == null ? "" : message.ToString();
				messageLabel.SetBounds(10, 8, 300, 18);
				noteLabel = new System.Windows.Forms.Label();
				noteLabel.Text = note;
				noteLabel.SetBounds(10, 28, 300, 18);
				bar = new System.Windows.Forms.ProgressBar();
				bar.SetBounds(10, 50, 300, 18);
				bar.Minimum = min;
				bar.Maximum = max;
				System.Windows.Forms.Button cancel = new System.Windows.Forms.Button();
				cancel.Text = "Cancel";
				cancel.SetBounds(235, 76, 75, 24);
				cancel.Click += delegate { canceled = true; Close(); };
				dialog.Controls.AddRange(new System.Windows.Forms.Control[] { messageLabel, noteLabel, bar, cancel });
				if (parent != null)
					dialog.Owner = parent.FindForm();
			}

			public string Note { set { noteLabel.Text = value; } }
			public int Minimum { set { bar.Minimum = value; } }
			public int Maximum { set { bar.Maximum = value; } }
			public int ToPopup { set { toPopup = value; } }
			public int DecideToPopup { set { decideToPopup = value; } }
			public bool Canceled { get { return canceled; } }

			/// <summary>Sets the progress; the dialog shows once the operation has run longer than ToPopup ms, and closes at the maximum</summary>
			public int Progress
			{
				set
				{
					if (dialog == null)
						return;
					bar.Value = System.Math.Max(bar.Minimum, System.Math.Min(bar.Maximum, value));
					if (value >= bar.Maximum)
					{
						Close();
						return;
					}
					double elapsed = (System.DateTime.Now - started).TotalMilliseconds;
					if (!dialog.Visible && elapsed >= decideToPopup && elapsed >= toPopup)
						dialog.Show();
				}
			}

			public void Close()
			{
				if (dialog != null)
				{
					dialog.Dispose();
					dialog = null;
				}
			}
		}
    }
