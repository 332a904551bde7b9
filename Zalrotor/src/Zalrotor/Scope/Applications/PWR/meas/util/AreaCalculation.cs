using System;

using beltara.api.tds.waveform;

namespace Zalrotor.Scope.Applications.PWR.meas.util
{
	/// <summary>
	/// Area and integration helpers over a sample range of captured waveforms. Each raw sample is
	/// turned into real units as data times vertical scale minus vertical offset, and each sample
	/// interval has width HorizontalScale.
	/// </summary>
	public class AreaCalculation
	{

				/// <summary>
				/// Holds the max/min indices and values from the last calculateAvg call, which the
				/// scaled performEnumeratedIntegration overload reads straight after each call.
				/// </summary>
				internal StatisticsCalculation stats = null;
				public AreaCalculation()
				{
						stats = new StatisticsCalculation();
				}

				/// <summary>
				/// This function integrates the Passed waveform between startIndex & stopIndex and stores the running integral in the waveform data
				/// Number of iterations is equal to (stopIndex-startIndex)
		/// startIndex should always be lower than stopIndex
	    /// </summary>
		/// <param name="aWfm">StaticAllocatedShortWaveform</param>
		/// <param name="startIndex">int</param>
		/// <param name="stopIndex">int</param>
		/// <returns>scale and offset of the integrated waveform</returns>
        ///  <see cref="StaticAllocatedShortWaveform"/>
		public virtual double[] performContinuousIntegration(StaticAllocatedShortWaveform aWfm, int startIndex, int stopIndex)
		{
				// factor[0] receives the scale and factor[1] the offset that map the stored shorts
				// back to integral values.
				double[] factor = new double[2];
				double integratedValue=0.0;
				double aWfmdataI=0.0;
				double aWfmdataIm1=0.0;
				double maxValue = 0.0, minValue = 0.0; 

				double verticalScale = aWfm.VerticalScale;
				double verticalOffset = aWfm.VerticalOffset;
				double horizontalScale = aWfm.HorizontalScale;
				double horizontalOffset = aWfm.HorizontalOffset;

				// The integral is zero at startIndex; max and min start from there.
				aWfmdataI = aWfm.data[startIndex]*verticalScale - verticalOffset;
				aWfmdataIm1 = aWfm.data[startIndex+1]*verticalScale - verticalOffset;

				integratedValue = 0.0;

				//Storing max value
				maxValue = integratedValue;

				//Storing Min value
				minValue = integratedValue;

				// The first pass only finds the range of the running integral. The data cannot be
				// overwritten until the scale and offset are known.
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

				// The range is spread over 38400 counts, which fits in a short. For example, a max
				// of 2.0 and a min of -1.84 give a scale of 0.0001 per count.
				double yWfmScale = (maxValue - minValue)/Ypoints;

				// A flat integral, where max equals min, would divide by zero below, so it is
				// reported as error E553 instead.
				if(yWfmScale == 0)
				{
						// 553 - Divide by zero in integration
						throw new ConversionFailureException("E553");
				}
				factor[0] = yWfmScale;

				// The offset is minus the midpoint of the range. For example, a max of 3 and a min
				// of 1 give an offset of -2.
				double yOffSet = -1*(maxValue+minValue)/2;
				factor[1] = yOffSet;

				integratedValue = 0.0;

				// The integral is zero at startIndex. It is encoded with the same formula as every
				// later point.
				short val =(short)((integratedValue + yOffSet)/yWfmScale);

				aWfmdataI = aWfm.data[startIndex]*verticalScale - verticalOffset;
				aWfm.data[startIndex] = val;

				// The rewrite runs in place. At index i the raw data[i] is read before data[i] is
				// overwritten, and the previous raw sample is carried in aWfmdataIm1, so every
				// trapezoid uses raw samples. The value written to data[i] is the integral up to i.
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

				// This loop reads data[index-1], so data[startIndex] is only read as the previous
				// sample. The interval ending at stopIndex is summed.
				for(int index = startIndex + 1;index <= stopIndex;index++)
				{
						aWfmdataI = aWfm.data[index]*verticalScale - verticalOffset;
						aWfmdataIm1 = aWfm.data[index-1]*verticalScale - verticalOffset;

						area += ((aWfmdataI+aWfmdataIm1)*horizontalScale)/2;
				}
				return area;
		}

		/*
		 * This function integrates the Passed 2Wfms between startIndex & stopIndex and gives the area between the selected cursors
		 * Number of iterations is equal to (stopIndex-startIndex)
		 * startIndex should always be lower than stopIndex
		 */
		public virtual double calculateAreaofResultantWfm(StaticAllocatedShortWaveform aWfm1,StaticAllocatedShortWaveform aWfm2, int startIndex,int stopIndex)
		{
				// Integrates the sample-by-sample product of the two waveforms with the trapezoid
				// rule, using the horizontal scale of aWfm1 only.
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

						// Each trapezoid averages the products at index and index-1 and multiplies
						// by the interval width.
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
				stats.calculateAvg(xWfm,startIndex,stopIndex,scale1,offset1);
				int MaxIndex = stats.MaxIndex;
				int MinIndex = stats.MinIndex;

				//get Min value of yWfm
				stats.calculateAvg(yWfm,startIndex,stopIndex,scale2,offset2);
				int yWfmMaxIndex = stats.MaxIndex;
				int yWfmMinIndex = stats.MinIndex;
				double yWfmMinValue =   stats.MinValue;
				// The minimum of y, plus offset2, becomes a shift that y samples below add with +,
				// so each y is its real value minus the minimum.
				offsetWfm2 = -(yWfmMinValue + offset2);


				//calculate the area lower than top value
				for (int index = Math.Max(MinIndex, startIndex + 1); index <= MaxIndex; index++)
				{
						xIData = xWfm.data[index]*scaleWfm1 - offsetWfm1;
						yIData = yWfm.data[index]*scaleWfm2 + offsetWfm2;

						xIM1Data = xWfm.data[index-1]*scaleWfm1 - offsetWfm1;
						yIM1Data = yWfm.data[index-1]*scaleWfm2 + offsetWfm2;

						// The width is |Δx|, so each strip counts as positive whichever way x
						// moves.
						bottomArea += (yIData + yIM1Data)*Math.Abs(xIData-xIM1Data)/2;

				}


				// This half runs from the x maximum to stopIndex and overlaps the first loop at
				// the MaxIndex interval. The result is the top strips minus the bottom strips.
				for (int index = MaxIndex; index <= stopIndex; index++)
				{
						xIData = xWfm.data[index]*scaleWfm1 - offsetWfm1;
						yIData = yWfm.data[index]*scaleWfm2 + offsetWfm2;

						xIM1Data = xWfm.data[index-1]*scaleWfm1 - offsetWfm1;
						yIM1Data = yWfm.data[index-1]*scaleWfm2 + offsetWfm2;

						topArea += (yIData + yIM1Data)*Math.Abs(xIData-xIM1Data)/2;

				}
				integratedValue = topArea - bottomArea;

				return integratedValue;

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

				// The interval ending at stopIndex is excluded, and data[startIndex] is only read
				// as the previous sample.
				for (int index = startIndex+1; index < stopIndex; index++)
				{
						aWfm1dataI = aWfm1.data[index]*verticalScaleWfm1 - verticalOffsetWfm1;
						aWfm2dataI = aWfm2.data[index]*verticalScaleWfm2 - verticalOffsetWfm2;

						aWfm1dataIm1 = aWfm1.data[index-1]*verticalScaleWfm1 - verticalOffsetWfm1;
						aWfm2dataIm1 = aWfm2.data[index-1]*verticalScaleWfm2 - verticalOffsetWfm2;

						// Trapezoid sum of wfm1 dy over wfm2. It is signed, so the loop's
						// direction decides the sign.
						area += ((aWfm1dataI+aWfm1dataIm1)*(aWfm2dataI-aWfm2dataIm1))/2;
				}
				return area;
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

				// Shoelace formula over the (x,y) points from startIndex to stopIndex, treated as
				// a closed polygon.
				for(int index = startIndex;index <= stopIndex;index++)
				{
						xWfmDataI = xWfm.data[index]*xWfmScale - xWfmOffset;
						yWfmDataI = yWfm.data[index]*yWfmScale - yWfmOffset;

						// At the last point the next point wraps back to startIndex, which closes
						// the loop.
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
				// The absolute value makes the area independent of whether the loop is traced
				// clockwise or counterclockwise.
				return Math.Abs(area/2);
		}

	}
}
