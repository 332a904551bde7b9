/*
 * Computes least-squares slopes from waveform samples. Each raw short sample becomes a value as
 * raw * VerticalScale - VerticalOffset. Samples from two waveforms at the same index are paired as
 * x and y, and the slope is (n*Σxy - Σx*Σy) / (n*Σx² - (Σx)²). The clockwise and anticlockwise
 * variants sum two index segments into one fit. calculateSlopeOfCurve instead uses the sample's
 * time position as x.
 */
using beltara.api.tds.waveform;

namespace Zalrotor.Scope.Applications.PWR.meas.util
{
	public class SlopeCalculation
	{
		public SlopeCalculation()
		{
		}
		public virtual double  calculateSlope(StaticAllocatedShortWaveform xAxisWfm, StaticAllocatedShortWaveform yAxisWfm, int startIndex, int stopIndex)
		{
			double x = 0.0, y = 0.0;
			double sum_x = 0.0, sum_y = 0.0, sum_xy = 0.0, sum_x2 = 0.0;
			double yScale = yAxisWfm.VerticalScale;
			double yOffset = yAxisWfm.VerticalOffset;
			double xScale = xAxisWfm.VerticalScale;
			double xOffset = xAxisWfm.VerticalOffset;
			int totalPts = stopIndex - startIndex + 1;
			for (int cnt = startIndex; cnt <= stopIndex; cnt++)
			{
				// With raw 100, scale 0.01 and offset 0.5, the value is 1.0 - 0.5 = 0.5.
				x = (xAxisWfm.data[cnt] * xScale) - xOffset;
				y = (yAxisWfm.data[cnt] * yScale) - yOffset;
				sum_x += x;
				sum_y += y;
				sum_xy += x * y;
				sum_x2 += x * x;
			}
			// For x = 0,1,2 and y = 1,3,5: n=3, Σx=3, Σy=9, Σxy=13 and Σx²=5, giving
			// (39-27)/(15-9) = 2. A single point or equal x values make the denominator 0, so the
			// double division yields NaN or Infinity rather than throwing.
			double retVal = ((totalPts * sum_xy) - (sum_x * sum_y)) / (totalPts * sum_x2 - sum_x * sum_x);
			return retVal;
		}
		public virtual double calculateSlopeAntiClockWise(StaticAllocatedShortWaveform xAxisWfm, StaticAllocatedShortWaveform yAxisWfm, int startIndex, int stopIndex, int minIndex, int maxIndex)
		{
			double x = 0.0, y = 0.0;
			double sum_x = 0.0, sum_y = 0.0, sum_xy = 0.0, sum_x2 = 0.0;
			double yScale = yAxisWfm.VerticalScale;
			double yOffset = yAxisWfm.VerticalOffset;
			double xScale = xAxisWfm.VerticalScale;
			double xOffset = xAxisWfm.VerticalOffset;
			// The first loop excludes maxIndex and the second includes stopIndex, so this equals
			// the points visited. For start=8, max=10, min=0 and stop=2, the loops read 8,9 and
			// 0,1,2, and the count is 10+(-6)+1 = 5.
			int totalPts = ((maxIndex - minIndex) + (stopIndex - startIndex)) + 1;
			for (int i = startIndex; i < maxIndex; i++)
			{
				x = (xAxisWfm.data[i] * xScale) - xOffset;
				y = (yAxisWfm.data[i] * yScale) - yOffset;
				sum_x += x;
				sum_y += y;
				sum_xy += x * y;
				sum_x2 += x * x;
			}
			
			for (int i = minIndex; i <= stopIndex; i++)
			{
				x = (xAxisWfm.data[i] * xScale) - xOffset;
				y = (yAxisWfm.data[i] * yScale) - yOffset;
				sum_x += x;
				sum_y += y;
				sum_xy += x * y;
				sum_x2 += x * x;
			}
			double retVal = ((totalPts * sum_xy) - (sum_x * sum_y)) / (totalPts * sum_x2 - sum_x * sum_x);
			return retVal;
		}
		
		
		public virtual double calculateSlopeClockWise(StaticAllocatedShortWaveform xAxisWfm, StaticAllocatedShortWaveform yAxisWfm, int startIndex, int stopIndex, int minIndex, int maxIndex)
		{
			double x = 0.0, y = 0.0;
			double sum_x = 0.0, sum_y = 0.0, sum_xy = 0.0, sum_x2 = 0.0;
			double yScale = yAxisWfm.VerticalScale;
			double yOffset = yAxisWfm.VerticalOffset;
			double xScale = xAxisWfm.VerticalScale;
			double xOffset = xAxisWfm.VerticalOffset;
			// The count is the number of points the two loops
			// actually visit.
			int totalPts = (startIndex - minIndex + 1) + (maxIndex - stopIndex + 1);
			
			// Walks down from startIndex to minIndex, then from maxIndex down to stopIndex. For
			// start=2, min=0, max=10 and stop=8, the loops read 2,1,0 and 10,9,8, which is 6
			// points.
			for (int i = startIndex; i >= minIndex; i--)
			{
				x = (xAxisWfm.data[i] * xScale) - xOffset;
				y = (yAxisWfm.data[i] * yScale) - yOffset;
				sum_x += x;
				sum_y += y;
				sum_xy += x * y;
				sum_x2 += x * x;
			}
			
			for (int i = maxIndex; i >= stopIndex; i--)
			{
				x = (xAxisWfm.data[i] * xScale) - xOffset;
				y = (yAxisWfm.data[i] * yScale) - yOffset;
				sum_x += x;
				sum_y += y;
				sum_xy += x * y;
				sum_x2 += x * x;
			}
			
			double retVal = ((totalPts * sum_xy) - (sum_x * sum_y)) / (totalPts * sum_x2 - sum_x * sum_x);
			return retVal;
		}
		

		/// <summary>
		/// Same fit as the first overload, except that y uses the caller's scale and offset instead
		/// of yAxisWfm's own vertical settings.
		/// </summary>
		public virtual double calculateSlope(StaticAllocatedShortWaveform xAxisWfm, StaticAllocatedShortWaveform yAxisWfm, int startIndex, int stopIndex, double scale, double offset)
		{
			double x = 0.0, y = 0.0;
			double sum_x = 0.0, sum_y = 0.0, sum_xy = 0.0, sum_x2 = 0.0;
			double yScale = scale;
			double yOffset = offset;
			double xScale = xAxisWfm.VerticalScale;
			double xOffset = xAxisWfm.VerticalOffset;
			int totalPts = stopIndex - startIndex + 1;
			for (int cnt = startIndex; cnt <= stopIndex; cnt++)
			{
				x = (xAxisWfm.data[cnt] * xScale) - xOffset;
				y = (yAxisWfm.data[cnt] * yScale) - yOffset;
				sum_x += x;
				sum_y += y;
				sum_xy += x * y;
				sum_x2 += x * x;
			}
			double retVal = ((totalPts * sum_xy) - (sum_x * sum_y)) / (totalPts * sum_x2 - sum_x * sum_x);
			return retVal;
		}
		
		public virtual double calculateSlopeOfCurve(StaticAllocatedShortWaveform aWfm, int startIndex, int stopIndex)
		{
			int i = 0;
			double averageX = 0.0, averageY = 0.0, mtemp = 0.0, xOffset = 0.0, yOffset = 0.0, xScale = 0.0, yScale = 0.0;
			double num = 0.0, den = 0.0, slope = 0.0;
			double x = 0.0, y = 0.0;

		    yScale = aWfm.VerticalScale;
			yOffset = aWfm.VerticalOffset;
			xScale = aWfm.HorizontalScale;
			xOffset = aWfm.HorizontalOffset;
			//This is to find the average of x and y values
			for (i = 1; i <= stopIndex - startIndex + 1; i++)
			{
				// x comes from the sample index through HorizontalScale plus HorizontalOffset, not
				// from a second waveform.
				x = (startIndex + i - 1) * xScale + xOffset;
				y = (aWfm.data[startIndex + i - 1] * yScale) - yOffset;
				averageX += x;
				averageY += y;
			}
			averageX = averageX / (stopIndex - startIndex + 1);
			averageY = averageY / (stopIndex - startIndex + 1);
			
			for (i = 1; i <= (stopIndex - startIndex + 1); i++)
			{
				x = (startIndex + i - 1) * xScale + xOffset;
				y = (aWfm.data[startIndex + i - 1] * yScale) - yOffset;
				mtemp = mtemp + ((x - averageX) * (y - averageY));
				den = den + ((x - averageX) * (x - averageX));
			}
			// This is the mean-centred form of the same fit. For a horizontal scale of 0.5 and y =
			// 1,2,3 at indices 0..2, the x values are 0, 0.5 and 1 with means 0.5 and 2. That
			// gives Σ(dx*dy) = 1 and Σdx² = 0.5, so the slope is 2.
			slope = mtemp / den;
			return slope;
		}
	}
}
