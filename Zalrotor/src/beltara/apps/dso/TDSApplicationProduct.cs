using System;
using System.Runtime.CompilerServices;

using beltara.apps.dso.proxies;
using beltara.util;

namespace beltara.apps.dso
{
    /// <summary> The following four methods form the main framework application.
    /// Based on the inverted user interface principle, we have designed
    /// a protocol for these methods which permits the substitution of any subclass
    /// in the associated places during the main application startup.
    /// <p>
    /// Acts as a protocol for constructing a new oscilloscope application.
    /// First of all, a user could create a specific subclass for a different
    /// oscilloscope.  Main application procedure used by TDS applications is
    /// to run on TDS.  Adds several constraints to the basic <code>Application</code> concept.
    /// First of all, it is to be capable of being run remotely.  Secondly it is allowed
    /// to modify the platform instrument.  Note that various validations still
    /// need to be performed, such as: is the application already running,
    /// is this a valid application product, is the instrument valid, etc.
    /// <p>
    /// The constants copyRight, promoShortName, and EmailSoftID are
    /// completely customizable.  They are to be filled in by the concrete
    /// subclass of the <code>BeltaraApplicationProduct</code>.
    /// <p>
    /// Since this application has to work remotely, we require the
    /// RecallSystem option.  In addition, because this is the sole application
    /// portable to non-TDS platforms, we use DataSourceProxy.  Any desired feature
    /// specific to TDS is in the scopelib project.
    /// <p>
    /// In this case, to modify our platform instrument, we:
    /// <ol>
    /// <li> Pop up a window asking for the user about the platform instrument...
    /// <li> Do what it says, then
    /// <li> replace the platform instrument with a basic configuration
    /// </ol>
    /// Such a configuration is very application specific.
    /// We reset the application to allow no leakage between client venues.
    /// <p>
    /// Note that basic information must still appear in the Oscilloscope's fields such as:
    /// company, email, copyright, etc.  These appear in the "default" configuration.
    /// 
    /// Loosely based on Instrument.java, we have selected the most
    /// important methods for running applications.  We also had
    /// to define the model so the GUI could handle changes.
    /// </summary>
    /// <seealso cref="DsoApplication">
    /// </seealso>
    /// <seealso cref="TDSApplication">
    /// </seealso>
    public abstract class TDSApplicationProduct : TDSApplication
    {
        /// <summary> expected CRC of the application file  (abstract property)</summary>
        protected internal abstract short FileCRC { get; }
        public abstract override string Name { get; }
        public abstract string FullName { get; }
        public abstract string Version { get; }
        /// <summary> Checks the CRC of the application file.  When it is invalid the
        /// application refuses to run on the instrument's own operating system and
        /// otherwise prints a warning and proceeds.
        /// </summary>
        override protected internal void validateApplication()
        {
            // The file is looked up on the instrument disk under the app's Name with an .APP
            // extension.
            System.String appName = "hd0:/" + Name + ".APP";

            if (!ScopeProxyRegistry.Registry.FileSystemProxy.isAppCRCValid(appName, FileCRC))
            {
                //warning the user that application won't run remotely
                System.String osName = SupportClass.GetProperties()["os.name"];

                // On VxWorks a bad CRC throws, which makes initializeAndRun terminate the app;
                // elsewhere it only warns.
                if (osName.Equals("VxWorks"))
                {
                    throw new System.Exception();
                }
                System.Console.Error.WriteLine("***WARNING***");
                System.Console.Error.WriteLine("    Subclass of BeltaraApplicationProduct has invalid CRC.");
                System.Console.Error.WriteLine("    Appliction will NOT run if loaded onto TDS Instrument!");
                System.Console.Error.WriteLine("    To fix, modify the getFileCRC() method in the main");
                System.Console.Error.WriteLine("\tto return CRC value listed above.");
                System.Console.Error.WriteLine("");
                System.Console.Error.WriteLine("\tApplication will now proceed to run...");
            }
        }
    }
}
