using System.Collections;

namespace beltara.util
{
    /// <summary>
    /// Interface for ResultProvider that provide measurement type positions.
    /// </summary>
    public interface ResultPositionProvider : ResultProvider
    {
        /// <summary>
        /// Positions of the measurement types, as an untyped ArrayList.
        /// </summary>
        ArrayList ResultsPosition {get;}

    }
}
