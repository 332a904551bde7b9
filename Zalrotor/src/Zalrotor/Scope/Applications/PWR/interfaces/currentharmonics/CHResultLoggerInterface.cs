using System.Windows.Forms;

namespace Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics
{
    /// <summary>
    /// Interface to handle the results for current harmonics
    /// </summary>
    public interface CHResultLoggerInterface : PWRPropertySupport, PropertySupport, DirectoryObject
    {

        /// <summary>
        /// Logs results under the measurement name. The overload below also takes a file name and a
        /// parent form.
        /// </summary>
        void logResults(string measName);

        void logResults(string measName, string strFileName, Form p_parentForm);


        #region Properties

        /// <summary>
        /// Name of the destination the results are logged to.
        /// </summary>
        string DestinationName { get; set; }

        #endregion
    }
}
