namespace beltara.dso.meas.utilities
{
using System;
using System.Collections;
using beltara.util;

/// <summary>
/// Histogram with 2500 fixed bins whose limits come from a center and span; values outside the
/// limits are only counted, never binned.
/// </summary>
public class AutoscalingHistogram:Histogram, Programmable 
{
	private beltara.util.ResultProvider fieldResultProvider;

	virtual public DefaultCenterSpanSelector CenterSpanSelector
	{
		get
		{
			return centerSpanSelector;
		}
		
		set
		{
			centerSpanSelector = value;
			// Replacing the selector resets the span and center, which also resets the histogram
			// contents.
			initializeSpanAndCenter();
		}
			
	}
	virtual protected internal beltara.util.ResultProvider ResultProvider
	{
		get
		{
			return fieldResultProvider;
		}
		
		set
		{
			if (!(null == fieldResultProvider))
			{
			}
			fieldResultProvider = value;
			// A null provider leaves the current span and center untouched; ValueUnits and
			// addResults() need a non-null provider.
			if (!(null == fieldResultProvider))
			{
				initializeSpanAndCenter();
			}
		}
		
	}
	public override string ValueUnits
	{
		get
		{
			return ResultProvider.ValueUnits;
		}
		
	}
	private DefaultCenterSpanSelector centerSpanSelector = new DefaultCenterSpanSelector();
	/// <summary> Creates a new instance of AutoscalingHistogram</summary>
	public AutoscalingHistogram(beltara.util.ResultProvider aProvider):base()
	{
		//in a script
		//exists programmables, so we register self
		if (SupportClass.GetProperties().Get("beltaraProgrammable") != null)
			beltara.util.RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
		
		// The bin clamp in processNewValues is hard-coded to 2500, so Size must stay at 2500
		// unless that clamp changes with it.
		Size = 2500;
		initializeHistogramArray(Size);
		histoBuffer = new double[histoBufferSize];
		// Assigned last so initializeSpanAndCenter runs after the bin array exists.
		ResultProvider = aProvider;
	}
	/// <summary> Records the passed value in the appropriate histogram bin.</summary>
	/// <param name="aValue">The value to record.
	/// </param>
	public override void  addResult(double aValue)
	{
		// A single value is wrapped in a list so it goes through the same binning and stats path
		// as a batch.
		ArrayList tmpResults = ArrayList.Synchronized(new ArrayList(1));
		tmpResults.Add((System.Double) aValue);
		
		addResults(tmpResults);
	}
	
	/// <summary> Gets the new results from its ResultProvider and records them in the 
	/// appropriate histogram bins. </summary>
	public virtual void  addResults()
	{
		addResults(ResultProvider.Results);
	}
	
	/// <summary> Records the passed values in the appropriate histogram bins. </summary>
	/// <param name="newValues">The array of double values to record.   
	/// </param>
	public virtual void  addResults(System.Collections.ArrayList newValues)
	{
		// An empty batch changes nothing and fires no event.
		if (newValues.Count > 0)
		{
			processNewValues(newValues);
			updateStats();
			
			firePropertyChange("results", null, ""); //sends a property change event to DisplayPanel, no propertyvalue need to be sent.
		}
	}
	
	/// <summary> Calculates the histogram's limits and spans so the results are 
	/// equally centered with respect to the histogram's upper and lower bins. </summary>
	public virtual void  autoScale()
	{
		// Fewer than three hits, or all values equal (Min == Max), leave the limits unchanged; the
		// second case would otherwise give a zero span.
		if (3 > NumberOfHits)
			return ;
		//we perform autoscale only if number of hits is greater than 2
		double minVal = Min;
		double maxVal = Max;
		
		if (minVal == maxVal)
			return ;
		double spanResolution = CenterSpanSelector.getSpanResolutionFor(this);
		
		// The center is rounded to a multiple of twice the resolution. Example: Mean 7.3,
		// resolution 1 gives Round(3.65) = 4, so the center is 8.
		double tmpRealCenter = (System.Int64) System.Math.Round(Mean / spanResolution * .5) * spanResolution * 2;
		//multiply by 2 to compensate for the round to every 2' spanResolution
		
		double lowerDeltaAdjusted = (System.Int64) System.Math.Round((tmpRealCenter - minVal) * 1.5 / spanResolution) * spanResolution; // solved for new lower limit
		// Each side is stretched by 1.5 and rounded to the resolution. Example: center 8, Min 5,
		// Max 12 gives 4.5 (rounds to 4) and 6, so the half-span is 6 and the limits are 2 to 14.
		double upperDeltaAdjusted = (System.Int64) System.Math.Round((maxVal - tmpRealCenter) * 1.5 / spanResolution) * spanResolution; // solved for new upper limit
		
		double newDelta = System.Math.Max(lowerDeltaAdjusted, upperDeltaAdjusted);
		
		UpperLimit = tmpRealCenter + newDelta;
		LowerLimit = tmpRealCenter - newDelta;
		
		// The basic setters skip the reset and span/center events that setBaseSpan/setBaseCenter
		// would fire.
		basicSetBaseSpan(2 * newDelta);
		basicSetBaseCenter(tmpRealCenter);
		
		// Only the bins are cleared here; counts and min/max stay as they were.
		resetForAutoScale();
		firePropertyChange("histogramAutoScale", null, null);
	}
	
	/// <summary> Use this when you need to set the center but don't want the listeners of the center to get updated.
	/// EG when changing the acquisition parameters and autoscaling, you don't want the histo list to update the
	/// center since the list of probable values for the center has changed.</summary>
	protected internal virtual void  basicSetBaseCenter(double newValue)
	{
		base.setBaseCenter(newValue);
	}
	
	/// <summary> Use this when you need to set the span but don't want the listeners of the span to get updated.
	/// EG when changing the acquisition parameters and autoscaling, you don't want the histo list to update the
	/// center since the list of probable values for the center has changed.</summary>
	protected internal virtual void  basicSetBaseSpan(double newValue)
	{
		base.setBaseSpan(newValue);
	}
	
	/// <summary> A method to fire all of the messages to the histogram's listeners</summary>
	public virtual void  firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
	{
		// The event args are built but not dispatched from here.
		SupportClass.PropertyChangingEventArgs evt = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
	}
	
	/// <summary> Re-creates the histogram array of the specified size dumping all the old contents.
	/// Resets the histogram.
	/// 
	/// </summary>
    protected internal override void initializeHistogramArray(int aSize)
	{
		histoArray = new int[aSize];
	}
	
	/// <summary> Initializes the span and center according the default spanselector.</summary>
	protected internal virtual void  initializeSpanAndCenter()
	{
		setBaseSpan(CenterSpanSelector.getDefaultSpanFor(this));
		setBaseCenter(CenterSpanSelector.getDefaultCenterFor(this));
	}
	
	
	/// <summary> Processes the results by recording the results to the histogram bins.</summary>
	/// <param name="newValues">The ArrayList of values to save.
	/// </param>
	protected internal virtual void  processNewValues(System.Collections.ArrayList newValues)
	{
		int binIndex;
		double newValue = 0;
		bool isRecord = false;
		
		// If UpperLimit equals LowerLimit this divides by zero.
		double binsPerUnit = size / (UpperLimit - LowerLimit);
		
		for (int i = 0; i < newValues.Count; i++)
		{
			newValue = (double) newValues[i];
			
			// Min and max are seeded when the hit count is 1, not 0, so the counter is expected to
			// start at one after a reset.
			if (numberOfHits == 1)
			{
				// first value - initialize min and max
				min = max = newValue;
			}
			
			bool outside = false;
			
			// if the new value is outside the plot, just count it
			if (newValue > upperLimit)
			{
				upperOutsideCount++;
				numberOfHits++;
				outside = true;
			}
			else if (newValue < lowerLimit)
			{
				lowerOutsideCount++;
				numberOfHits++;
				outside = true;
			}
			
			if (!outside)
			{
				// calculate bin number
				binIndex = (int) System.Math.Round((newValue - lowerLimit) * binsPerUnit);
				
				// special cases - ensure we stay in bounds
				if (binIndex < 0)
				{
					binIndex = 0;
				}
				if (binIndex >= 2500)
				{
					binIndex = 2499;
				}
				
				histoArray[binIndex]++; // increment number of hits
				accumulation += newValue; // running total
				accumulationSquared += newValue * newValue; // running total of squares
				
				// maintain min & max values
				if (newValue > max)
					max = newValue;
				else if (newValue < min)
					min = newValue;
				
				// Keeps count of number of values we have!
				// NOTE: This is not the UNDER and OVER value count!
				numberOfHits++;
			}
		}
	}
	
	/// <summary> PropertyChangedListener method implementation. Called when a property of this class gets
	/// changed by other classes. When this method is called you have to parse the name of the property, 
	/// the prev value and the new value to properly set the instance variables.
	/// 
	/// </summary>
	public virtual void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
	{
		System.String propName = anEvt.PropertyName;
		
		if (propName.Equals("result"))
		{
			//this event is sent when filling up our remote buffer
			addResult((double) anEvt.NewValue);
		}
		else if (propName.Equals("results"))
		{
			addResults();
		}
		else if (propName.Equals("reset"))
		{
			// Reset requests are ignored while the histogram is off.
			if (On)
				reset();
		}
		else if (propName.Equals("histogram"))
		{
			System.String tmpSetting = (System.String) anEvt.NewValue;
			
			//if the new setting isn't already equal to histogram's boolean On setting, then we should change
			if (tmpSetting.Equals("On"))
				OnOff = true;
			else if (tmpSetting.Equals("Off"))
				OnOff = false;
		}
		else if (propName.Equals("histogramSpan"))
		{
			// Span and center arrive as strings; a non-numeric value throws FormatException.
			double tmpValue = System.Double.Parse((System.String) anEvt.NewValue);
			
			setBaseSpan(tmpValue);
		}
		else if (propName.Equals("histogramCenter"))
		{
			double tmpValue = System.Double.Parse((System.String) anEvt.NewValue);
			
			setBaseCenter(tmpValue);
		}
		else if (propName.Equals("histogramAutoscale"))
		{
			//in this app, a value of On is how you tell us to autoScale
			if (((System.String) anEvt.NewValue).Equals("On"))
				autoScale();
		}
	}
	
	/// <summary> resets the histo and sends a message to Histogram's listeners who care about this event</summary>
	public override void  reset()
	{
		base.reset();
		firePropertyChange("reset", null, null);
	}

	/// <summary> We need this method bacause calling <code> reset() </code> in autoscale causes infinite loop.
	/// Resets the histogram and also fires the reset message to the callers. 
	/// </summary>
	public virtual void  resetForAutoScale()
	{
		// Clears the bins directly instead of calling reset(), which autoScale must avoid.
		for (int i = 0; i < Size; i++)
		{
			histoArray[i] = 0;
		}
		
		firePropertyChange("reset", null, null);
	}

	/// <summary> Sets the center of the histo base.</summary>
	public override void  setBaseCenter(double newValue)
	{
		base.setBaseCenter(newValue);
		updateHistoLimits();
		// Any center or span change discards all recorded data.
		reset();
		
		firePropertyChange("histogramCenter", null, "" + getBaseCenter());
	}

	/// <summary> Sets the span of the histo base.</summary>
	public override void  setBaseSpan(double newValue)
	{
		base.setBaseSpan(newValue);
		updateHistoLimits();
		reset();
		
		firePropertyChange("histogramSpan", null, "" + getBaseSpan());
	}

	/// <summary> This method returns a list of strings representing all "messages" this Histogram will send when
	/// its value changes. It is used by the RemoteVariableDispatcher to set up lists of variable names who need to know 
	/// when each variable has changed.
	/// 
	/// </summary>
	public virtual System.Collections.ArrayList submitPropertyNames()
	{
		//adds them to arraylist. we dont use 'var1',eg. cuz we want the client program to be more clear when doing a getresponse('var1') etc.
		ArrayList tmpVariables = ArrayList.Synchronized(new ArrayList(10));
		// These names must match the property names handled in propertyChange.
		tmpVariables.Add("histogram");
		tmpVariables.Add("histogramCenter");
		tmpVariables.Add("histogramSpan");
		tmpVariables.Add("histogramAutoscale");
		return tmpVariables;
	}
}
}
