using System.Collections;

namespace beltara.util
{
    /// <summary>
    /// Interface for objects that host properties especially when programming.
    /// </summary>
    public interface Programmable
    {
        /// <summary>
        /// Names of the properties this object offers for programming.
        /// </summary>
        ArrayList submitPropertyNames();
    }
}
