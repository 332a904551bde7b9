namespace beltara.util
{
    /// <summary>
    /// Interface for ResultProviders that have double[] data as a result.
    /// </summary>
    public interface DataProvider : ResultProvider
    {
        /// <summary>
        /// Numeric results as a double array beside the base Results list.
        /// </summary>
        double[] Data{get;}
        double getMaxValue();
        double getMinValue();
        /// <summary>
        /// Value at the given index of Data.
        /// </summary>
        double getValueAtIndex(int anIndex);
    }
}
