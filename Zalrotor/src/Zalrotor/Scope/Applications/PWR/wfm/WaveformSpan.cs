/*
 * Keeps a start and a stop position as percentages, each clamped to 0–100, with start never above
 * stop; moving either bound past the other drags the other one along with it.
 */
namespace Zalrotor.Scope.Applications.PWR.wfm
{
	public class WaveformSpan
	{
		public virtual double StartPercent
		{
			get
			{
				return fieldStartPercent;
			}
			
			set
			{
				fieldStartPercent = System.Math.Max(value, 0);
				fieldStartPercent = System.Math.Min(fieldStartPercent, 100);
				// Setting start to 80 while stop is 50 raises stop to 80; the nested stop setter
				// then sees stop equal to start, so the calls end there.
				if (fieldStartPercent > StopPercent)
				{
					StopPercent = fieldStartPercent;
				}
			}
			
		}
		public virtual double StopPercent
		{
			get
			{
				return fieldStopPercent;
			}
			
			set
			{
				fieldStopPercent = System.Math.Max(value, 0);
				fieldStopPercent = System.Math.Min(fieldStopPercent, 100);
				if (fieldStopPercent < StartPercent)
				{
					StartPercent = fieldStopPercent;
				}
			}
			
		}
		private double fieldStartPercent = 0;
		private double fieldStopPercent = 100;
		public WaveformSpan()
		{
		}
		
		/// <summary>
		/// Start is applied before stop, so WaveformSpan(70, 30) first sets start to 70 and then
		/// stop to 30, which pulls start down to 30 and gives a 30–30 span.
		/// </summary>
		public WaveformSpan(double start, double end)
		{
			StartPercent = start;
			StopPercent = end;
		}
	}
}
