using System.Collections;

namespace beltara.util
{
    /// <summary>
    /// Interface for ResultProviders that have ArrayList of "records" for results.
    /// </summary>
    public interface RecordProvider : ResultProvider
    {
        /// <summary>
        /// Result records as an untyped ArrayList.
        /// </summary>
        ArrayList ResultRecords {get;}

    }
}
