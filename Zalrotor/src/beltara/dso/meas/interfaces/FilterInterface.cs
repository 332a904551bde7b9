namespace beltara.dso.meas.interfaces
{
	/// <summary>
	/// Marks a decomposition filter applied to a waveform (FilterSingleDFT).
	/// </summary>
	public interface FilterInterface
	{
	}
}
