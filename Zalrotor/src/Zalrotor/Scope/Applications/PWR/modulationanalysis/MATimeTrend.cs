namespace Zalrotor.Scope.Applications.PWR.modulationanalysis
{
	using System;
	using System.Collections;

	using beltara.apps.dso.proxies;
	using beltara.tds.proxies;
	using Zalrotor.Scope.Applications.PWR.interfaces.constants;
	using Zalrotor.Scope.Applications.PWR.util;


	/// <summary>
	/// Singleton plotter for the modulation-analysis time trend. It turns the result series of an
	/// MAInterface source into a stepped waveform and exports it to a reference waveform in one or
	/// more segments.
	/// </summary>
	public class MATimeTrend : beltara.util.ResultProfiler
	{
		public static MATimeTrend getMATimeTrend()
		{
			// The instance is created lazily on first use, sized from the application's maximum
			// record length. Later calls return the same instance, whatever the current record
			// length.
			if(null == aPlotter)
			{
				aPlotter = new MATimeTrend(PWR2App.Application.ApplicationInpts.getMaxRecordlength());
			}
			return aPlotter;
		}

		protected internal static MATimeTrend aPlotter;    
    
		//
		// Stream operations
		protected internal double sourceHorizOffset = 0.0;
		protected internal double sourceHorizScale = 1.0;
		protected internal bool wfmComplete = true;
		protected internal int sourceWfmLength = 2500;
		protected internal bool wrapAround = true;
		protected internal double wrapSlope;
		protected internal double stepWidthFactor = 1.0;
		protected internal double currentDecimation = 0.0;
		internal VerticalSystemProxy m_verticalProxy;
		internal beltara.api.gpib.GpibDevice myDevice;
		internal WaveformAccessProxy m_objWfmProxy;

		protected internal Zalrotor.Scope.Applications.PWR.interfaces.modulationanalysis.MAInterface statSource;

		protected internal string sourceHorizUnits = Constants_Fields.EMPTY_STRING;

		private int noOfHorizDivisions = 10;
		private int zeroOffsetFor8Divs = 0;       
		private int recordLengthFor8Divs = 2500;

		public virtual Zalrotor.Scope.Applications.PWR.interfaces.modulationanalysis.MAInterface StatSource
		{
			get	{return (Zalrotor.Scope.Applications.PWR.interfaces.modulationanalysis.MAInterface) getValueSource();}
			set	{statSource = value;}
		}

		//
		// Profile operations
		//
		protected internal virtual double CurrentDecimation
		{
			get{return currentDecimation;}
			set{currentDecimation = value;}
		}

		protected internal virtual double StepWidthFactor
		{
			get{return stepWidthFactor;}
			// Negative factors are clamped to zero, which leaves only the sample-interval minimum
			// in stepWidthFor.
			set{stepWidthFactor = Math.Max(0.0, value);}
		}

		protected internal virtual double WrapSlope
		{
			get {return wrapSlope;}
			set{wrapSlope = value;}
		}

		protected internal virtual bool WfmComplete
		{
			get{return wfmComplete;}
		}
		protected internal virtual bool WrapAround
		{
			get{return wrapAround;}
			set{wrapAround = value;}
		}

		private MATimeTrend(){}
		private MATimeTrend(int aLength):base(aLength)
		{
			initialize(aLength);
		}
		
		/// <summary> Calculate the slope of the wrap-around straight line.</summary>
		protected internal virtual void  calcWrapSlope()
		{
			//
			// We find the positional difference in the value and position
			// series, where the difference in the waveform value is
			// |fullWaveWidth|, the offset difference in the constant data
			// equally spaces the stateValues, and the difference in horizontal
			// offset is the record length less the full wave width plus the
			// constant stepwidth.
			//
			IList stateValues = StatSource.Results;
			IList statePositions = StatSource.ResultsPosition;
			double sourceHorizScale = getSourceHorizScale();
			double recStart = getSourceHorizOffset();
			double recStop = recStart + sourceHorizScale*getSourceWfmLength();
			// This needs at least one result. An empty list throws here.
			double firstValue = (double) stateValues[0];
			double firstPos = (double) statePositions[0];
			// Half a step before the first result marks where its plateau starts. It is clamped so
			// it never precedes the record start.
			double nextPos = firstPos - stepWidthFor(firstValue)/2.0;
			nextPos = System.Math.Max(nextPos, recStart);
			double lastValue = (double) stateValues[stateValues.Count - 1];
			double lastPos = (double) statePositions[statePositions.Count - 1];
			// Half a step after the last result marks where its plateau ends. It is clamped so it
			// never passes the record stop.
			double prevPos = lastPos + stepWidthFor(lastValue)/2.0;
			prevPos = System.Math.Min(prevPos, recStop);
			// Wrapslope is the ratio...
			double ws = (firstValue - lastValue)/((nextPos - recStart) + (recStop - prevPos));
			WrapSlope = ws;
		}

		/// <summary> Compute results, if necessary.</summary>
		public virtual void  computeResults()
		{
			ArrayList theValues = getValueSource().Results;
			if (null == theValues || 0 == theValues.Count)
				return ;
			
			//
			// Process changes in stream data.
			processResultsChange(theValues, ((Zalrotor.Scope.Applications.PWR.interfaces.modulationanalysis.MAInterface) getValueSource()).ResultsPosition);
		}
		
		/// <summary> Export time trend waveform to user-selected destination.</summary>
		public virtual void  exportPlot()
		{
			if (0 == getValueSource().Results.Count)
				return ;

			Waveform.HorizontalUnits = "s"; 
			if (WfmComplete)
			{
				this.StepWidthFactor = 1.0;
				this.WrapAround = false;
				if (WrapAround)
					calcWrapSlope();
				int decimation = 1;
				//
				// Calculate how many segments of imageMaker waveform
				// we will need to transfer to export an entire time trend
				// waveform to user-selected destination.  No segment may
				// exceed the waveform's maximum size.
				int fullLength = getSourceWfmLength()/decimation;
				int segmentLength_Renamed = ((beltara.api.tds.waveform.StaticAllocatedShortWaveform) Waveform).getMaximumSize();
				int perSegment = fullLength;
				int transfers = 1;
				// Halve the segment until all segments fit the work waveform. For example,
				// fullLength 10000 with a maximum of 2500 gives transfers 1→2→4 and perSegment
				// 10000→5000→2500.
				while (transfers*segmentLength_Renamed < fullLength)
				{
					transfers *= 2;
					perSegment /= 2;
				}
				//
				// Set the Time Trend waveform's horizontal units and scale
				// to accommodate the waveform we are about to transfer.
				Length = perSegment;
				Waveform.HorizontalScale = getSourceHorizScale() * decimation;
				int oldTimeout = myDevice.Timeout;
				
				//
				// Calculate the horizontal zero-offset for 8-div record length calculations.
				//
				if (noOfHorizDivisions == 8)
				{
					// The 8-division case exports a record 10/8 the source length, so the source
					// covers the middle eight of ten divisions. For example, 2500 becomes 3125.
					recordLengthFor8Divs = (int) (10.0*sourceWfmLength/8.0);
				}
				int xferIndex;
				for (int index = 0; index < transfers; index++)
				{
					//
					// Set the horizontal offset of the imageMaker track to
					// just before the beginning of the current segment
					// being loaded.
					xferIndex = index*perSegment;
					// Each segment's horizontal offset is the source start plus the segment's
					// first sample index times the sample interval. updateExportWaveform searches
					// relative to this offset, so it must be set before that call.
					Waveform.HorizontalOffset = (getSourceHorizOffset() + xferIndex*getSourceHorizScale()*decimation);
					try
					{
						updateExportWaveform( xferIndex, perSegment);
					}
					catch (PWRException)
					{
						throw new PWRException("E107");
					}

					//
					// It's time consuming process to export the waveform to
					// destination.  Change the timeout to long time abount 16s
					myDevice.Timeout = 16;
					try
					{
						if (noOfHorizDivisions == 8)
						{
							// Centre the source inside the wider record. With 3125 and 2500 the
							// start moves by (3125-2500)/2 = 312 samples.
							zeroOffsetFor8Divs = xferIndex+((recordLengthFor8Divs - sourceWfmLength)/2);
							exportWaveform(zeroOffsetFor8Divs, recordLengthFor8Divs);
						}
						else
						{
							exportWaveform(xferIndex + 1, fullLength);
						}
						
					}
					catch (System.Exception exc)
					{
						// Clear the GPIB device so a half-finished transfer does not block later
						// commands, then report the export failure as E107.
						ScopeProxyRegistry.Registry.getGpibDevice().devClear();
						throw new PWRException("E107");
					}
					//
					// give cpu a chance to deal with comm protocol as a priority
					// before sending out next transfer.
					
					try
					{
						PWR2App.Application.CommonControl.waitOnbusy();
					}
					catch (System.Exception exc)
					{
						ScopeProxyRegistry.Registry.getGpibDevice().devClear();
						throw new PWRException("E107");
					}
				}
				m_verticalProxy.setSelectedStateForWaveform(DestinationName, Constants_Fields.ON);
				myDevice.Timeout = oldTimeout;
			}
		}

		/// <summary> Export a length of the image waveform starting at <I>start</I> with length
		/// <I>fullLength</I> to the user-chosen destination waveform.</summary>
		/// <param name="start">the starting index of the imageMaker waveform to export.
		/// </param>
		/// <param name="fullLength">how many samples to export.
		/// </param>
		public virtual void  exportWaveform(int start, int fullLength)
		{
			PWR2App.Application.WfmController.ExportWaveform((beltara.api.tds.waveform.StaticAllocatedShortWaveform)Waveform, DestinationName);
		}

		public override double getMaxValue()
		{
			return StatSource.Statistics.Max;
		}

		public override double getMinValue()
		{
			return StatSource.Statistics.Min;
		}

		protected internal virtual double getSourceHorizOffset()
		{
			return sourceHorizOffset;
		}

		protected internal virtual double getSourceHorizScale()
		{
			return sourceHorizScale;
		}

		protected internal virtual int getSourceWfmLength()
		{
			return sourceWfmLength;
		}

		/// <summary>
		/// Return the number of horizontal divisions
		/// </summary>
		private int getSourceNoOfHorizDivisions()
		{
			return noOfHorizDivisions;
		}

		protected internal virtual void  processResultsChange(ArrayList theValues, ArrayList thePositions)
		{
			if (!WfmComplete)
			{
			}
		}

		public override void  resetProfile()
		{
			getVerticalScaler().reset();
		}

		public virtual void  setSourceHorizOffset(double newSourceHorizOffset)
		{
			sourceHorizOffset = newSourceHorizOffset;
		}

		public virtual void  setSourceHorizScale(double newSourceHorizScale)
		{
			// Any change of horizontal scale resets the cached decimation to 0.0.
			if( sourceHorizScale != newSourceHorizScale)
			{
				CurrentDecimation = 0.0;
			}
			sourceHorizScale = newSourceHorizScale;
		}

		public virtual void  setSourceWfmLength(int newSourceWfmLength)
		{
			// Any change of source length resets the cached decimation in the same way.
			if( sourceWfmLength != newSourceWfmLength)
			{
				CurrentDecimation = 0.0;
			}
			sourceWfmLength = newSourceWfmLength;
		}

		public virtual void  setValueSource(Zalrotor.Scope.Applications.PWR.interfaces.modulationanalysis.MAInterface valueSource)
		{
			base.setValueSource(valueSource);
			if (null != getValueSource())
			{
			}
		}

		/// <summary>
		/// Width of the plateau drawn for one result. The minimum is just over one source sample
		/// interval. For example, with a 1e-6 s scale the width is 1.01e-6. A period value in "s"
		/// widens it to factor×|value|, so 2e-6 gives 2e-6. A frequency in "Hz" widens it to
		/// factor/|value|, so 1000 gives 1e-3.
		/// </summary>
		private double stepWidthFor(double value)
		{
			// Default value is slightly more than the sampling-rate interval.
			double stepWidth = getSourceHorizScale()*1.01;
			if (getValueSource().ValueUnits.Equals("s"))
			{
				stepWidth = Math.Max(stepWidth, StepWidthFactor*Math.Abs(value));
			}
			else if (getValueSource().ValueUnits.Equals("Hz"))
			{
				stepWidth = Math.Max(stepWidth, StepWidthFactor/Math.Abs(value));
			}
			return stepWidth;
		}

		/// <summary>
		/// Fills segLen samples of the work waveform, starting at its HorizontalOffset. Each result
		/// is drawn as a flat step of stepWidthFor(value) centred on its position. Gaps between
		/// steps are filled by linear interpolation. Before the first step and after the last, the
		/// wrap slope is used, or out-of-range markers when wrap-around is off.
		/// </summary>
		private void updateExportWaveform(int startIndex, int segmentLen)
		{
			try
			{
				short[] exporter = Waveform.getData();
				int waveformIndex = 0;
				// The scale comes from nearestVerticalScaleFor, which picks a value at least a
				// quarter of the max-min range. So the half-range maps to at most 2×6400 = 12800
				// counts, within the short range. For example, range 10 gives scale 5, and max
				// sits at +6400 counts.
				double vertScale = nearestVerticalScaleFor(getMaxValue() - getMinValue());
				double offset = (getMaxValue() + getMinValue())/2.0;
				Waveform.VerticalScale = vertScale/6400.0;
				Waveform.VerticalOffset = offset;
				Waveform.VerticalUnits = ValueUnits;
				double axisScale = 6400.0/vertScale;
				// Calculate the sampling-position series.
				IList theValues = ((Zalrotor.Scope.Applications.PWR.interfaces.modulationanalysis.MAInterface) getValueSource()).ResultsPosition;
				int lastIndex = theValues.Count - 1;
				if (0 > lastIndex)
				{
					while (waveformIndex < segmentLen)
					{
						// short.MinValue marks a sample with no plottable value. It is used here
						// and wherever a value falls outside the statistics min/max.
						exporter[waveformIndex++] = short.MinValue;
					}
					return ;
				}
				// Coarse binary search, then a linear walk. The aim is the last result whose
				// position is before vOffset. It relies on ResultsPosition being sorted ascending.
				int foundIndex = lastIndex/2;
				int guessWidth = (((lastIndex + 1)) >> 2);
				double firstPos;
				double vOffset = Waveform.HorizontalOffset;

				// Dichotomize till we get within sight of it, or Waveform.HorizontalOffset
				while (0 < guessWidth)
				{
					firstPos = ((double) theValues[foundIndex]);
					if (firstPos >= vOffset)
					{
						// Guessed too high, go lower.
						foundIndex -= guessWidth;
						foundIndex = Math.Max(0, foundIndex);
					}
					else
					{
						// Guessed too low, go higher.
						foundIndex += guessWidth;
						foundIndex = Math.Min(lastIndex, foundIndex);
					}
					guessWidth /= 2;
				}
				// Seek linearly to the result.
				firstPos = ((double) theValues[foundIndex]);
				// The walk down stops at index 0 even if that position is still at or after
				// vOffset.
				if (firstPos >= vOffset)
				{
					while (0 < foundIndex)
					{
						foundIndex--;
						firstPos = ((double) theValues[foundIndex]);
						if (firstPos < vOffset)
						{
							break;
						}
					}
				}
				else
				{
					// The walk up stops one index before the first position at or after vOffset.
					while (lastIndex > foundIndex)
					{
						foundIndex++;
						firstPos = ((double) theValues[foundIndex]);
						if (firstPos >= vOffset)
						{
							foundIndex--;
							break;
						}
					}
				}

				IList theStates = getValueSource().Results;
				double firstValue = (double) theStates[foundIndex];

				double stepWidth = stepWidthFor(firstValue);
				firstPos = ((double) theValues[foundIndex]);
				// If the found result's step ends before the segment start, drawing begins from
				// the next result.
				double firstRead = firstPos + stepWidth/2.0;
				if (firstRead < vOffset)
					foundIndex++;
				double value, readPos;
				double wfmHorizScale = Waveform.HorizontalScale;

				// Every step ends before this segment. The whole segment is the wrap projection,
				// or markers when wrap-around is off.
				if (lastIndex < foundIndex)
				{
					// theValues are all before waveform start, don't bother with theStates.
					if (WrapAround)
					{
						// Project sloped line from last read position.
						value = firstValue + WrapSlope*(vOffset - firstRead);
					}
					else
					{
						// No wrap-around: fill with out-of-range values.
						value = -1.0E19;
					}
					
					// Wrap around values to fill waveform.
					while (waveformIndex < segmentLen)
					{
						if (value < getMinValue() || value > getMaxValue())
						{
							exporter[waveformIndex] = short.MinValue;
						}
						else
						{
							// Value-to-count conversion shared by every branch: counts = (value -
							// centre) × 6400 / vertical scale.
							exporter[waveformIndex] =  (short) (((value - offset)*axisScale));
						}
						waveformIndex++;
					}
				}
				else
				{
					firstValue = (double) theStates[foundIndex];
					// Account for error with value induced as derivative of position.
					stepWidth = stepWidthFor(firstValue);
					firstPos = ((double) theValues[foundIndex]);
					double firstWrite = firstPos - stepWidth/2.0;
					// A step cannot start before the segment, so samples before the first step
					// begin at index 0.
					firstWrite = Math.Max(firstWrite, vOffset);
					// Find first offset to align waveform.
					int firstOffset = (int) System.Math.Ceiling((firstWrite - vOffset)/wfmHorizScale);
					int lastOffset;
					double stepSlope, stepValue;

					if (0 < firstOffset)
					{
						// Nothing precedes the first result, so the lead-in uses the wrap slope
						// projected backwards.
						if (0 == foundIndex)
						{
							if (WrapAround)
							{
								// Project sloped line back from the first sample.
								value = firstValue - WrapSlope*(firstWrite - vOffset);
							}
							else
							{
								// No wrap-around: fill with out-of-range values.
								value = -1.0E19;
							}
							// Wrap around values to offset.
							while (waveformIndex < firstOffset)
							{
								if (value < getMinValue() || value > getMaxValue())
								{
									exporter[waveformIndex] = short.MinValue;
								}
								else
								{
									exporter[waveformIndex] =  (short) (((value - offset)*axisScale));
								}
								waveformIndex++;
								if (waveformIndex == segmentLen)
									return ;
							}
						}
						else
						{
							// Project a line from the last sample to first sample, both centered.
							double prevValue = (double) theStates[foundIndex - 1];
							double prevStep = stepWidthFor(prevValue);
							double prevPos = (double) theValues[foundIndex - 1];
							double prevRead = prevPos + prevStep/2.0;
							// Otherwise the lead-in interpolates from the end of the previous step
							// to the start of this one. The slope is expressed per output sample.
							stepSlope = (firstValue - prevValue)/((firstWrite - prevRead)/wfmHorizScale);
							stepValue = prevValue + (firstValue - prevValue)*(vOffset - prevRead)/(firstWrite - prevRead);
							// Wrap around interpolated values to offset.
							while (waveformIndex < firstOffset)
							{
								exporter[waveformIndex] = (short) (((stepValue - offset)*axisScale));
								stepValue += stepSlope;
								waveformIndex++;
								if (waveformIndex == segmentLen)
									return ;
							}
						}
					}

					double prevStepValue;
					int j2 = 0;
					while (true)
					{
						// Determine first before/after state change.
						readPos = firstPos + stepWidth/2.0;
						// The last output index still inside the current step's plateau.
						lastOffset = (int) System.Math.Floor((readPos - vOffset)/wfmHorizScale);
						while (waveformIndex <= lastOffset)
						{
							if (firstValue < getMinValue() || firstValue > getMaxValue())
							{
								exporter[waveformIndex] = short.MinValue;
							}
							else
							{
								exporter[waveformIndex] =  (short) (((firstValue - offset)*axisScale));
							}
							waveformIndex++;
							if (waveformIndex == segmentLen)
								return ;
						}
						prevStepValue = firstValue;
						foundIndex++;
						if (lastIndex < foundIndex)
						{
							// No more theWrtiePos, just wrap around.
							break;
						}
						firstValue = (double) theStates[foundIndex];
						// Account for error with value induced as derivative of position.
						stepWidth = stepWidthFor(firstValue);
						firstPos = ((double) theValues[foundIndex]);
						firstWrite = firstPos - stepWidth/2.0;
						firstOffset = (int) System.Math.Ceiling((firstWrite - vOffset)/wfmHorizScale);
						// The next step starts before the current one ends. The overlap is redrawn
						// with the mean of the two values.
						if (firstOffset < waveformIndex)
						{
							prevStepValue = (prevStepValue + firstValue)/2.0;
							waveformIndex = firstOffset;
							while (waveformIndex <= lastOffset)
							{
								if (prevStepValue < getMinValue() || prevStepValue > getMaxValue())
								{
									exporter[waveformIndex] = short.MinValue;
								}
								else
								{
									exporter[waveformIndex] =  (short) (((prevStepValue - offset)*axisScale));
								}
								waveformIndex++;
							}
							continue;
						}
						// Fill values up to step.
						stepSlope = (firstValue - prevStepValue)/((firstWrite - readPos)/wfmHorizScale);
						// Interpolated value at the current output sample, lying between the end
						// of the previous step and the start of the next.
						stepValue = prevStepValue + (firstValue - prevStepValue)*(vOffset + waveformIndex*wfmHorizScale - readPos)/(firstWrite - readPos);
						j2++;
						while (waveformIndex < firstOffset)
						{
							if (stepValue < getMinValue() || stepValue > getMaxValue())
							{
								exporter[waveformIndex] = short.MinValue;
							}
							else
							{
								exporter[waveformIndex] =  (short) (((stepValue - offset)*axisScale));
							}
							stepValue += stepSlope;
							waveformIndex++;
							if (waveformIndex == segmentLen)
								return ;
						}
					} // End end loop of state changes.

					if (WrapAround)
					{
						// Project sloped line from last readPos.
						readPos = firstPos + stepWidth/2.0;
						// Past the last result, the line continues from the last step's end at
						// WrapSlope per unit time, converted to per sample.
						stepSlope = WrapSlope*wfmHorizScale;
						value = firstValue + WrapSlope*(vOffset + waveformIndex*wfmHorizScale - readPos);
					}
					else
					{
						// No wrap-around: fill with out-of-range values.
						stepSlope = 0.0;
						value = -1.0E19;
					}
					// Wrap around values to fill waveform.
					while (waveformIndex < segmentLen)
					{
						if (value < getMinValue() || value > getMaxValue())
						{
							exporter[waveformIndex] = short.MinValue;
						}
						else
						{
							exporter[waveformIndex] =  (short) (((value - offset)*axisScale));
						}
						value += stepSlope;
						waveformIndex++;
					}
				}
			} // End try.
			catch (System.IndexOutOfRangeException exc)
			{
				// An index error anywhere in the fill is reported as the export error E107.
				throw new PWRException("E107");
			}
		}

		protected internal override void  updateValueSource()
		{
		}

		protected internal virtual string getSourceHorizUnits()
		{
			return sourceHorizUnits;
		}

		public virtual void  setSourceHorizUnits(string newSourceHorizUnits)
		{
			sourceHorizUnits = newSourceHorizUnits;
		}

		/// <summary> Store the updated horizontal source (No of horizontal divisions).
		/// 
		/// </summary>
		/// <param name="newSourceHorizDivisions">No of horizontal divisions
		/// </param>
		public virtual void setSourceNoOfHorizDivisions(int newSourceHorizDivisions)
		{
			noOfHorizDivisions = newSourceHorizDivisions;
		}        

		public override void  initialize(int aLength)
		{
			// The vertical-scaling work area is always 500 points long, regardless of aLength.
			int length = 500;
			beltara.api.tds.waveform.StaticAllocatedShortWaveform newWorkArea = PWR2App.Application.WfmController.SourceTwoWfm;
			newWorkArea.Length = length;
			setVerticalScaler(new beltara.util.VerticalScalingStrategy(this, newWorkArea));
			basicSetState("Off");
			DestinationName = "Ref1";
			firePropertyChange("profilerState", null, State);
			firePropertyChange("profilerLength", null, Length);

			setSourceHorizUnits("s");   
			m_verticalProxy = VerticalSystemProxy.GetVerticalSystemProxy();
			myDevice = ScopeProxyRegistry.Registry.getGpibDevice();
			m_objWfmProxy = WaveformAccessProxy.GetWaveformAccessProxy();  
		}

		protected internal virtual double nearestVerticalScaleFor(double aValue)
		{
			// A zero or negative range returns a scale of 1.0 rather than searching the series.
			if (0.0 >= aValue)
			{
				return 1.0;
			}
			double[] scaleSeries = new double[]{1.0E-15, 2.0E-15, 5.0E-15, 1.0E-14, 2.0E-14, 5.0E-14, 1.0E-13, 2.0E-13, 5.0E-13, 1.0E-12, 2.0E-12, 5.0E-12, 1.0E-11, 2.0E-11, 5.0E-11, 1.0E-10, 2.0E-10, 5.0E-10, 1.0E-09, 2.0E-09, 5.0E-09, 1.0E-08, 2.0E-08, 5.0E-08, 1.0E-07, 2.0E-07, 5.0E-07, 1.0E-06, 2.0E-06, 5.0E-06, 1.0E-05, 2.0E-05, 5.0E-05, 0.0001, 0.0002, 0.0005, 0.001, 0.002, 0.005, 0.01, 0.02, 0.05, 0.1, 0.2, 0.5, 1.0, 2.0, 5.0, 10.0, 20.0, 50.0, 100.0, 200.0, 500.0, 1000.0, 2000.0, 5000.0, 10000.0, 20000.0, 50000.0, 100000.0, 200000.0, 500000.0, 1000000.0, 2000000.0, 5000000.0, 10000000.0, 20000000.0, 50000000.0, 100000000.0, 200000000.0, 500000000.0, 1000000000.0, 2000000000.0, 5000000000.0};
			int searchscalingFactor = 0;
			//search for the smallest pre-defined scale not less than 1/4 * aValue
			double tmpValue = aValue/4.0;
			// Values beyond the largest entry return the last entry, 5e9.
			while (searchscalingFactor < (scaleSeries.Length - 1))
			{
				if (scaleSeries[searchscalingFactor] >= tmpValue)
				{
					break;
				}
				searchscalingFactor++;
			}
			return scaleSeries[searchscalingFactor];
		}
	}
}
