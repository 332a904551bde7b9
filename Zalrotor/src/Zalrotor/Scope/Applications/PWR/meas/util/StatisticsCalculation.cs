namespace Zalrotor.Scope.Applications.PWR.meas.util
{
	using System;

	using beltara.api.tds.waveform;

	/// <summary>
	/// Average, minimum and maximum over short waveform data. Each call also records the sample
	/// index of its extreme value. Results are read back through the properties after the call.
	/// </summary>
	public class StatisticsCalculation
	{
		/// <summary> Return the avgData</summary>
		public virtual short AvgData
		{
			get
			{
				return avgData;
			}
			
		}

		/// <summary> Return the maximum index.
		/// 
		/// 
		/// 
		/// </summary>
		/// <returns> the maxIndex
		/// </returns>
        public virtual int MaxIndex
        {
            get
            {
                return maxIndex;
            }

        }

        /// <summary> Return the maximum value.
        /// 
        /// 
        /// 
        /// </summary>
        /// <returns> the maxValue
        /// </returns>
        internal double maxValue;
        public virtual double MaxValue
        {
            get
            {
                return maxValue;
            }

        }

        /// <summary> Return the minimum index.
        /// 
        /// 
        /// 
        /// </summary>
        /// <returns> the minIndex
        /// </returns>
        public virtual int MinIndex
        {
            get
            {
                return minIndex;
            }

        }

        /// <summary> Return the minimum value.
        /// 
        /// 
        /// 
        /// </summary>
        /// <returns> the minValue
        /// </returns>
        internal double minValue = 0.0;
        public virtual double MinValue
        {
            get
            {
                return minValue;
            }

        }

        internal short avgData = 0;
		internal int maxIndex = 0;
		internal int minIndex = 0;

		public StatisticsCalculation()
		{
		}

		/// <summary> Calculates the avg data value.  Stores maximum, minimum and start/stop indexes.
		/// 
		/// 
		/// 
		/// </summary>
		/// <param name="waveform">source waveform data to avg
		/// </param>
		/// <param name="startIndex">start index
		/// </param>
		/// <param name="stopIndex">stop index
		/// </param>
		public virtual void  calculateAvg(StaticAllocatedShortWaveform waveform, int startIndex, int stopIndex)
		{
			double scale = waveform.VerticalScale;
			double offset = waveform.VerticalOffset;
			double tempData = 0.0;
            maxValue = waveform.data[startIndex]*scale - offset;
			minValue = waveform.data[startIndex]*scale - offset;
			minIndex = startIndex;
			maxIndex = startIndex;
			double tempVert;
			// stopIndex is inclusive, so the divisor below is stopIndex-startIndex+1.
			for (int i = startIndex; i <= stopIndex; i++)
			{
				tempVert = waveform.data[i]*scale - offset;
				tempData += tempVert;
				// Strict comparisons keep the first index when equal extremes repeat.
				if (maxValue < tempVert)
				{
					maxValue = tempVert;
					maxIndex = i;
				}
				if (minValue > tempVert)
				{
					minValue = tempVert;
					minIndex = i;
				}
			}
			// The mean is converted back to raw counts by inverting raw×scale-offset. For example,
			// scale 0.01, offset 1 and a mean of 1 give (1+1)/0.01 = 200. The cast to short
			// truncates toward zero.
			avgData = (short) ((tempData/(stopIndex - startIndex + 1) + offset)/scale);
		}
		
		/// <summary> Calculates the avg data value.  Stores maximum, minimum and start/stop indexes.
		/// 
		/// 
		/// 
		/// </summary>
		/// <param name="waveform">source waveform data to avg
		/// </param>
		/// <param name="startIndex">start index
		/// </param>
		/// <param name="stopIndex">stop index
		/// </param>
		/// <param name="scale">vertical scale
		/// </param>
		/// <param name="offset">vertical offset
		/// </param>
		public virtual void  calculateAvg(StaticAllocatedShortWaveform waveform, int startIndex, int stopIndex, double scale, double offset)
		{
			double _scale_Renamed = scale;
			double _offset_Renamed = offset;
			double tempData = 0.0;
            maxValue = waveform.data[startIndex]*_scale_Renamed - _offset_Renamed;
			minValue = waveform.data[startIndex]*_scale_Renamed - _offset_Renamed;
			minIndex = startIndex;
			maxIndex = startIndex;
			double tempVert;
			for (int i = startIndex; i <= stopIndex; i++)
			{
				tempVert = waveform.data[i] * _scale_Renamed - _offset_Renamed;
				tempData += tempVert;
				if (maxValue < tempVert)
				{
					maxValue = tempVert;
					maxIndex = i;
				}
				if (minValue > tempVert)
				{
					minValue = tempVert;
					minIndex = i;
				}
			}
			// Same inversion as the other overload, but using the caller's scale and offset
			// instead of the waveform's own.
			avgData = (short) ((tempData/(stopIndex - startIndex + 1) + _offset_Renamed)/_scale_Renamed);
		}

		/// <summary> Determine the maximum value in the data array.  Save the index of the max value.
		/// 
		/// 
		/// 
		/// </summary>
		/// <param name="data">Array of double values.
		/// </param>
		/// <returns> the maximum value.
		/// </returns>
		public virtual double calculateMax(double[] data)
		{
			// The first element seeds the search, so an empty array throws
			// IndexOutOfRangeException.
			double tempMax = data[0];
			maxIndex = 0;
			for (int i = 0; i < data.Length; i++)
			{
				if (tempMax < data[i])
				{
					tempMax = data[i];
					maxIndex = i;
				}
			}
			return tempMax;
		}
		
		/// <summary> Determine the minimum value in the data array.  Save the index of the minimum value.
		/// 
		/// 
		/// 
		/// </summary>
		/// <param name="data">Array of double values.
		/// </param>
		/// <returns> the minimum value.
		/// </returns>
		public virtual double calculateMin(double[] data)
		{
			// As with calculateMax, an empty array throws IndexOutOfRangeException at the seed
			// read.
			double tempMin = data[0];
			minIndex = 0;
			for (int i = 0; i < data.Length; i++)
			{
				if (tempMin > data[i])
				{
					tempMin = data[i];
					minIndex = i;
				}
			}
			return tempMin;
		}

		/// <summary> Determine the maximum value in the waveform array.
		/// 
		/// 
		/// 
		/// </summary>
		/// <param name="waveform">Array of double values.
		/// </param>
		/// <param name="startIndex">Index to start finding the waveform maximum value
		/// </param>
		/// <param name="stopIndex">Index to stop finding the waveform maximum value
		/// </param>
		/// <returns> the maximum value.
		/// </returns>
		public virtual double calculateMax(StaticAllocatedShortWaveform waveform, int startIndex, int stopIndex)
		{
			double scale = waveform.VerticalScale;
			double offset = waveform.VerticalOffset;
			double tempMax = waveform.data[startIndex];
			maxIndex = startIndex;
			for (int i = startIndex; i <= stopIndex; i++)
			{
				if (tempMax < waveform.data[i])
				{
					tempMax = waveform.data[i];
					maxIndex = i;
				}
			}
			// The maximum is found on raw counts, then converted with raw×scale-offset.
			return tempMax*scale - offset;
		}
		
		/// <summary> Determine the minimum value in the waveform array.
		/// 
		/// 
		/// 
		/// </summary>
		/// <param name="waveform">Array of double values.
		/// </param>
		/// <param name="startIndex">Index to start finding the waveform minimum value
		/// </param>
		/// <param name="stopIndex">Index to stop finding the waveform minimum value
		/// </param>
		/// <returns> the minimum value.
		/// </returns>
		public virtual double calculateMin(StaticAllocatedShortWaveform waveform, int startIndex, int stopIndex)
		{
			double scale = waveform.VerticalScale;
			double offset = waveform.VerticalOffset;
			double tempMin = waveform.data[startIndex];
			minIndex = startIndex;
			for (int i = startIndex; i <= stopIndex; i++)
			{
				if (tempMin > waveform.data[i])
				{
					tempMin = waveform.data[i];
					minIndex = i;
				}
			}
			// The minimum is found on raw counts, then converted with raw×scale-offset.
			return tempMin*scale - offset;
		}
	}
}
