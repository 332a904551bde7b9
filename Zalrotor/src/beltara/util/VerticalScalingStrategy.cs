using System;
using System.Collections;
using System.IO;

using beltara.api.tds.waveform;

namespace beltara.util
{
	/// <summary> This class provides support for scaling a real valued waveform (a
	/// <code>DataProvider</code>) into its short waveform representation
	/// (a <code>StaticAllocatedShortWaveform</code>).
	/// The vertical scale and offset are determined from a set
	/// of language independent attributes.  The base class provides support for
	/// managing default attributes and for coping with a few exceptions.  The
	/// specific scaling strategy is implemented, one per subclass.
	/// </summary>
	public class VerticalScalingStrategy : SaveRecallObject
	{
		/// <summary> Returns scaling factor for the receiver's short waveform
		/// representation, which will mean a 1 Volt change is represented
		/// by this many data levels. *
		/// </summary>
		virtual protected internal double CurrentScaleFactor
		{
			// 6400 data levels span one unit of the vertical scale, so a VerticalScale of 0.001
			// reads back as a factor of 6.4.
			get
			{
				return ScaledWaveform.VerticalScale * 6400.0;
			}
			
			set
			{
				// to be set in each subclass depending upon current configuration
				ScaledWaveform.VerticalScale = value / 6400.0;
			}
			
		}
		/// <summary> Set the number of data points expected in the incoming data.  This is
		/// often used by scaling strategies to decide whether to rescale or not.
		/// </summary>
		/// <seealso cref="StaticAllocatedShortWaveform.Length">
		/// </seealso>
		virtual public int DataLength
		{
			get
			{
				return ScaledWaveform.Length;
			}
			
			set
			{
				// wrapper around method of same name in ScaledWaveform
				ScaledWaveform.Length = value;
			}
			
		}
		/// <summary> Return string which is first line of default setting for each subclass.
		/// To be used as marker for recallFromReader. *
		/// </summary>
		/// <returns> name of subclass.
		/// </returns>
		virtual protected internal string HeadingName
		{
			get
			{
				// to be overridden in each subclass with appropriate first line
				return "Default Scaling";
			}
			
		}
		/// <summary> Return the maximum number of data values any instance can generate.</summary>
		virtual public int MaxDataLength
		{
			get
			{
				return ScaledWaveform.getMaximumSize();
			}
			
		}
		/// <summary> Sets vertical height in number of Vertical Divisions between min and max ADC codes.
		/// When indices are zero datapoints occupy spread of 6400 codes centered around zero.  When indices are
		/// 255 the 255*256 = 65280 codes are covering same spread.  Since there are 8 codes per division, we have
		/// 1 / (32 * height) = VerticalScale is the formula.  Diven no height, we start at 4.
		/// <P>
		/// This is current height of viewing area, measured in divisions, minus reserve area for reference masks etc,
		/// at the maximum vertical scale factor of the current viewing window.  We maintain it here so that
		/// if the contents were to change, we can recalibrate this VerticalDataSourceView.
		/// 
		/// </summary>
		virtual public double MaxHeight
		{
			get
			{
				return fieldMaxHeight;
			}
			
			set
			{
				double oldMaxHeight = fieldMaxHeight;
				fieldMaxHeight = value;
				firePropertyChange("maxHeight", (System.Object) oldMaxHeight, (System.Object) value);
			}
			
		}
		/// <summary> get data provider. </summary>
		virtual public DataProvider Provider
		{
			get
			{
				return fieldProvider;
			}
			
			set
			{
				fieldProvider = value;
			}
			
		}
		/// <summary> Returns waveform that is scaled to short values </summary>
		virtual public StaticAllocatedShortWaveform ScaledWaveform
		{
			get
			{
				return fieldScaledWaveform;
			}
			
			set
			{
				fieldScaledWaveform = value;
			}
			
		}
		/// <summary> Returns axis that we are scaling on, i.e. "Linear", "Log", "dB", ... </summary>
		virtual public System.String VerticalAxis
		{
			get
			{
				return fieldVerticalAxis;
			}
			
			set
			{
				System.String oldVertAxis = fieldVerticalAxis;
				fieldVerticalAxis = value;
				firePropertyChange("verticalAxis", oldVertAxis, fieldVerticalAxis);
			}
			
		}
		/// <summary> constant to represent blank value for beltara protocol </summary>
		public const short blankValue = - 32768;
		/// <summary> instance of a waveform </summary>
		private StaticAllocatedShortWaveform fieldScaledWaveform;
		/// <summary> instance of a data provider </summary>
		private DataProvider fieldProvider;
		/// <summary> vertical axis of data display </summary>
		private System.String fieldVerticalAxis;
		/// <summary> This constructor is used during recallFromReader operations; it
		/// creates its own waveform of 1000 points.
		/// (In contrast to HistoryVerticalScalingStrategy instances.)
		/// </summary>
		/// <seealso cref="StaticAllocatedShortWaveform">
		/// </seealso>
		public VerticalScalingStrategy(DataProvider aProvider)
		{
			StaticAllocatedShortWaveform tmpWav = new StaticAllocatedShortWaveform(1000);
			
			tmpWav.Length = 1000;
			Provider = aProvider;
			ScaledWaveform = tmpWav;
			initialize();
		}
		/// <summary> This constructor is called by DataView during setProvider().</summary>
		/// <seealso cref="StaticAllocatedShortWaveform">
		/// </seealso>
		public VerticalScalingStrategy(DataProvider anObj, StaticAllocatedShortWaveform aWfm)
		{
			// set data provider
			Provider = anObj;
			
			// use existing waveform
			ScaledWaveform = aWfm;
			initialize();
		}
		/// <summary> Returns default string which is to be saved along with Setup
		/// to preserve configuration.  The first string is saved in saveToStream(), the
		/// second is returned from getHeadingName() to be used as a
		/// marker in recallFromReader().
		/// 
		/// Save to stream happens with the following sequence:
		/// <pre>
		/// [Peak Value Scaling]
		/// Maximum Height=4.0
		/// Vertical Axis=Log
		/// 
		/// [Default Scaling]
		/// Maximum Height=4.0
		/// Vertical Axis=Linear
		/// </pre>
		/// </summary>
		public virtual System.String defaultSettingString()
		{
			System.String str = "[" + HeadingName + "]\r\nMaximum Height=4.0\r\nVertical Axis=Linear\r\n";
			return str;
		}
		
		/// <summary> Builds a property change event for the given property. </summary>
		public virtual void  firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
		{
			SupportClass.PropertyChangingEventArgs event_Renamed = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
		}
		/// <summary> Initialization required when constructor is called. </summary>
		virtual protected internal void  initialize()
		{
			ScaledWaveform.HorizontalScale = 1.0;
			ScaledWaveform.HorizontalOffset = 0.0;
			ScaledWaveform.HorizontalUnits = "";
			VerticalAxis = "Linear";
			reset();
		}
		// Called by scaleLinearBetween() to select vertical scale factor
		// A Strategy pattern so that specific objects can be specialized.
		virtual protected internal double nearestVerticalScaleFor(double aValue)
		{
			// Zero or a negative span would never be matched by the step search, so it gets a
			// fixed scale of 1.
			if (0.0 >= aValue)
			{
				// weird case- needs to be handled so we don't have infinite loop
				return 1.0;
			}
			double[] stepList = new double[]{1e-15, 2e-15, 5e-15, 1e-14, 2e-14, 5e-14, 1e-13, 2e-13, 5e-13, 1e-12, 2e-12, 5e-12, 1e-11, 2e-11, 5e-11, 1e-10, 2e-10, 5e-10, 1e-09, 2e-09, 5e-09, 1e-08, 2e-08, 5e-08, 1e-07, 2e-07, 5e-07, 1e-06, 2e-06, 5e-06, 1e-05, 2e-05, 5e-05, 1e-04, 2e-04, 5e-04, 1e-3, 2e-3, 5e-3, 1e-2, 2e-2, 5e-2, 0.1, 0.2, 0.5, 1.0, 2.0, 5.0, 10.0, 20.0, 50.0, 100.0, 200.0, 500.0, 1000.0, 2000.0, 5000.0, 10000.0, 20000.0, 50000.0, 100000.0, 200000.0, 500000.0, 1000000.0, 2000000.0, 5000000.0, 1e7, 2e7, 5e7, 1e8, 2e8, 5e8, 1e9, 2e9, 5e9};
			int stepCount = stepList.Length;
			int index = 0;
			
			// Stops one short of the end, so a span beyond the largest step still returns the last
			// entry, 5e9.
			while (index < stepCount - 1)
			{
				// Picks the first 1-2-5 step that covers the span per division; a span of 3.0 at
				// height 4 gives 0.75 per division, so 1.0.
				if (stepList[index] >= (aValue / MaxHeight))
				{
					break;
				}
				index++;
			}
			
			return stepList[index];
		}
		/// <summary> Recall from file section headed by the marker HeadingName.
		/// </summary>
		public virtual void  recallFromReader(StreamReader aReader)
		{
			System.String tmpStr;
			int ndx = 0;
			double maxHeight;
			long mark;
			System.IO.IOException e;
			
			try
			{
				mark = SaveRecallDispatcher.markReader(aReader);
			}
			catch (System.IO.IOException ie)
			{
				// should not happen...
				e = ie;
				System.Console.Error.WriteLine("Failed to mark Reader in VerticalScalingStrategy recallFromReader \n");
				return ;
			}
			// ReadLine returns null at end of stream, in which case there is nothing to recall.
			try
			{
				//
				// get next line
				//
				tmpStr = aReader.ReadLine();
			}
			catch (System.IO.IOException ex)
			{
				// should not happen..
				e = ex;
				tmpStr = "";
			}
			//
			// is this our section ?
			//
			if (null == tmpStr)
			{
				return ;
			}
			ndx = tmpStr.IndexOf(HeadingName);
			if (- 1 == ndx)
			{
				// this is not our portion of the saved setting
				try
				{
					// puts the line back for the next recaller
					SaveRecallDispatcher.resetReader(aReader, mark);
				}
				catch (System.IO.IOException ioEx)
				{
					// should not happen...
					e = ioEx;
					System.Console.Error.WriteLine("recallFromReader::VerticalScalingStrategy failed to reset Reader \n");
				}
			}
			else
			{
				//
				// now read the values
				//
				tmpStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				// The dispatcher returns "invalid" for a missing value; the defaults match
				// defaultSettingString.
				if (tmpStr.Equals("invalid"))
				{
					tmpStr = "4.0";
				}
				// Double.Parse uses the current culture, so a saved "4.0" needs a culture with "."
				// as the decimal separator.
				maxHeight = System.Double.Parse(tmpStr);
				MaxHeight = maxHeight;
				tmpStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (tmpStr.Equals("invalid"))
				{
					tmpStr = "Linear";
				}
				VerticalAxis = tmpStr;
			}
		}
		/// <summary> Reset to its original state as if just constructed.
		/// Fill with blank values and reset vertical and horizontal scaling.
		/// </summary>
		/// <seealso cref="defaultSettingString">
		/// </seealso>
		public virtual void  reset()
		{
			//
			// clear all channels
			//
			resetData(0, DataLength - 1);
			//
			// set vertical offset to zero, no scaling
			//
			ScaledWaveform.VerticalOffset = 0.0;
			ScaledWaveform.VerticalScale = 1.0;
			//
			// set horizontal scales to 1, no scaling
			//
			ScaledWaveform.HorizontalOffset = 0.0;
			ScaledWaveform.HorizontalScale = 1.0;
		}
		
		/// <summary> Set region to blank values- this includes all channels.
		/// Called many times ... reset() resorts to use this method only once.
		/// </summary>
		public virtual void  resetData(int start, int stop)
		{
			short[] dataArray = ScaledWaveform.getData();
			
			// Both bounds are inclusive; stop below start writes nothing.
			for (int cnt = start; cnt <= stop; cnt++)
			{
				dataArray[cnt] = blankValue;
			}
		}
		
		/// <summary> Save to stream </summary>
		public virtual void  saveToStream(BinaryWriter aStream)
		{
			System.String setting = null;
			setting = "[" + HeadingName + "]\r\nMaximum Height=" + MaxHeight + "\r\nVertical Axis=" + VerticalAxis + "\r\n";
			
			try
			{
				(aStream).Write(setting);
			}
			catch (System.IO.IOException)
			{
				// do nothing
			}
		}
		
		
		/// <summary> Set only vertical scale; keep data unchanged.  Data is interpreted as
		/// dB value, convert to log value, display on dB grid.  0dB always appears
		/// at the top of the display area.
		/// </summary>
		/// <param name="startIndex">
		/// </param>
		/// <param name="stopIndex">
		/// </param>
		public virtual void  scaledBBetween(int startIndex, int stopIndex)
		{
			ShortWaveform vWf = ScaledWaveform;
			
			vWf.VerticalUnits = "dB" + Provider.ValueUnits;
			
			double scaleFactor;
			double maxHeight = MaxHeight;
			// Taller views get fewer dB per division: 10 dB at height 4 or more, 20 at 2 or more,
			// 40 below that.
			if (maxHeight >= 4.0)
			{
				scaleFactor = 10.0;
			}
			else if (maxHeight >= 2.0)
			{
				scaleFactor = 20.0;
			}
			else
			{
				scaleFactor = 40.0;
			}
			
			CurrentScaleFactor = scaleFactor;
			double div_factor = 6400.0 / scaleFactor;
			
			double outputScaler = 20.0 / System.Math.Log(10.0);
			// A maximum of zero or less gives a logarithm of -Infinity or NaN, and every threshold
			// that follows inherits it.
			double topValue = outputScaler * System.Math.Log(Provider.getMaxValue());
			// Rounds the top up to a whole 10 dB; a peak of 0.5 is -6.02 dB, so the top is 0 dB.
			topValue = 10.0 * System.Math.Ceiling(topValue / 10.0);
			// With the top at 0 dB, height 4 and 10 dB per division, the bottom is -40 dB and the
			// centre -20 dB.
			double bottomValue = topValue - scaleFactor * maxHeight;
			
			//
			// Center the value at topValue - (1/2) maxHeight.
			//
			double minValue = topValue - (scaleFactor * (maxHeight / 2.0));
			
			//
			// draw at minValue line across the top of scaled screen
			//
			vWf.VerticalOffset = minValue;
			// Values at or below the bottom are pinned to this code, here (-40 + 20) * 640 =
			// -12800.
			short lowMark = (short) ((bottomValue - minValue) * div_factor);
			
			double logMax = System.Math.Pow(10, topValue / 20.0);
			double logMin = System.Math.Pow(10, bottomValue / 20.0);
			
			short[] vWfArray = vWf.getData();
			
			double[] sourceData = Provider.Data;
			
			double tmp;
			
			for (int cnt = startIndex; cnt <= stopIndex; cnt++)
			{
				tmp = sourceData[cnt];
				// Values above the top and values that are zero or negative have no place on the
				// grid and are blanked.
				if (tmp > logMax || tmp <= 0.0)
				{
					vWfArray[cnt] = blankValue;
				}
				else if (tmp <= logMin)
				{
					vWfArray[cnt] = lowMark;
				}
				else
				{
					tmp = outputScaler * System.Math.Log(System.Math.Abs(tmp));
					vWfArray[cnt] = (short) ((tmp - minValue) * div_factor);
				}
			}
		}
		
		/// <summary> Set only vertical scale; keep data unchanged.  Data is interpreted as
		/// linear values and linear scale is applied.
		/// </summary>
		/// <param name="startIndex">
		/// </param>
		/// <param name="stopIndex">
		/// </param>
		public virtual void  scaleLinearBetween(int startIndex, int stopIndex)
		{
			ShortWaveform vWf = ScaledWaveform;
			
			vWf.VerticalUnits = Provider.ValueUnits;
			double aMax = Provider.getMaxValue();
			double aMin = Provider.getMinValue();
			double tmpDouble;
			
			if (aMax < aMin)
			{
				tmpDouble = aMax;
				aMax = aMin;
				aMin = tmpDouble;
			}
			else if (aMax == aMin)
			{
				// Equal limits would make a zero span, so the span is widened by 1e-11 in total.
				aMax = aMax + 0.000000000005;
				aMin = aMin - 0.000000000005;
			}
			
			double vs = nearestVerticalScaleFor(aMax - aMin);
			int first = startIndex;
			
			// A new scale invalidates every code already stored, so the whole waveform from index
			// 0 is redone.
			if (vs != CurrentScaleFactor)
			{
				//
				// set scale factor, vertical scale 
				// then recalibrate all dataValues
				//
				CurrentScaleFactor = vs;
				first = 0;
			}
			double offset = vWf.VerticalOffset;
			
			// Re-centres when the data falls outside the visible band, or when the offset is more
			// than twice the limits.
			if ((offset + (vs * MaxHeight) / 2.0) < aMax || (offset - (vs * MaxHeight) / 2.0) > aMin || offset < 2.0 * aMin || offset > 2.0 * aMax)
			{
				// at least one data point lies out of range
				// find new offset
				
				if (aMin >= 0.0 && aMax / aMin > 20.0 && (aMax / vs) <= MaxHeight)
				{
					// if count(waveform) < MaxHeight, display it at bottom edge
					offset = MaxHeight * vs / 2.0;
				}
				else
				{
					// center waveforms that are not near the horizontal axis
					offset = (aMax + aMin) / 2.0;
				}
				
				vWf.VerticalOffset = offset;
				first = 0;
			}
			
			short[] vWfArray = vWf.getData();
			
			double[] sourceData = Provider.Data;
			
			double tmp;
			
			double divFactor = 6400.0 / vs;
			
			for (int cnt = first; cnt <= stopIndex; cnt++)
			{
				tmp = sourceData[cnt];
				// Only points outside the provider's own min and max are blanked.
				if (tmp < aMin || tmp > aMax)
				{
					vWfArray[cnt] = blankValue;
				}
				else
				{
					// The cast keeps only the low 16 bits, so a code outside the short range wraps
					// around.
					vWfArray[cnt] = (short) ((tmp - offset) * divFactor);
				}
			}
		}
		
		/// <summary> Set only vertical scale; keep data unchanged.  Data is interpreted as
		/// log10 values, convert to log value, display on log grid.  log10(1) always
		/// appears at the bottom of the display area.
		/// </summary>
		/// <param name="startIndex">
		/// </param>
		/// <param name="stopIndex">
		/// </param>
		public virtual void  scaleLogBetween(int startIndex, int stopIndex)
		{
			ShortWaveform aWf = ScaledWaveform;
			
			aWf.VerticalUnits = "log10(" + Provider.ValueUnits + ")";
			
			double scaleFactor;
			double maxHeight = MaxHeight;
			// Same steps as dB mode, in decades per division: 1, 2 or 4.
			if (maxHeight >= 4.0)
			{
				scaleFactor = 1.0;
			}
			else if (maxHeight >= 2.0)
			{
				scaleFactor = 2.0;
			}
			else
			{
				scaleFactor = 4.0;
			}
			
			CurrentScaleFactor = scaleFactor;
			double div_factor = 6400.0 / scaleFactor;
			
			double outputScaler = 1.0 / System.Math.Log(10.0);
			double topValue = outputScaler * System.Math.Log(Provider.getMaxValue());
			// Rounds the top up to a whole decade; a peak of 300 gives a top of 10^3 and, at
			// height 4, a bottom of 10^-1.
			topValue = System.Math.Ceiling(topValue);
			double bottomValue = topValue - scaleFactor * maxHeight;
			
			//
			// Center the value at topValue - (1/2) maxHeight.
			//
			double minValue = topValue - (scaleFactor * (maxHeight / 2.0));
			
			//
			// draw at minValue line across the top of scaled screen
			//
			aWf.VerticalOffset = minValue;
			short lowMark = (short) ((bottomValue - minValue) * div_factor);
			
			double logMax = System.Math.Pow(10, topValue);
			double logMin = System.Math.Pow(10, bottomValue);
			
			short[] vWfArray = aWf.getData();
			
			double[] sourceData = Provider.Data;
			
			double tmp;
			
			for (int cnt = startIndex; cnt <= stopIndex; cnt++)
			{
				tmp = sourceData[cnt];
				if (tmp > logMax || tmp <= 0.0)
				{
					vWfArray[cnt] = blankValue;
				}
				else if (tmp <= logMin)
				{
					vWfArray[cnt] = lowMark;
				}
				else
				{
					tmp = outputScaler * System.Math.Log(System.Math.Abs(tmp));
					vWfArray[cnt] = (short) ((tmp - minValue) * div_factor);
				}
			}
		}
		/// <summary> Scale a single value and replace in ScaledWaveform.</summary>
		public virtual void  scaleValueAtIndex(int anIndex)
		{
			scaleValuesBetween(anIndex, anIndex);
		}
		/// <summary> Scale a set of values and replace in ScaledWaveform, using ArrayList to denote list. </summary>
		public virtual void  scaleValuesAtIndexes(ArrayList aSet)
		{
			System.Collections.IEnumerator iter = aSet.GetEnumerator();
			while (iter.MoveNext())
			{
				// The list must hold boxed ints; any other element type fails this unboxing cast.
				int index = ((System.Int32) iter.Current);
				int ndx = (System.Int32) index;
				scaleValuesBetween(ndx, ndx);
			}
		}
		/// <summary> Scale a range of values and replace in ScaledWaveform.</summary>
		public virtual void  scaleValuesBetween(int startIndex, int stopIndex)
		{
			int aLength = ScaledWaveform.Length;
			
			// A start past the end does nothing; the stop is clamped to the last index.
			if (!(startIndex < aLength))
			{
				return ;
			}
			stopIndex = System.Math.Min((System.Int32) stopIndex, (System.Int32) (aLength - 1));

		    // The axis names are compared exactly and are case sensitive; any other value, such as
		    // "Linear", scales linearly.
		    if (VerticalAxis.Equals("Log"))
		    {
		        scaleLogBetween(startIndex, stopIndex);
		    }
		    else if (VerticalAxis.Equals("dB"))
		    {
		        scaledBBetween(startIndex, stopIndex);
		    }
		    else
		    {
		        scaleLinearBetween(startIndex, stopIndex);
		    }
		}
		
		/// <summary> Shift the data array left or right as indicated by sign of aCount value.</summary>
		public virtual void  shiftContents(int aCount)
		{
			// A count of zero leaves the data unchanged.
			if (aCount < 0)
			{
				shiftLeft(- aCount);
			}
			else if (aCount > 0)
			{
				shiftRight(aCount);
			}
		}
		/// <summary> protocol to shift left </summary>
		virtual protected internal void  shiftLeft(int aCount)
		{
			short[] dArray = ScaledWaveform.getData();
			int arrSize = ScaledWaveform.Length;
			int i = 0;
			
			// A count of Length or more moves nothing; the blanking loop below then starts at a
			// negative index.
			for (int j = aCount; j < arrSize; i++, j++)
			{
				dArray[i] = dArray[j];
			}
			i = arrSize - aCount;
			
			for (; i < arrSize; i++)
			{
				dArray[i] = blankValue;
			}
		}
		/// <summary> protocol to shift right </summary>
		virtual protected internal void  shiftRight(int aCount)
		{
			short[] dArray = ScaledWaveform.getData();
			int arrSize = ScaledWaveform.Length;
			int i = arrSize - 1;
			
			// Copies from the end backwards so that no source value is overwritten before it is
			// read.
			for (int j = arrSize - 1 - aCount; j >= 0; i--, j--)
			{
				dArray[i] = dArray[j];
			}
			i = aCount - 1;
			
			for (; i >= 0; i--)
			{
				dArray[i] = blankValue;
			}
		}
		/// <summary> Maximum height of display, which is currently set </summary>
		private double fieldMaxHeight = 4.0;
	}
}
