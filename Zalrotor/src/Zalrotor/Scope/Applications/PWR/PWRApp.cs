using System;

namespace Zalrotor.Scope.Applications.PWR
{   
    /// <summary>
    /// Functionality to support C#
    /// </summary>
    public class PWRApp
    {
        /// <summary>
        /// C# main need to pass to PWR2App
        /// </summary>
        [STAThread]
        static public void Main(string[] args)
        {           
            // Reading the singleton is enough to start the application. The local variable is
            // never used.
            PWR2App appIns = PWR2App.Application;
        }
    }
}
