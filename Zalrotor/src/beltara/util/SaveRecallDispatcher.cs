using System;
using System.IO;
using System.Collections;
using beltara.apps.dso.proxies;
using System.Text;

namespace beltara.util
{

    /// <summary> This abstract class defines the fucntionality for Programmable that responds to
    /// the setup variable recall. It consists of a collection of SaveRecallObjects
    /// that respond to the dispatching of the requests this class receives via
    /// the setup variable. It is the responsibility of the subclasses to define
    /// the set of SaveRecallObjects of which it consists. Register as IpcProgrammable
    /// to receive notification for the Restore and Save variables. On restore, call
    /// recallState for each SaveRecallObject, and on Save vall saveState for
    /// each SaveRecallObject. On recall, the inputstream is parsed and the knowledge
    /// of each subobject is encapsulate in each subclass. This means that the static
    /// definition of the displatcher is relies on the the static definition of
    /// that object. Subclasses also define the types of SaveRecallObjects.
    /// </summary>
    public abstract class SaveRecallDispatcher : Programmable
    {
        /// <summary>
        /// The first dispatcher made becomes the shared one; later instances never replace it.
        /// </summary>
        private static SaveRecallDispatcher theDispatcher;

        public abstract System.String ApplicationInfo
        {
            get;
        }

        public abstract System.String getDirectory();

        protected internal abstract System.String getFileName();

        protected internal abstract bool isAppNameInvalid(System.String aName);

        private void InitBlock()
        {
        }
        protected internal virtual System.String DefaultValueString
        {
            get
            {
                // Read failures yield this line, so the value after '=' becomes "invalid", which
                // getDoubleFromReader turns into NaN.
                return "=invalid";
            }

        }
        protected internal virtual System.IO.Stream InputStream
        {
            get
            {
                System.IO.Stream str;
                try
                {
                    if (PcBased)
                    {
                        str = new System.IO.FileStream(getFileName(), System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    }
                    else
                    {
                        str = ScopeProxyRegistry.Registry.FileSystemProxy.read(getFileName());
                    }
                }
                catch (System.IO.IOException ioEx)
                {
                    throw ioEx;
                }
                return str;
            }
        }
        protected internal virtual System.IO.Stream OutputStream
        {
            get
            {
                System.IO.Stream str;
                try
                {
                    if (PcBased)
                    {
                        System.String dir = getDirectory();
                        // The path is built as directory, separator, file name; check2 then names
                        // the folder holding that file.
                        System.IO.FileInfo check = new System.IO.FileInfo(dir + System.IO.Path.DirectorySeparatorChar + getFileName());
                        System.IO.FileInfo check2 = new System.IO.FileInfo(check.DirectoryName);
                        // Creates the folder only when no file or folder of that name exists.
                        if (!(System.IO.File.Exists(check2.FullName) || System.IO.Directory.Exists(check2.FullName)))
                        {
                            try
                            {
                                System.IO.Directory.CreateDirectory(check2.FullName);
                            }
                            // Security exception must not return -- if it does this object
                            // will throw a null pointer exception
                            catch (System.Security.SecurityException se)
                            {
                                SupportClass.WriteStackTrace(se, Console.Error);
                            }
                        }
                        // FileMode.Create truncates any earlier save.
                        str = new System.IO.FileStream(check.FullName, System.IO.FileMode.Create);
                    }
                    else
                    {
                        // On the instrument the settings are written to memory first and handed to
                        // the file proxy in saveState.
                        str = new System.IO.MemoryStream();
                    }
                }
                catch (System.IO.IOException ioEx)
                {
                    throw ioEx;
                }
                return str;
            }
        }
        public virtual System.IO.StreamReader Reader
        {
            get
            {
                System.IO.StreamReader aReader;
                try
                {
                    if (PcBased)
                    {
                        System.String dir = getDirectory();
                        // Default encoding is the system ANSI code page, which must match what
                        // saveState writes.
                        aReader = new System.IO.StreamReader(dir + System.IO.Path.DirectorySeparatorChar + getFileName(), System.Text.Encoding.Default);
                    }
                    else
                    {
                        System.IO.MemoryStream inpStrm = ScopeProxyRegistry.Registry.FileSystemProxy.read(getFileName());
                        aReader = new System.IO.StreamReader(inpStrm, System.Text.Encoding.Default);
                    }
                }
                catch (System.IO.IOException ioEx)
                {
                    throw ioEx;
                }
                return aReader;
            }
        }
        protected internal virtual System.Collections.ArrayList SaveRecallObjects
        {
            get
            {
                return fieldSaveRecallObjects;
            }

        }
        public virtual bool PcBased
        {
            get
            {
                return fieldPcBased;
            }
            set
            {
                fieldPcBased = value;
            }
        }
        internal bool fieldPcBased = false;
        /// <summary>
        /// Synchronized list, yet add and remove also lock the instance; recall and save enumerate
        /// in insertion order.
        /// </summary>
        private System.Collections.ArrayList fieldSaveRecallObjects = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));

        /// <summary> SaveRecallDispatcher constructor comment</summary>
        public SaveRecallDispatcher()
            : base()
        {
            InitBlock();
            // Only the first instance registers for remote variables and detects the platform.
            if (null == getDispatcher())
            {
                setDispatcher(this);
                // In case we are a local dispatcher it is true that we
                // have no beltaraProgrammable instance and that we should not register as a Programmable
                if (!(null == (System.String)SupportClass.GetProperties().Get("beltaraProgrammable")))
                {
                    RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
                }
                System.String os = SupportClass.GetProperties().Get("os.name");
                if (null != os)
                    PcBased = os.IndexOf("Windows") >= 0;
            }
        }

        /// <summary>Method to add a SaveRecallObject to this Dispatcher.</summary>
        public virtual void addSaveRecallObject(SaveRecallObject anObject)
        {
            lock (this)
            {
                if (anObject != null)
                {
                    SaveRecallObjects.Add(anObject);
                }
            }
        }
        /// <summary>Method that defines the default interpretation of
        /// the defaultSetting method of the SaveRecallObject for each modular entity.
        /// </summary>
        protected internal virtual System.String defaultSettingString()
        {
            StringBuilder buf = new StringBuilder();
            System.Collections.IEnumerator eachObj = SaveRecallObjects.GetEnumerator();
            SaveRecallObject anObj;
            System.String sep = System.Environment.NewLine;
            buf.Append(ApplicationInfo + sep);
            while (eachObj.MoveNext())
            {
                anObj = (SaveRecallObject)eachObj.Current;
                buf.Append(anObj.defaultSettingString() + sep);
            }
            return buf.ToString();
        }
        public virtual void firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
        {
            SupportClass.PropertyChangingEventArgs pc = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
        }
        /// <summary> method that retuns the BlockID enum type represented as a String in the
        /// InputStreamReader . The character representation of the enum is returned.
        /// It is the responsibiity of the SaveRecallDispatcher not only to determine
        /// the stream format but also to ensure that the read does not occur past the
        /// limits of causing an inpstream parasing error. It does so by reading line by
        /// line and returning the current literal content.
        /// </summary>
        public virtual System.String getBlockIDFromReader(System.IO.StreamReader aReader)
        {
            System.String current;
            int start;
            do
            {
                try
                {
                    current = aReader.ReadLine();
                }
                catch (System.IO.IOException ioEx)
                {
                    System.Console.Out.WriteLine("getBlockIDFromReader::SaveRecallDispatcher failed to read line" + " from Reader" + "\n");
                    throw ioEx;
                }
            }
            while (0 == current.Length);
            // look for first "["
            start = current.IndexOf("[");
            if (-1 == start)
            {
                System.Console.Out.WriteLine("getBlockIDFromReader::SaveRecallDispatcher block" + " contains no ID" + "\n");
                throw new IOException("bad block");
            }
            // Returns the text between the first '[' and the first ']'; "[Cursor]" gives "Cursor".
            return current.Substring(start + 1, (current.IndexOf("]") - (start + 1)) - (0));
        }
        public static beltara.util.SaveRecallDispatcher getDispatcher()
        {
            return theDispatcher;
        }
        /// <summary> method that returns the String value of the next line in the given input stream.
        /// If the value of that String is "invalid" return returns NAN. Else it converts the
        /// string holding the number value to double and returns it.
        /// NAN - Not a number value.
        /// </summary>
        public virtual double getDoubleFromReader(System.IO.StreamReader aReader)
        {
            double returnVal;
            // "invalid" becomes NaN; any other text must parse as a double or Parse throws.
            System.String readStr = getStringFromReader(aReader);
            if (readStr.Equals("invalid"))
                returnVal = System.Double.NaN;
            else
                returnVal = System.Double.Parse(readStr);
            return returnVal;
        }
        /// <summary> method that returns the String value of the next line in the
        /// given input stream. The String is assumed to have one the fields of
        /// the format(has non-null vlid value):
        /// {name} = {value}
        /// e.g. timescale = 1E-3
        /// is not in this format, the default value string expresion, returned by
        /// defaultValueString()==("=invalid") is returned.
        /// </summary>
        public virtual System.String getStringFromReader(System.IO.StreamReader aReader)
        {
            System.String ret;
            System.String value_Renamed;
            int idx;
            try
            {
                value_Renamed = aReader.ReadLine();
            }
            catch (System.IO.IOException)
            {
                value_Renamed = DefaultValueString;
            }
            // Everything after the first '=' is returned; without '=' IndexOf gives -1 and the
            // whole line comes back.
            idx = value_Renamed.IndexOf("=");
            ret = value_Renamed.Substring(idx + 1);
            return ret;
        }
        /// <summary> method that returns where the reader's next line starts in its stream, for
        /// resetReader to set the reader back to. The reader buffers ahead, so the position is
        /// counted back from the stream's end by the bytes of what is left to read.
        /// </summary>
        public static long markReader(System.IO.StreamReader aReader)
        {
            long mark = aReader.BaseStream.Length - aReader.CurrentEncoding.GetByteCount(aReader.ReadToEnd());
            resetReader(aReader, mark);
            return mark;
        }
        /// <summary> method that sets the reader back to a position markReader returned.</summary>
        public static void resetReader(System.IO.StreamReader aReader, long mark)
        {
            aReader.BaseStream.Position = mark;
            aReader.DiscardBufferedData();
        }
        protected internal virtual void handleIOException(System.IO.IOException e)
        {
            System.Console.Out.WriteLine(GetType().FullName + ": " + e.Message);
            if (PcBased)
            {
                // Dialogs only on a PC; on the instrument the error goes only to the console.
                SupportClass.OptionPaneSupport.ShowMessageDialog(null, e.Message, "IOError", (int)System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary> It implements the PropertyChangeListener callback method to listen for
        /// the "setup" variables([Default] [Recall] [Save] )
        /// </summary>
        public virtual void propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs evt)
        {
            System.String prop = evt.PropertyName;
            System.String val = (System.String)evt.NewValue;
            bool valid = false;
            // Only "Default", "Recall" and "Save" are handled; afterwards the value is set back to
            // a blank.
            if (prop.Equals("setup"))
            {
                if (val.Equals("Default"))
                {
                    recallDefaultState();
                    valid = true;
                }
                else if (val.Equals("Recall"))
                {
                    recallState();
                    valid = true;
                }
                else if (val.Equals("Save"))
                {
                    saveState();
                    valid = true;
                }
                if (valid)
                {
                    firePropertyChange("setup", val, " ");
                }
            }
        }
        public virtual void recallDefaultState()
        {
            firePropertyChange("setup", null, "Default");
        }
        public virtual void recallState()
        {
            System.IO.StreamReader aReader;
            try
            {
                aReader = Reader;
            }
            catch (System.IO.IOException e)
            {
                System.Console.Error.WriteLine(".ini file not found \n");
                handleIOException(e);
                return ;
            }
            recallStateFromReader(aReader);
            firePropertyChange("setup", null, "Recall");
            try
            {
                aReader.Close();
            }
            catch (System.IO.IOException e)
            {
                System.Console.Error.WriteLine("IOException encountered when closing .ini file in" + " SaveRecallDispatcher \n");
                handleIOException(e);
            }
        }
        /// <summary> This does not define the format for the recall and so is not concrete</summary>
        protected internal virtual void recallStateFromReader(System.IO.StreamReader lowLevelReader)
        {
            System.Collections.IEnumerator eachObj = SaveRecallObjects.GetEnumerator();
            SaveRecallObject anObj;
            System.String str;
            // A second reader on the same base stream, so it reads on from where the buffered
            // first reader left off.
            System.IO.StreamReader aReader = new System.IO.StreamReader(lowLevelReader.BaseStream, lowLevelReader.CurrentEncoding);
            try
            {
                // Because its a mixed ascii file definition:
                str = aReader.ReadLine();
                str = getStringFromReader(aReader);
                if (isAppNameInvalid(str))
                {
                    System.Console.Error.WriteLine("Incompatible .ini file\n");
                    // Close the stream if the file opened from the disk is incompatible.
                    aReader.Close();
                    return ;
                }
                // mode
                str = aReader.ReadLine();
                // end of header:*****************************
                str = aReader.ReadLine();
            }
            catch (System.IO.IOException)
            {
            }
            // Each object reads its block in registration order followed by one blank line, so
            // order must match the saved file.
            while (eachObj.MoveNext())
            {
                anObj = (SaveRecallObject)eachObj.Current;
                if (anObj != null)
                {
                    anObj.recallFromReader(aReader);
                    // Read the blank line
                    try
                    {
                        aReader.ReadLine();
                    }
                    catch (System.IO.IOException ex)
                    {
                        SupportClass.WriteStackTrace(ex, Console.Error);
                    }
                }
                else
                {
                    System.Console.Out.WriteLine("SaveRecallDispatcher.recallStateFromReader: anObj is null.");
                }
            }
            // Notify all listeners
            firePropertyChange("recallState", null, null);
            try
            {
                // Close the stream
                aReader.Close();
            }
            catch (System.IO.IOException)
            {
                System.Console.Error.WriteLine("IOException on stream close in" + " SaveRecallDispatcher>>recallStateFromReader \n");
            }
        }
        /// <summary> Method to remove a SaveRecallObject from this Dispatcher.
        /// </summary>
        public virtual void removeSaveRecallObject(SaveRecallObject anObject)
        {
            lock (this)
            {
                SaveRecallObjects.Remove(anObject);
            }
        }
        public virtual void runningOnPc()
        {
            fieldPcBased = true;
        }
        /// <summary> Writes each string as its plain text, without BinaryWriter's length prefix, in
        /// the encoding Reader reads the file with, so the file holds the text lines recall reads.
        /// </summary>
        private class PlainTextWriter : System.IO.BinaryWriter
        {
            public PlainTextWriter(System.IO.Stream output)
                : base(output, System.Text.Encoding.Default)
            {
            }
            public override void Write(System.String value)
            {
                Write(value.ToCharArray());
            }
        }
        public virtual void saveState()
        {
            System.IO.BinaryWriter aWriter;
            System.IO.Stream out_Renamed;
            System.Collections.IEnumerator eachObj = SaveRecallObjects.GetEnumerator();
            SaveRecallObject anObj;
            System.String version;
            try
            {
                out_Renamed = OutputStream;
            }
            catch (System.IO.IOException ioEx)
            {
                handleIOException(ioEx);
                return ;
            }

            // Strings go into the file as plain text lines, as recall reads them.
            aWriter = new PlainTextWriter(out_Renamed);
            // All file objects write a header, so no modules here
            version = ApplicationInfo;
            try
            {
                // Header is this single line, while recall skips four header lines before reading
                // objects.
                aWriter.Write(version + "\r\n");
            }
            catch (System.IO.IOException ioEx)
            {
                handleIOException(ioEx);
            }
            while (eachObj.MoveNext())
            {
                anObj = (SaveRecallObject)eachObj.Current;
                if (anObj != null)
                {
                    anObj.saveToStream(aWriter);
                    // write a blank line
                    try
                    {
                        aWriter.Write("\r\n");
                    }
                    catch (System.IO.IOException ioEx)
                    {
                        handleIOException(ioEx);
                    }
                }
                try
                {
                    aWriter.Flush();
                }
                catch (System.IO.IOException)
                {
                    System.Console.Error.WriteLine("IOException in SaveRecallDispatcher>>saveState \n");
                }
            }
            try
            {
                aWriter.Flush();
                // On the instrument the memory buffer is only written out here, so a failure
                // before this point saves nothing.
                if (PcBased)
                {
                    out_Renamed.Flush();
                }
                else
                {
                    ScopeProxyRegistry.Registry.FileSystemProxy.write(getFileName(), (System.IO.MemoryStream)out_Renamed);
                }
                firePropertyChange("setup", null, "Save");
                aWriter.Close();
                out_Renamed.Close();
            }
            catch (System.IO.IOException)
            {
                System.Console.Error.WriteLine("stream close exception in SaveRecallDispatcher>>saveState \n");
            }
        }
        private void setDispatcher(SaveRecallDispatcher anObj)
        {
            theDispatcher = anObj;
        }
        /// <summary> Submits the properties to be watched by this Programmable.
        /// </summary>
        public virtual System.Collections.ArrayList submitPropertyNames()
        {
            // Only the "setup" variable is watched; propertyChange ignores the others.
            System.Collections.ArrayList setupVars = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
            setupVars.Add("setup");
            return setupVars;
        }
    }
}
