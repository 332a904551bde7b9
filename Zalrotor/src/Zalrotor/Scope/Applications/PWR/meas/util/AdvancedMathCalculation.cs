using System;
using beltara.api.tds.waveform;

namespace Zalrotor.Scope.Applications.PWR.meas.util
{
	/// <summary>
	/// Range statistics, regression slopes and area helpers for waveforms. The index and value
	/// results are stored in fields and overwritten by each call, so read them straight after the
	/// call that set them.
	/// </summary>
	public class AdvancedMathCalculation
	{		
		/// <summary>
		/// Average from the last calculateAvg, stored back in raw sample units rather than real
		/// units.
		/// </summary>
		public virtual short AvgData
		{
			get
			{
				return avgData;
			}
		}
		public virtual int MaxIndex
		{
			get
			{
				return maxIndex;
			}
		}
		public virtual double MaxValue
		{
			get
			{
				return maxValue;
			}
		}
		public virtual int MinIndex
		{
			get
			{
				return minIndex;
			}
		}
		public virtual double MinValue
		{
			get
			{
				return minValue;
			}
		}

		/// <summary>
		/// minValue and maxValue hold real units after calculateAvg. calculateMax and calculateMin
		/// for waveforms set only the indices.
		/// </summary>
		internal double minValue = 0.0f;
		internal double maxValue;
		internal short avgData = 0;
		internal int maxIndex = 0;
		internal int minIndex = 0;

		
		/// <summary>
		/// This function calculates the Average value of the passed waveform
		/// Number of iterations is equal to (stopIndex-startIndex)
		/// startIndex should always be lower than stopIndex
		/// </summary>
		/// <param name="waveform">StaticAllocatedShortWaveform</param>
		/// <param name="startIndex">int</param>
		/// <param name="stopIndex">int</param>
		/// <see cref="StaticAllocatedShortWaveform"/>
		public virtual void calculateAvg(StaticAllocatedShortWaveform waveform,int startIndex,int stopIndex)
		{
				double verticalScale = waveform.VerticalScale;
				double verticalOffset = waveform.VerticalOffset;
				double sum = 0;
				// Both extremes start from the first sample, so a range of one sample returns that
				// sample for both.
				maxValue = waveform.data[startIndex]*verticalScale - verticalOffset;
				minValue = waveform.data[startIndex]*verticalScale - verticalOffset;
				minIndex = startIndex;
				maxIndex = startIndex;
				double temp = 0;

				for(int index = startIndex;index <=stopIndex;index++)
				{
						temp = waveform.data[index]*verticalScale - verticalOffset;
						sum += temp;
						// The strict comparisons keep the first occurrence when values repeat.
						if(maxValue < temp)
						{
								maxValue = temp;
								maxIndex = index;
						}
						if(minValue > temp)
						{
								minValue = temp;
								minIndex = index;
						}
				}
				// The mean is converted back to raw counts by reversing scale and offset, then
				// cast to short, which truncates toward zero. For example, a mean of 1.25 V with
				// scale 0.01 and offset 0 gives 125. A range where stopIndex equals startIndex - 1
				// divides by zero.
				avgData =(short) ((sum/(stopIndex-startIndex+1) + verticalOffset)/verticalScale);
		}

		/// <summary>
		/// This function can be used to Force MaxPhase, MinPhase and calculateMin, for general math use most of the
		/// Overloaded functions of calculateAvg, calculateMax and calculateMin
		/// This overloaded calculateAvg function uses the passed scale and offset instead of the waveform's own
		/// </summary>
		/// <param name="waveform">StaticAllocatedShortWaveform</param>
		/// <param name="startIndex">int</param>
		/// <param name="stopIndex">int</param>
		/// <param name="scale">double</param>
		/// <param name="offset">double</param>
		/// <see cref="StaticAllocatedShortWaveform"/>
		public virtual void calculateAvg(StaticAllocatedShortWaveform waveform,int startIndex,int stopIndex,double scale,double offset)
		{
				double verticalScale = scale;
				double verticalOffset = offset;
				double sum = 0;
				maxValue = waveform.data[startIndex]*verticalScale - verticalOffset;
				minValue = waveform.data[startIndex]*verticalScale - verticalOffset;
				minIndex = startIndex;
				maxIndex = startIndex;
				double temp = 0;

				for(int index = startIndex;index <=stopIndex;index++)
				{
						temp = waveform.data[index]*verticalScale - verticalOffset;
						sum += temp;
						if(maxValue < temp)
						{
								maxValue = temp;
								maxIndex = index;
						}
						if(minValue > temp)
						{
								minValue = temp;
								minIndex = index;
						}
				}
				// The average is converted back to raw counts using the passed scale and offset,
				// not the waveform's own.
				avgData =(short) ((sum/(stopIndex-startIndex+1) + verticalOffset)/verticalScale);
		}

		/// <summary>
		/// This function calculates the maximum value of the passed data
		/// </summary>
		/// <param name="data">double Array</param>
		/// <returns>Max Value(double)</returns>
		public virtual double calculateMax(double[] data)
		{
				double max = data[0];
				maxIndex = 0;
				for(int index =0 ;index < data.Length;index++)
				{
						if (max < data[index])
						{
								max = data[index];
								maxIndex = index;
						}
				}
				return max;
		}

		/// <summary>
		/// This function calculates the minimum value of the passed data
		/// </summary>
		/// <param name="data">double Array</param>
		/// <returns>Min Value(double)</returns>
		public virtual double calculateMin(double[] data)
		{
				double min = data[0];
				minIndex = 0;
				for(int index =0 ;index < data.Length;index++)
				{
						if (min > data[index])
						{
								min = data[index];
								minIndex = index;
						}
				}
				return min;
		}

		/// <summary>
		/// This function calculates the Max value of the passed waveform
		/// Number of iterations is equal to (stopIndex-startIndex)
		/// startIndex should always be lower than stopIndex
		/// </summary>
		/// <param name="waveform">StaticAllocatedShortWaveform</param>
		/// <param name="startIndex">int</param>
		/// <param name="stopIndex">int</param>
		/// <returns>Max value(double)</returns>
		/// <see cref="StaticAllocatedShortWaveform"/>
		public virtual double calculateMax(StaticAllocatedShortWaveform waveform,int startIndex,int stopIndex)
		{
				double verticalScale = waveform.VerticalScale;
				double verticalOffset = waveform.VerticalOffset;
				// The comparison runs on raw shorts, and only the result is converted. This gives
				// the right answer only when VerticalScale is positive.
				double max = waveform.data[startIndex];
				maxIndex = startIndex;
				for(int index =startIndex ;index <= stopIndex;index++)
				{
						if (max < waveform.data[index])
						{
								max = waveform.data[index];
								maxIndex = index;
						}
				}
				return (max*verticalScale-verticalOffset);
		}

		/// <summary>
		/// This function calculates the Minimum value of the passed waveform
		/// Number of iterations is equal to (stopIndex-startIndex)
		/// startIndex should always be lower than stopIndex
		/// </summary>
		/// <param name="waveform">StaticAllocatedShortWaveform</param>
		/// <param name="startIndex">int</param>
		/// <param name="stopIndex">int</param>
		/// <returns>Min sample value(double)</returns>
		public virtual double calculateMin(StaticAllocatedShortWaveform waveform,int startIndex,int stopIndex)
		{
				double verticalScale = waveform.VerticalScale;
				double verticalOffset = waveform.VerticalOffset;

				double min = waveform.data[startIndex];
				minIndex = startIndex;
				for(int index =startIndex ;index <= stopIndex;index++)
				{
						if (min > waveform.data[index])
						{
								min = waveform.data[index];
								minIndex = index;
						}
				}
				return (min*verticalScale-verticalOffset);
		}

		/// <summary>
		///  This function calculates the slope using Liner Regression method,
		///  using the sample time as x value and the waveform data as y value
		/// </summary>
		/// <param name="aWfm">StaticAllocatedShortWaveform</param>
		/// <param name="startIndex">int</param>
		/// <param name="stopIndex">int</param>
		/// <returns>slope</returns>
		///  <see cref="StaticAllocatedShortWaveform"/>
		public virtual double calculateSlopeOfCurve(StaticAllocatedShortWaveform aWfm, int startIndex , int stopIndex)
		{
				int n = 0;
				double xValue = 0.0, yValue = 0.0, avgX =0.0, avgY = 0.0,numerator = 0.0,denominaator = 0.0;

				double verticalScale = aWfm.VerticalScale;
				double verticalOffset = aWfm.VerticalOffset;
				double horizontalScale = aWfm.HorizontalScale;
				double horizontalOffset = aWfm.HorizontalOffset;

				//lets sum the x and y values to calculate Avg of X and Y
				for(n =1 ;n <= stopIndex - startIndex + 1 ;n++)
				{
						xValue = (startIndex + n -1)* horizontalScale +horizontalOffset;
						yValue =aWfm.data[startIndex + n -1] * verticalScale - verticalOffset;
						avgX +=(xValue);
						avgY +=(yValue);
				}

				avgX /= (stopIndex - startIndex + 1);
				avgY /= (stopIndex - startIndex + 1);

				// num=(x1-avgOfX)(y1-avgOfY)+(x2-avgOfX)(y2-avgOfY)....
				// den=(x1-avgOfX)^2 +(x2-avgOfX)^2 ....

				for(n =1 ;n <= stopIndex - startIndex + 1 ;n++)
				{
						xValue = (startIndex + n -1)* horizontalScale +horizontalOffset;
						yValue =aWfm.data[startIndex + n -1] * verticalScale - verticalOffset;
						numerator += (xValue - avgX)*(yValue - avgY) ;
						denominaator += (xValue - avgX)*(xValue - avgX);
				}
				// With a single sample the denominator is 0, and the division gives NaN.
				double slope = numerator/denominaator;
				return slope;

		}

		/// <summary>
		///  This function calculates the slope using Liner Regression method,
		///  wfm of XAxis should be passed as XAxisWfm and YAxis waveform as YAxiswfm
		/// </summary>
		/// <param name="xAxisWfm">StaticAllocatedShortWaveform</param>
		/// <param name="yAxisWfm">StaticAllocatedShortWaveform</param>
		/// <param name="startIndex">int</param>
		/// <param name="stopIndex">int</param>
		/// it is assumend that startIndex will be the lower one and stopindex will be higher one
		/// <returns>slope</returns>
		///  <see cref="StaticAllocatedShortWaveform"/>
		public virtual double calculateSlope(StaticAllocatedShortWaveform xAxisWfm , StaticAllocatedShortWaveform yAxisWfm , int startIndex , int stopIndex)
		{
				double slope= 0.0,xValue = 0.0, yValue = 0.0, xySum =0.0, xSum = 0.0,ySum = 0.0, sqrxSum = 0.0;

				double verticalScaleYAxis = yAxisWfm.VerticalScale;
				double verticalOffsetYAxis = yAxisWfm.VerticalOffset;
				double verticalScaleXAxis = xAxisWfm.VerticalScale;
				double verticalOffsetXAxis = xAxisWfm.VerticalOffset;
				int counter = stopIndex - startIndex +1;

				//lets do sigma X , sigma Y , sigma xy , sigma x2
				for(int index = startIndex ;index <= stopIndex ;index ++)
				{
						xValue = xAxisWfm.data[index]*verticalScaleXAxis - verticalOffsetXAxis;
						yValue = yAxisWfm.data[index]*verticalScaleYAxis - verticalOffsetYAxis;
						xSum += xValue;
						ySum += yValue;
						xySum += xValue*yValue;
						sqrxSum += xValue*xValue;
				}
				// If all x samples are equal, the denominator is zero.
				slope = ((double)counter * xySum -  xSum * ySum) / ((double)counter * sqrxSum - xSum * xSum);
				return slope;
		}

		/// <summary>
		///  This function calculates the slope using Liner Regression method, 
		///  wfm of XAxis should be passed as XAxisWfm and YAxis waveform as YAxiswfm
		///  it is assumend that startIndex will be the lower one and stopindex will be higher one
		///  Actually the data points are gone to max value first and then falling edge then next rising edge and then falling..
		///  it will be much more helpful for jitter where we calculate slope for high speed data
		/// </summary>
		/// <param name="xAxisWfm">StaticAllocatedShortWaveform</param>
		/// <param name="yAxisWfm">StaticAllocatedShortWaveform</param>
		/// <param name="startIndex">int</param>
		/// <param name="stopIndex">int</param>
		/// <param name="minIndex">int</param>
		/// <param name="maxIndex">int</param>
		/// <returns>slope</returns>
		///  <see cref="StaticAllocatedShortWaveform"/>
		public virtual double calculateSlopeClockWise(StaticAllocatedShortWaveform xAxisWfm , StaticAllocatedShortWaveform yAxisWfm , int startIndex, int stopIndex , int minIndex,int maxIndex)
		{
				double slope= 0.0;
				double xValue = 0.0, yValue = 0.0, xySum =0.0, xSum = 0.0,ySum = 0.0, sqrxSum = 0.0;
				double verticalScaleYAxis = yAxisWfm.VerticalScale;
				double verticalOffsetYAxis = yAxisWfm.VerticalOffset;
				double verticalScaleXAxis = xAxisWfm.VerticalScale;
				double verticalOffsetXAxis = xAxisWfm.VerticalOffset;
				// n is the number of samples actually summed by the two passes below.
				int counter = Math.Max(0, startIndex - minIndex + 1) + Math.Max(0, maxIndex - stopIndex + 1);

				//lets do sigma X , sigma Y , sigma xy , sigma x2
				for(int index = startIndex ;index >= minIndex ;index --)
				{
						xValue = xAxisWfm.data[index]*verticalScaleXAxis - verticalOffsetXAxis;
						yValue = yAxisWfm.data[index]*verticalScaleYAxis - verticalOffsetYAxis;
						xSum += xValue;
						ySum += yValue;
						xySum += xValue*yValue;
						sqrxSum += xValue*xValue;
				}

				//then second half will be added to the existing values
				for(int index = maxIndex ;index >= stopIndex ;index --)
				{
						xValue = xAxisWfm.data[index]*verticalScaleXAxis - verticalOffsetXAxis;
						yValue = yAxisWfm.data[index]*verticalScaleYAxis - verticalOffsetYAxis;
						xSum += xValue;
						ySum += yValue;
						xySum += xValue*yValue;
						sqrxSum += xValue*xValue;
				}

				slope = ((double)counter * xySum -  xSum * ySum) / ((double)counter * sqrxSum - xSum * xSum);
				return slope;
		}


		/// <summary>
		/// This function calculates the  area between the x and y axis curves after picket fencing,
		/// the data will get converted to axis curve after picket fencing
		/// Number of iterations is equal to (stopIndex-startIndex)
		///  startIndex should always be lower than stopIndex
		/// </summary>
		/// <param name="xWfm">StaticAllocatedShortWaveform</param>
		/// <param name="yWfm">StaticAllocatedShortWaveform</param>
		/// <param name="startIndex">int</param>
		/// <param name="stopIndex">int</param>
		/// <param name="xScale">double</param>
		/// <param name="xOffset">double</param>
		/// <param name="yScale">double</param>
		/// <param name="yOffset">double</param>
		/// <returns>area(double)</returns>
		public virtual double calculateAreaBetnCurves(StaticAllocatedShortWaveform xWfm , StaticAllocatedShortWaveform yWfm , int startIndex , int stopIndex, double xScale,double xOffset,double yScale,double yOffset)
		{
				double area = 0.0;
				double xWfmDataI = 0.0,yWfmDataI=0.0;
				double xWfmDataIp1=0.0;
				double yWfmDataIp1 = 0.0;

				double yWfmScale = yScale;
				double yWfmOffset = yOffset;
				double xWfmScale = xScale;
				double xWfmOffset = xOffset;

				for(int index = startIndex;index <= stopIndex;index++)
				{
						xWfmDataI = xWfm.data[index]*xWfmScale - xWfmOffset;
						yWfmDataI = yWfm.data[index]*yWfmScale - yWfmOffset;

						// The wrap back to startIndex closes the polygon, so the start and end
						// points do not need to coincide.
						if(index == stopIndex)
						{
								xWfmDataIp1 = xWfm.data[startIndex]*xWfmScale - xWfmOffset;
								yWfmDataIp1 = yWfm.data[startIndex]*yWfmScale - yWfmOffset;
						}
						else
						{
								xWfmDataIp1 = xWfm.data[index + 1]*xWfmScale - xWfmOffset;
								yWfmDataIp1 = yWfm.data[index + 1]*yWfmScale - yWfmOffset;
						}
						area += (xWfmDataI*yWfmDataIp1 - yWfmDataI*xWfmDataIp1);
				}
				return Math.Abs(area/2);
		}

		/// <summary>
		///  This function calculates the slope using Liner Regression method,
		///  wfm of XAxis should be passed as XAxisWfm and YAxis waveform as YAxiswfm
		///  Considers scale and offset also!
		/// </summary>
		/// <param name="xAxisWfm">StaticAllocatedShortWaveform</param>
		/// <param name="yAxisWfm">StaticAllocatedShortWaveform</param>
		/// <param name="startIndex">int</param>
		/// <param name="stopIndex">int</param>
		/// it is assumend that startIndex will be the lower one and stopindex will be higher one
		/// <returns>slope</returns>
		///  <see cref="StaticAllocatedShortWaveform"/>
		public virtual double calculateSlope(StaticAllocatedShortWaveform xAxisWfm , StaticAllocatedShortWaveform yAxisWfm , int startIndex , int stopIndex,double scale, double offset)
		{
				double slope= 0.0,xValue = 0.0, yValue = 0.0, xySum =0.0, xSum = 0.0,ySum = 0.0, sqrxSum = 0.0;
				double yWfmScale = scale;
				double yWfmOffset = offset;
				double xWfmScale = xAxisWfm.VerticalScale;
				double xWfmOffset = xAxisWfm.VerticalOffset;
				int counter = stopIndex - startIndex +1;

				//lets do sigma X , sigma Y , sigma xy , sigma x2
				for(int index = startIndex ;index <= stopIndex ;index ++)
				{
						xValue = xAxisWfm.data[index]*xWfmScale - xWfmOffset;
						yValue = yAxisWfm.data[index]*yWfmScale - yWfmOffset;
						xSum += xValue;
						ySum += yValue;
						xySum += xValue*yValue;
						sqrxSum += xValue*xValue;
				}
				slope = ((double)counter * xySum -  xSum * ySum) / ((double)counter * sqrxSum - xSum * xSum);
				return slope;

		}
		/// <summary>
		/// This function calculates the running integral of a curve using trapezoidal rule and stores it in the waveform data
		/// Number of iterations is equal to (stopIndex-startIndex)
		///  startIndex should always be lower than stopIndex
		/// </summary>
		/// <param name="aWfm">StaticAllocatedShortWaveform</param>
		/// <param name="startIndex">int</param>
		/// <param name="stopIndex">int</param>
		/// <returns>scale and offset of the integrated waveform</returns>
		/// <see cref="StaticAllocatedShortWaveform"/>
		public virtual double[] performContinuousIntegration(StaticAllocatedShortWaveform aWfm, int startIndex, int stopIndex)
		{
				double[] factor = new double[2];
				double integratedValue=0.0;
				double aWfmdataI=0.0;
				double aWfmdataIm1=0.0;
				double maxValue = 0.0, minValue = 0.0; 

				double verticalScale = aWfm.VerticalScale;
				double verticalOffset = aWfm.VerticalOffset;
				double horizontalScale = aWfm.HorizontalScale;
				double horizontalOffset = aWfm.HorizontalOffset;

				aWfmdataI = aWfm.data[startIndex]*verticalScale - verticalOffset;
				aWfmdataIm1 = aWfm.data[startIndex+1]*verticalScale - verticalOffset;

				integratedValue = 0.0;

				//Storing max value
				maxValue = integratedValue;

				//Storing Min value
				minValue = integratedValue;

				// The first pass only collects the extremes of the integral, because the data is
				// still needed in raw form for the rewrite.
				for(int index = startIndex + 1;index <= stopIndex;index++)
				{
						aWfmdataI = aWfm.data[index]*verticalScale - verticalOffset;
						aWfmdataIm1 = aWfm.data[index-1]*verticalScale - verticalOffset;

						integratedValue += ((aWfmdataI+aWfmdataIm1)*horizontalScale)/2;
						if(integratedValue > maxValue)
								maxValue = integratedValue;
						if(integratedValue < minValue)
								minValue = integratedValue;

				}

				//Dummy Y-Axis range
				int Ypoints = 38400;

				// Spreads the integral range over 38400 counts. Unlike the AreaCalculation
				// version, a flat integral is not rejected here.
				double yWfmScale = (maxValue - minValue)/Ypoints;
				factor[0] = yWfmScale;
				double yOffSet = -1*(maxValue+minValue)/2;
				factor[1] = yOffSet;

				integratedValue = 0.0;

				short val =(short)((integratedValue + yOffSet)/yWfmScale);

				aWfmdataI = aWfm.data[startIndex]*verticalScale - verticalOffset;
				aWfm.data[startIndex] = val;

				// The previous raw sample is kept in aWfmdataIm1 before data[index] is overwritten,
				// so each read still sees raw data.
				for(int index = startIndex + 1;index <= stopIndex;index++)
				{
						aWfmdataIm1 = aWfmdataI;
						aWfmdataI = aWfm.data[index]*verticalScale - verticalOffset;

						integratedValue += ((aWfmdataI+aWfmdataIm1)*horizontalScale)/2;
						aWfm.data[index] = (short)((integratedValue + yOffSet)/yWfmScale);

				}
				return factor;
		}

		/// <summary>
		/// This function integrates the Passed 2Wfms between startIndex & stopIndex and gives the area between the selected cursors
		/// Number of iterations is equal to (stopIndex-startIndex)
		/// startIndex should always be lower than stopIndex   
		/// </summary>
		/// <param name="aWfm1">StaticAllocatedShortWaveform</param>
		/// <param name="aWfm2">StaticAllocatedShortWaveform</param>
		/// <param name="startIndex">int</param>
		/// <param name="stopIndex">int</param>
		/// <returns>Area</returns>
		///  <see cref="StaticAllocatedShortWaveform"/>
		public virtual double performEnumeratedIntegration(StaticAllocatedShortWaveform aWfm1 , StaticAllocatedShortWaveform aWfm2 , int startIndex , int stopIndex)
		{
				double area = 0.0;

				double verticalScaleWfm1 = aWfm1.VerticalScale;
				double verticalOffsetWfm1 =   aWfm1.VerticalOffset;
				double verticalScaleWfm2 = aWfm2.VerticalScale;
				double verticalOffsetWfm2 =   aWfm2.VerticalOffset;

				//Temp var
				double aWfm1dataI = 0;
				double aWfm2dataI = 0;
				double aWfm1dataIm1 = 0;
				double aWfm2dataIm1 = 0;

				// Runs through stopIndex, so the interval ending at stopIndex is summed.
				for (int index = startIndex+1; index <= stopIndex; index++)
				{
						aWfm1dataI = aWfm1.data[index]*verticalScaleWfm1 - verticalOffsetWfm1;
						aWfm2dataI = aWfm2.data[index]*verticalScaleWfm2 - verticalOffsetWfm2;

						aWfm1dataIm1 = aWfm1.data[index-1]*verticalScaleWfm1 - verticalOffsetWfm1;
						aWfm2dataIm1 = aWfm2.data[index-1]*verticalScaleWfm2 - verticalOffsetWfm2;

						area += ((aWfm1dataI+aWfm1dataIm1)*(aWfm2dataI-aWfm2dataIm1))/2;
				}
				return area;
		}

		/// <summary>
		/// This function integrates the Passed waveform between startIndex & stopIndex and gives the area between the selected cursors
		/// Number of iterations is equal to (stopIndex-startIndex)
		/// startIndex should always be lower than stopIndex    
		/// </summary>
		/// <param name="aWfm">StaticAllocatedShortWaveform</param>
		/// <param name="startIndex">int</param>
		/// <param name="stopIndex">int</param>
		/// <returns>Area</returns>
		///  <see cref="StaticAllocatedShortWaveform"/>
		public virtual double calculateArea(StaticAllocatedShortWaveform aWfm, int startIndex,int stopIndex)
		{
				double area = 0.0f;
				double aWfmdataI = 0;
				double aWfmdataIm1 = 0;

				double verticalScale = aWfm.VerticalScale;
				double verticalOffset = aWfm.VerticalOffset;
				double horizontalScale = aWfm.HorizontalScale;
				double horizontalOffset = aWfm.HorizontalOffset;

				// Sums every interval from startIndex to stopIndex, unlike the AreaCalculation
				// version, and returns the magnitude.
				for(int index = startIndex + 1;index <= stopIndex;index++)
				{
						aWfmdataI = aWfm.data[index]*verticalScale - verticalOffset;
						aWfmdataIm1 = aWfm.data[index-1]*verticalScale - verticalOffset;

						area += ((aWfmdataI+aWfmdataIm1)*horizontalScale)/2;
				}
				// The absolute value hides the sign, so a negative net area is returned as
				// positive.
				return Math.Abs(area);
		}

		/*
		 * This function integrates the Passed 2Wfms between startIndex & stopIndex and gives the area between the selected cursors
		 * Number of iterations is equal to (stopIndex-startIndex)
		 * startIndex should always be lower than stopIndex
		 */
		public virtual double calculateAreaofResultantWfm(StaticAllocatedShortWaveform aWfm1,StaticAllocatedShortWaveform aWfm2, int startIndex,int stopIndex)
		{
				double area  = 0.0f;
				double aWfm1dataI = 0;
				double aWfm1dataIm1 = 0;
				double aWfm2dataI = 0;
				double aWfm2dataIm1 = 0;

				double vScaleWfm1 = aWfm1.VerticalScale;
				double vOffsetWfm1 =   aWfm1.VerticalOffset;
				double vScaleWfm2 = aWfm2.VerticalScale;
				double vOffsetWfm2 =   aWfm2.VerticalOffset;
				double hScale = aWfm1.HorizontalScale;
				for(int index = startIndex +1;index<=stopIndex;index++)
				{
						aWfm1dataI = aWfm1.data[index]*vScaleWfm1 - vOffsetWfm1;
						aWfm2dataI = aWfm2.data[index]*vScaleWfm2 - vOffsetWfm2;
						aWfm1dataIm1 = aWfm1.data[index-1]*vScaleWfm1 - vOffsetWfm1;
						aWfm2dataIm1 = aWfm2.data[index-1]*vScaleWfm2 - vOffsetWfm2;

						area += ((aWfm1dataI*aWfm2dataI + aWfm1dataIm1*aWfm2dataIm1)*hScale)/2;
				}
				return area;
		}

		/// <summary>
		/// This function integrates the Passed 2Wfms between startIndex & stopIndex and gives the area between the selected cursors
		/// Number of iterations is equal to (stopIndex-startIndex)
		/// startIndex should always be lower than stopIndex   
		/// </summary>
		/// <param name="xWfm">StaticAllocatedShortWaveform</param>
		/// <param name="yWfm">StaticAllocatedShortWaveform</param>
		/// <param name="startIndex">int</param>
		/// <param name="stopIndex">int</param>
		/// <param name="scale1">double</param>
		/// <param name="offset1">double</param>
		/// <param name="scale2">double</param>
		/// <param name="offset2">double</param>
		/// <returns>Area</returns>
		///  <see cref="StaticAllocatedShortWaveform"/>
		public virtual double performEnumeratedIntegration(StaticAllocatedShortWaveform xWfm , StaticAllocatedShortWaveform yWfm , int startIndex , int stopIndex,double scale1,double offset1,double scale2,double offset2)
		{
				double integratedValue = 0.0;
				double topArea = 0.0, bottomArea = 0.0;

				double scaleWfm1 = scale1;
				double offsetWfm1 =   offset1;
				double scaleWfm2 = scale2;
				double offsetWfm2 =   offset2;

				//Temp var
				double xIData = 0;
				double xIM1Data = 0;
				double yIData = 0;
				double yIM1Data = 0;

				// passe low value of xWfm
				calculateAvg(xWfm,startIndex,stopIndex,scale1,offset1);
				int MaxIndex = this.MaxIndex;
				int MinIndex = this.MinIndex;

				//get Min value of yWfm
				calculateAvg(yWfm,startIndex,stopIndex,scale2,offset2);
				int yWfmMaxIndex = this.MaxIndex;
				int yWfmMinIndex = this.MinIndex;
				double yWfmMinValue = this.MinValue;
				// The shift from the y minimum is stored back into the offset2 parameter. Every y
				// value below adds it.
				offset2 = -(yWfmMinValue + offset2);


				//calculate the area lower than top value
				for (int index = Math.Max(MinIndex, 1); index <= MaxIndex; index++)
				{
						xIData = xWfm.data[index]*scaleWfm1 - offsetWfm1;
						yIData = yWfm.data[index]*scaleWfm2 + offset2;

						xIM1Data = xWfm.data[index-1]*scaleWfm1 - offsetWfm1;
						yIM1Data = yWfm.data[index-1]*scaleWfm2 + offset2;

						bottomArea += (yIData + yIM1Data)*Math.Abs(xIData-xIM1Data)/2;

				}


				// The second half runs from the x maximum to stopIndex. Its strips are weighted by
				// |Δx|, and the bottom half's sum is subtracted from it.
				for (int index = MaxIndex; index <= stopIndex; index++)
				{
						xIData = xWfm.data[index]*scaleWfm1 - offsetWfm1;
						yIData = yWfm.data[index]*scaleWfm2 + offset2;

						xIM1Data = xWfm.data[index-1]*scaleWfm1 - offsetWfm1;
						yIM1Data = yWfm.data[index-1]*scaleWfm2 + offset2;

						topArea += (yIData + yIM1Data)*Math.Abs(xIData-xIM1Data)/2;

				}
				integratedValue = topArea - bottomArea;

				return integratedValue;

		}


}
}
