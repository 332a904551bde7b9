using System.Collections;

namespace beltara.util
{
    /// <summary>
    /// Defines the interface for objects that provide a context specific list of "results"
    /// </summary>
    public interface ResultProvider
    {
        /// <summary>
        /// Results list as an untyped ArrayList, with the units of the values.
        /// </summary>
        ArrayList Results {get;}
        string ValueUnits {get;}

    }
}
