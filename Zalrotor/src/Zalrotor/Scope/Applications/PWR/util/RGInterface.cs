namespace Zalrotor.Scope.Applications.PWR.util
{
    /// <summary>
    /// Interface to provide necessary services for Report Generation
    /// </summary>
    public interface RGInterface
    {
        /// <summary>
        /// Returns and sets the Report Generation Template Path
        /// </summary>
        string getReportTemplatePath();
        /// <summary>
        /// Each path, whether template, layout or report file, has its own get and set method.
        /// </summary>
        string getReportLayoutPath();
        string getReportFilePath();
        void setReportTemplatePath(string templatePath);
        void setReportLayoutPath(string layoutPath);
        void setReportFilePath(string reportpath);
    }
}
