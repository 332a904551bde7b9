using Zalrotor.Scope.Applications.PWR.interfaces.config;
namespace Zalrotor.Scope.Applications.data.config
{
    /// <summary>
    /// Summary description for DeviceLossData.
    /// </summary>
    public class DeviceLossData
    {
        /// <summary>
        /// Holds no data yet; only the empty default constructor exists.
        /// </summary>
        public DeviceLossData()
        {
        }
    }
}
