using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

using beltara.apps.dso.proxies;
using beltara.util;

namespace beltara.apps.dso
{
    /// <summary>  </summary>
    /// <seealso cref="beltara.apps.dso.TDSApplicationProduct">
    /// 
    /// </seealso>
    public abstract class TDSApplication : DsoApplication
    {
        virtual protected internal bool AppPermanent
        {
            get
            {
                return true;
            }

        }

        private bool AppRunning
        {
            get
            {
                return (ScopeProxyRegistry.Registry.ApplicationBridgeProxy.ExtAppState);
            }

        }

        /// <summary> Name of backup file to be saved used to restore pre-application
        /// settings upon termination.
        /// </summary>
        public static readonly System.String scopeOriginalFilename = "scopeOriginal.set";

        /// <summary> no graphics to close, no session file to update, no elements persistent between runs  (empty concrete method)</summary>
        protected internal override void finalizeGUI()
        {
        }
        /// <summary> Object constituents have been initialized and are active, now update their attributes
        /// from persistently saved session file.
        /// </summary>
        protected internal override void finalizeSetup()
        {
        }
        /// <summary>  Since TDS is embedded app which never quits, we will just minimize it
        
        /// </summary>
        public virtual void hideApplication()
        {
            ScopeProxyRegistry.Registry.ApplicationBridgeProxy.setScopeAppWindow("FULLSCREEN");
        }

        public override void initializeProxies()
        {
            System.String errMsg;

            try
            {
                ScopeProxyRegistry.createTDSProxies();
            }
            catch (beltara.api.gpib.GpibErrorException ge)
            {
                System.Console.Out.WriteLine("InstGpibBus: gpibErr: " + ge.Message);
                errMsg = "Attempt to run too many applications concurrently.";
                // A backslash separator is used as the test for Windows; dialogs and the backup
                // save run only there.
                if (Path.DirectorySeparatorChar.ToString().Equals("\\"))
                {
                    SupportClass.OptionPaneSupport.ShowMessageDialog(null, errMsg, "Error", (int) System.Windows.Forms.MessageBoxIcon.Error);
                }
                // Each connection failure ends the process with exit code -1 after the message is
                // shown.
                System.Environment.Exit(- 1);
            }
            catch (beltara.api.gpib.GpibTimeoutException ge)
            {
                System.Console.Out.WriteLine("InstGpibBus: gpibTimeout: " + ge.Message);
                errMsg = "Command timeout occurred.";
                if (Path.DirectorySeparatorChar.ToString().Equals("\\"))
                {
                    SupportClass.OptionPaneSupport.ShowMessageDialog(null, errMsg, "Error", (int) System.Windows.Forms.MessageBoxIcon.Error);
                }
                System.Environment.Exit(- 1);
            }
            catch (System.Exception e)
            {
                System.Console.Out.WriteLine("InstGpibBus: <unknown>: " + e.Message);
                errMsg = "Unknown GPIB error.";
                if (Path.DirectorySeparatorChar.ToString().Equals("\\"))
                {
                    SupportClass.OptionPaneSupport.ShowMessageDialog(null, errMsg, "Error", (int) System.Windows.Forms.MessageBoxIcon.Error);
                }
                System.Environment.Exit(- 1);
            }
            //
            // have to check if another is already running
            //
            if (AppRunning)
            {
                errMsg = "Attempt to run too many applications concurrently.";
                if (Path.DirectorySeparatorChar.ToString().Equals("\\"))
                {
                    SupportClass.OptionPaneSupport.ShowMessageDialog(null, errMsg, "Error", (int) System.Windows.Forms.MessageBoxIcon.Error);
                }

                System.Environment.Exit(- 1);
            }

            // Non-permanent apps shut down the instrument link before they exit.
            if (!AppPermanent)
            {
                this.terminateApplication();
                System.Environment.Exit(- 1);
            }

            try
            {
                //
                // do not change this to show the save setting dialog.
                //
                if (Path.DirectorySeparatorChar.ToString().Equals("\\"))
                {
                    // Saves the instrument's current setup as C:\scopeOriginal.set before the app
                    // changes anything.
                    ScopeProxyRegistry.Registry.SaveRecallSystemProxy.saveSetup("C:" + Path.DirectorySeparatorChar+scopeOriginalFilename);
                }
            }
            catch (System.Exception)
            {
                System.Console.Error.WriteLine("failed to save TDS setup file: " + scopeOriginalFilename);
            }
        }
        /// <summary> Do everything necessary to finish off application programs.  No local
        /// environment exists to be logged or flushed.  Tell registry to reset all remote
        /// variables. Note that <code>GpibDevice</code> thread invokes
        /// <code>System.exit(0)</code>.
        /// </summary>
        public override void terminateApplication()
        {
            ScopeProxyRegistry.Registry.MessageBoxProxy.terminateDisplay();
            ScopeProxyRegistry.Registry.ApplicationBridgeProxy.resetAllVariables();
            // Clears the running flag that initializeProxies checks, so a later start is not
            // refused.
            ScopeProxyRegistry.Registry.ApplicationBridgeProxy.ExtAppState = false;
            SupportClass.GetProperties().Remove("beltaraProgrammable");
            beltara.util.SysOutRedirect.stop();

            // Taking the device monitor keeps others from using the device while it goes offline.
            lock (ScopeProxyRegistry.Registry.getGpibDevice())
            {
                ScopeProxyRegistry.Registry.getGpibDevice().offline();
                Process.GetCurrentProcess().Close();
            }
        }
        /// <summary> No validation is needed at this level. </summary>
        protected internal override void validateApplication()
        {
        }
    }
}
