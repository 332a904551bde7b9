namespace beltara.util
{
	using System;

	/// <summary>
	/// Base class for all Bode result profilers.  A result profiler is a profile
	/// of values over some range.  The profile drives a waveform to display the
	/// result in the time domain on the main display.  Subclasses know how to
	/// specify the value to be profiled.
	/// </summary>
	public abstract class ResultProfiler : SaveRecallObject, DataProvider, ResultProvider, Programmable
	{
		/// <summary> The destination name, which is the source RefN: ie Ref1,Ref4.</summary>
		public virtual string DestinationName
		{
			get
			{
				lock (this)
				{
					return destinationName;
				}
			}

			set
			{
				lock (this)
				{
					if (getVerticalSystemProxy().isSourceAvailable(value))
					{
						string oldWaveformSource = destinationName;
						beltara.tds.proxies.WaveformAccessProxy proxy = beltara.tds.proxies.WaveformAccessProxy.GetWaveformAccessProxy();
						destinationName = value;
						// Sources are switched only while the profiler is on. The old name is
						// captured first so that the right reference is turned off.
						if (Active)
						{
							proxy.turnOffSource(oldWaveformSource);
							proxy.turnOnSource(destinationName);
						}
						firePropertyChange("profilerDestination", oldWaveformSource, destinationName);
					}
					else
					{
						// An unavailable source leaves the name unchanged. The event is still
						// raised with a null old value, so listeners pick up the current name
						// again.
						firePropertyChange("profilerDestination", null, destinationName);
					}
				}
			}
		}

		/// <summary> The current index into the profile.
		/// </summary>
		protected internal virtual int CurrentIndex
		{
			get
			{
				return currentIndex;
			}

			set
			{
				currentIndex = value;
			}
		}

		/// <summary> Returns the data array for the profile.
		/// </summary>
		public virtual double[] Data
		{
			get
			{
				return resultCache;
			}
		}

		/// <summary> Set the length of the profile.  This causes a resetProfile
		/// so no need to call that again.
		/// </summary>
		public virtual int Length
		{
			/// <summary> Returns the length of the profile.
			/// </summary>
			get
			{
				lock (this)
				{
					return getVerticalScaler().DataLength;
				}
			}

			set
			{
				lock (this)
				{
					int oldLength = Length;
					// Compare again after assigning, because the scaler's DataLength may not take
					// the requested value as given. Reset and notify only when the length really
					// changed.
					if (oldLength != value)
					{
						getVerticalScaler().DataLength = value;
						int newLength = Length;
						if (newLength != oldLength)
						{
							resetProfile();
							firePropertyChange("profilerLength", oldLength, newLength);
						}
					}
				}
			}
		}

		/// <summary>Return result
		///
		/// </summary>
		/// <returns> max display value (including non-results).
		/// </returns>
		public virtual double MaxDisplayValue
		{
			get
			{
				// With no values recorded this returns the -1e+99 starting value. MinDisplayValue
				// likewise returns 1e+99.
				double maxDisplayValue = -1e+99;
				for (int i = 0; i < CurrentIndex; i++)
				{
					if (Data[i] > maxDisplayValue)
					{
						maxDisplayValue = Data[i];
					}
				}
				return maxDisplayValue;
			}
		}

		/// <summary> Returns the maximum length of the profile (that will be returned
		/// by resultsArray) which will not cause overflow of the waveform data fields.
		/// 
		/// </summary>
		public virtual int MaxLength
		{
			get
			{
				lock (this)
				{
					return getVerticalScaler().MaxDataLength;
				}
			}
		}

		/// <summary> Answers the minimum profile result.  
		/// </summary>
		public virtual double MinDisplayValue
		{
			get
			{
				double minDisplayValue = 1e+99;
				for (int i = 0; i < CurrentIndex; i++)
				{
					if (Data[i] < minDisplayValue)
					{
						minDisplayValue = Data[i];
					}
				}
				return minDisplayValue;
			}
		}


		/// <summary>Answer an ArrayList containing the results of
		/// the merit objects used by the value source
		/// to determine its result.  If there are no values from a source providing
		/// values or the source is null, null is returned.
		/// 
		/// </summary>
		public virtual System.Collections.ArrayList Results
		{
			get
			{
				if (null == getValueSource())
					return null;
				else
					return getValueSource().Results;
			}
		}

		/// <summary>Answer an ArrayList containing the result positions of
		/// the merit objects used by the value source
		/// to determine its result.  If the source is null, null is returned.
		/// 
		/// </summary>
		public virtual System.Collections.ArrayList ResultsPosition
		{
			get
			{
				if (null == getValueSource())
					return null;
				else
					return ((ResultPositionProvider) getValueSource()).ResultsPosition;
			}
		}

		/// <summary> Allow an object to find out how many results the
		/// value source has.
		/// </summary>
		public virtual int ResultsSize
		{
			get
			{
				if (null == Results)
					return 0;
				else
					return Results.Count;
			}
		}

		/// <summary> Set the state of the profiler to be Off or On.
		/// 
		/// </summary>
		public virtual string State
		{
			get
			{
				return state;
			}

			set
			{
				string oldState = state;
				state = value;
				// Compares object identity, not string contents.
				if (!((System.Object) oldState == (System.Object) state))
				{
					// change has taken place.  process each of the cases
					if (Active)
					{
						// activate refreshes the value source and exports before turning the
						// reference on.
						activate();
					}
					else
					{
						deactivate();
					}
					firePropertyChange("profilerState", oldState, state);
				}
			}
		}

		/// <summary> Returns an array containing the names of source waveforms
		/// available for export.
		/// </summary>
		public virtual System.Object[] ValidRefs
		{
			get
			{
				System.Object[] sourceArray = getVerticalSystemProxy().getSourceList().ToArray();
				System.Object[]tempObject2;
				// The result holds 4 slots if REF4 exists, otherwise 2. Slots beyond the
				// references found stay null.
				if (getVerticalSystemProxy().isSourceAvailable("REF4"))
				{
					tempObject2 = new System.String[4];
				}
				else
				{
					tempObject2 = new System.String[2];
				}
				string thisRef = "";
				int j = 0;
				for (int i = 0; i < sourceArray.Length; i++)
				{
					thisRef = (System.String) sourceArray[i];
					// Any source whose name contains "REF" in any letter case qualifies, up to the
					// size of the array.
					if (j < tempObject2.Length && thisRef.ToUpper().IndexOf((System.String) "REF") > - 1)
					{
						tempObject2[j] = thisRef;
						j++;
					}
				}
				return tempObject2;
			}
		}

		/// <summary>Answer the measurement units of the ResultProvider.
		/// 
		/// </summary>
		public virtual System.String ValueUnits
		{
			get
			{
				return getValueSource().ValueUnits;
			}
		}

		/// <summary> Answer a short waveform data object used to release the results to
		/// the waveform driving the profiler display.
		/// 
		/// </summary>
		protected internal virtual beltara.api.tds.waveform.ShortWaveform Waveform
		{
			get
			{
				return getVerticalScaler().ScaledWaveform;
			}
		}

		/// <summary>Answer whether or not the object is Active.
		/// </summary>
		public virtual bool Active
		{
			get
			{
				// Compared without regard to case, so "on", "On" and "ON" all count as active.
				return State.ToUpper().Equals("ON".ToUpper());
			}
		}

		internal virtual double[] ResultCache
		{
			set
			{
				resultCache = value;
			}
		}

		private int currentIndex = 0;
		private ResultProvider fieldValueSource = null;
		private double[] resultCache = new double[0];
		private string destinationName;
		private VerticalScalingStrategy fieldScalingStrategy;
		private string state;
		private double minValue;
		private double maxValue;
		private beltara.tds.proxies.VerticalSystemProxy verticalSystemProxy;
		private static int[] validRefLengths = new int[]{500, 1000, 2500, 5000, 15000};

		/// <summary>Construct a result profiler
		/// </summary>
		/// <roseuid>3C5EE6310116</roseuid>
		public ResultProfiler(): base()
		{
			// Registers for remote control only when the "beltaraProgrammable" property is set.
			if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
			{
				RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
			}
		}

		/// <summary>construct a result profiler - initialize with length = <i>aLength</i>
		/// </summary>
		public ResultProfiler(int aLength): base()
		{
			if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
			{
				RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
			}
			initialize(aLength);
		}

		/// <summary> Update the source of result values for the receiver.
		/// </summary>
		protected internal abstract void updateValueSource();

		/// <summary>Export the waveform whose samples are the recorded values of the result
		/// selected.
		/// 
		/// </summary>
		public virtual void exportWaveform()
		{
			beltara.api.tds.waveform.ScopeWaveformExporter exporter = new beltara.api.tds.waveform.ScopeWaveformExporter(Waveform, DestinationName);
			try
			{
			}
			catch (beltara.api.tds.waveform.WaveformExportException)
			{
				System.Console.Error.WriteLine("ResultProfiler>>exportWaveform failed!");
			}
		}

		/// <summary>Fire event
		/// </summary>
		/// <roseuid>3C5EE6310124</roseuid>
		public virtual void  firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
		{
			SupportClass.PropertyChangingEventArgs event_sender = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
		}

		/// <summary>check a proposed length against the maximum length
		/// to constrain that length to a valid value
		/// </summary>
		/// <param name="aString">the string
		/// </param>
		/// <returns> 
		/// </returns>
		protected internal virtual int getLengthFromString(System.String aString)
		{
			int returnValue;
			try
			{
				returnValue = System.Int32.Parse(aString);
				// Round up to the next multiple of 500, then raise to at least 500. For example
				// "1200" becomes 1500, and "-3" becomes 0 and then 500.
				returnValue = 500 * (int)System.Math.Ceiling((double)returnValue / 500);
				returnValue = (int) System.Math.Max(500, returnValue);
				int index = 0;
				// Snap up to the first allowed length that is at least as large. For example 1500
				// becomes 2500.
				while (index < validRefLengths.Length)
				{
					if (returnValue <= validRefLengths[index])
					{
						break;
					}
					index++;
				}
				// Past the end of the table means the request exceeded every entry, so use the
				// largest, 15000. For example "20000" gives 15000.
				if (index == validRefLengths.Length)
					index--;
				returnValue = validRefLengths[index];
			}
			catch (System.FormatException)
			{
				// Zero means the text was not a number; newLength(string) treats 0 as "ignore this
				// request".
				returnValue = 0;
			}
			return returnValue;
		}

		public virtual double getMinValue()
		{
			return minValue;
		}

		/// <summary>getMaxValue Answer the maximum result recorded for the profiler.
		/// </summary>
		public virtual double getMaxValue()
		{
			return maxValue;
		}

		/// <summary> Answer the value of the given index if valid, otherwise return
		/// a valid result index value (departs from DataProvider interface
		/// specification but is very helpful).
		/// </summary>
		public virtual double getValueAtIndex(int anIndex)
		{
			int index = anIndex;
			// Out-of-range indexes are clamped rather than rejected. For example with 500 values,
			// index 600 returns the value at 499 and -5 returns the value at 0.
			if (0 > anIndex)
			{
				index = 0;
			}
			else if (Data.Length - 1 < anIndex)
			{
				index = Data.Length - 1;
			}
			return Data[index];
		}

		/// <summary> Answer the source of result values, updating it first if none is set.
		/// </summary>
		protected internal virtual ResultProvider getValueSource()
		{
			// Ask the subclass to supply a source the first time one is needed.
			if (null == fieldValueSource)
			{
				updateValueSource();
			}
			return fieldValueSource;
		}

		public virtual VerticalScalingStrategy getVerticalScaler()
		{
			return fieldScalingStrategy;
		}

		/// <summary>
		/// Answer the VerticalSystemProxy in use, obtaining it on first use.
		/// </summary>
		public beltara.tds.proxies.VerticalSystemProxy getVerticalSystemProxy()
		{
			// Obtained on first use and kept for the life of the profiler.
			if (null == verticalSystemProxy)
			{
				verticalSystemProxy = beltara.tds.proxies.VerticalSystemProxy.GetVerticalSystemProxy();
			}
			return verticalSystemProxy;
		}

		/// <summary> Answer an array of the valid lengths, as strings, that can be added to
		/// the menu presented to the user.This method will provide a list of
		/// lengths which are valid for the given platform.  MaxLength is determined
		/// to be the largest valid length which will not cause overflow of the
		/// waveform's data field.  Passed in is a set of proposed lengths.
		/// </summary>
		/// <param name="proposedLengths">an array of integers representing the user's
		/// choices.
		/// </param>
		/// <returns> an array of strings representing the valid lengths the user can
		/// choose from for the profiler length.
		/// </returns>
		public virtual System.String[] validLengths(int[] proposedLengths)
		{
			int maxLength = this.MaxLength;

			int i = 0;
			// Scanning stops at the first entry above MaxLength, so proposedLengths must be
			// ascending. Later smaller entries are dropped.
			while (i < proposedLengths.Length)
			{
				if (proposedLengths[i] > maxLength)
				{
					break;
				}
				i++;
			}
			System.String[] result = new System.String[i];
			for (int j = 0; j < i; j++)
			{
				result[j] = proposedLengths[j].ToString();
			}
			return result;
		}

		/// <summary> Validate that the exported ref waveform matches our output results.
		/// </summary>
		public virtual void validateExportedWfm()
		{
			beltara.api.tds.waveform.ShortWaveform exportedWaveform = Waveform;
			beltara.api.tds.waveform.ShortWaveform importedWaveform = new beltara.api.tds.waveform.ShortWaveform();
			int kk = 0;
			beltara.api.tds.waveform.ScopeWaveformImporter importer = new beltara.api.tds.waveform.ScopeWaveformImporter(importedWaveform, DestinationName);
			importedWaveform.ImportAgent = importer;
			String m;
			try
			{
			}
			catch (beltara.api.tds.waveform.WaveformImportException)
			{
				System.Console.Error.WriteLine("TrackProfiler>>validateExportedWfm() failed on wfm import");
				return ;
			}

			for (kk = 0; kk < 10; kk++)
			{
				m = "Index: " + kk + " exportedValue: " + exportedWaveform.getData()[kk] + " importedValue: " + importedWaveform.getData()[kk] + "\n";
				System.Console.Out.WriteLine(m);
			}
		}

		/// <summary>Add a new source of data to be plotted by this profiler.  Update the chart
		/// display and any associated controls in the control panel. 
		/// </summary>
		/// <roseuid>3C5EE631014C</roseuid>
		protected internal virtual void  activate()
		{
			updateValueSource();
			exportWaveform();
			turnProfileWfmOn(); // Vertical System's turn on, not just VisaProxy
		}

		/// <summary>Set the profiler State state without updating the view.  Only the
		/// object should set the state directly.  Other objects should recieve
		/// updated information in the propertyChange method.
		/// </summary>
		/// <roseuid>3C5EE631017D</roseuid>
		protected internal virtual void  basicSetState(System.String aStateName)
		{
			state = aStateName;
		}

		protected internal virtual void  basicSetValueSource(ResultProvider anObject)
		{
			fieldValueSource = anObject;
		}

		/// <summary>Stop the display of data recorded for this profiler.
		/// The data continues to be collected but is not commited to the vertical
		/// scaler.  In addition, the destination reference is not available since
		/// it is no longer drawn to the screen.
		/// </summary>
		/// <roseuid>3C5EE6310119</roseuid>
		protected internal virtual void  deactivate()
		{
			turnProfileWfmOff(); // Vertical System's turn off, not just VisaProxy
		}

		public virtual System.String defaultSettingString()
		{
			System.String settingString;

			// Default setting is lengthValue = refN.
			settingString = "[Result Profiler]\r\n" +
			"Destination Name=Ref1\r\n" +
			"Length=500\r\n" +
			"State=Off\r\n";
			return settingString;
		}

		/// <summary> Discard the value at zero by copying the values in each element
		/// to the next smaller index.  The value at the last index of the
		/// profile is then free and the current index is decremented by one.
		/// </summary>
		/// <roseuid>3C5EE631016F</roseuid>
		protected internal virtual void  discardOldestValue()
		{
			int fromIndex = 1;
			int toIndex = Length - 1;
			int dataIndex = 0;
			double[] localData = this.Data;
			while (fromIndex <= toIndex)
			{
				localData[dataIndex] = localData[fromIndex];
				fromIndex++;
				dataIndex++;
			}
			// After the shift the last slot is the free one. It still holds its old value until
			// processValue overwrites it.
			CurrentIndex = toIndex;
			getVerticalScaler().shiftContents(-1);
		}

		/// <summary>Discard values by removing the number of values given.
		/// </summary>
		/// <param name="shiftCount"> the number of values to throw away
		/// </param>
		protected internal virtual void  discardValues(int shiftCount)
		{
			// A zero or negative count leaves the profile and the scaler untouched.
			if (0 >= shiftCount)
				return ;
			double[] localData = this.Data;

			int toIndex, fromIndex;
			// Move the surviving values to the front. For example with CurrentIndex 10 and
			// shiftCount 3, values 3..9 move to 0..6.
			for (toIndex = 0, fromIndex = shiftCount; fromIndex < CurrentIndex; toIndex++, fromIndex++)
			{
				localData[toIndex] = localData[fromIndex];
			}

			// Never let the index go below zero when more values are discarded than are held. For
			// example 10 - 3 leaves 7.
			CurrentIndex = (int) System.Math.Max(0, (double) (CurrentIndex - shiftCount));
			getVerticalScaler().shiftContents( - shiftCount);
		}

		/// <summary> Initialize the vector of values.  Create the initial result source
		/// which will use a Vector to model the tracking values.
		/// </summary>
		public virtual void  initialize(int aLength)
		{
			beltara.api.tds.waveform.StaticAllocatedShortWaveform staticWfm;
			int minimumWaveformSize = 500;
			// Capacity covers the larger of 500 and aLength, but the visible waveform length
			// starts at 500.
			staticWfm = new beltara.api.tds.waveform.StaticAllocatedShortWaveform(System.Math.Max(minimumWaveformSize, aLength));
			staticWfm.Length = minimumWaveformSize;

			// The scaler must exist before anything reads Length, because Length comes from the
			// scaler.
			setVerticalScaler(new VerticalScalingStrategy(this, staticWfm));
			// The state is set to Off before DestinationName is assigned, so the setter does not
			// switch reference sources on or off during construction.
			basicSetState("Off");
			DestinationName = "Ref1";
			resetResultCache();
			firePropertyChange("profilerState", null, State);
			firePropertyChange("profilerLength", null, (System.Int32) Length);
		}

		/// <summary> newLength Adjust profiler length, given the new parameter.
		/// </summary>
		/// <param name="length">new profiler length.
		/// </param>
		public virtual void newLength(int length)
		{
			lock (this)
			{
				newLength(length.ToString());
			}
		}

		/// <summary> newLength Adjust profiler length, given the new parameter.
		/// </summary>
		/// <param name="length">new profiler length.
		/// </param>
		public virtual void newLength(System.String length)
		{
			lock (this)
			{
				int newLength = getLengthFromString(length);
				if (0 == newLength)
					return ;
				Length = newLength;
			}
		}

		/// <summary> Process the result whether is is new or not, then fire the
		/// waveform update.
		/// </summary>
		/// <roseuid>3C5EE631015A</roseuid>
		protected internal virtual void  processResultChange(ref double aNewValue)
		{
			double value = aNewValue;
			double maxValue = getMaxValue();
			double minValue = getMinValue();

			// Seed both bounds with the first value when nothing is recorded yet and the bounds
			// are still zero or inverted. The if/else below then cannot set both in one call.
			if (CurrentIndex == 0 && ((0 == maxValue && 0 == minValue) || maxValue < minValue))
			{
				setMaxValue(value);
				setMinValue(value);
			}

			if (value > getMaxValue())
			{
				setMaxValue(value);
			}
			else if (value < getMinValue())
			{
				setMinValue(value);
			}

			processValue(ref aNewValue);
			exportWaveform();
		}

		/// <summary> Process the results using the minimum bounds of an array recieved.
		/// </summary>
		/// <param name="aSetOfValues">an	ArrayList of values to put in the profile.
		/// If null, ignore the request.
		/// </param>
		protected internal virtual void  processResultsChange(System.Collections.ArrayList aSetOfValues)
		{
			if (null == aSetOfValues)
				return ;
			int incomingLen = aSetOfValues.Count;
			// Slots left before the profile is full. For example with Length 500, CurrentIndex 480
			// and 30 incoming values, 10 of the oldest values are discarded.
			int remainingSpace = Length - CurrentIndex;
			int j, newIndex;
			double theValue;
			int firstIndex = 0;
			// make room in profile.  Assert increasing indicies for profile.

			if (remainingSpace < incomingLen)
			{
				// if the profile cannot hold all the values
				if (incomingLen >= Length)
				{
					// keep just the last Length values
					firstIndex = incomingLen - Length;
					// More values arrived than the profile holds. Skip the leading ones and refill
					// from slot 0. For example 600 values into a 500-long profile start at value
					// 100.
					CurrentIndex = 0;
				}
				else
				{
					// discard currentIndex + incomingLen - profileLength number of values
					discardValues(CurrentIndex + incomingLen - Length);
				}
			}

			// update local max/min for bounds
			double localMaxValue = getMaxValue();
			double localMinValue = getMinValue();

			// if this is the first time run through the profile,
			// these values will be off.  Detect that case.
			if (localMaxValue < localMinValue)
			{
				localMaxValue = Convert.ToDouble(aSetOfValues[0]);
				localMinValue = localMaxValue - 0.000000000005;
				localMaxValue = localMaxValue + 0.000000000005;
			}

			// keep the range which we use to scale the profile to save time
			// compare each value as we add it to determine bounding.
			int startIndex = CurrentIndex;
			lock (this)
			{
				newIndex = CurrentIndex;
				// Bounded by the cache size as well as by the input, so writes never run past
				// Data.
				for (j = firstIndex; j < incomingLen && newIndex < Data.Length; j++)
				{
					theValue = Convert.ToDouble(aSetOfValues[j]);
					Data[newIndex] = theValue;
					if (localMaxValue < theValue)
					{
						localMaxValue = theValue;
					}
					else if (localMinValue > theValue)
					{
						localMinValue = theValue;
					}
					newIndex++;
				}
				CurrentIndex = newIndex;
				setMaxValue(localMaxValue);
				setMinValue(localMinValue);
			}
			// A full profile leaves CurrentIndex at Length - 1 rather than Length.
			if (!(CurrentIndex < Length))
			{
				CurrentIndex = Length - 1;
			}

			// Scale the values we just added.
			getVerticalScaler().scaleValuesBetween(startIndex, CurrentIndex - 1);
			exportWaveform();
		}

		/// <summary> Add the value to the profile. If the profile is full, discard the oldest
		/// value to make room.
		/// </summary>
		/// <param name="aNewValue">the new value to be added at the end of the profile
		/// </param>
		protected internal virtual void  processValue(ref double aNewValue)
		{
			// When the profile is full, shift everything down one slot so the new value lands in
			// the last slot.
			if (Length == CurrentIndex)
			{
				discardOldestValue();
			}
			double value = aNewValue;
			double[] localData = Data;
			localData[CurrentIndex] = value;
			getVerticalScaler().scaleValueAtIndex(CurrentIndex);
			CurrentIndex = CurrentIndex + 1;
		}

		/// <summary> Handle the property change.
		/// </summary>
		/// <param name="event_sender">the object which fired the event
		/// </param>
		/// <param name="anEvt">the event
		/// </param>
		public virtual void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
			System.String evtName = anEvt.PropertyName;

			// Handle remote commands for Profiler parameters first.
			if (evtName.Equals("profilerDestination"))
			{
				// The dispatcher returns null for text that does not name a valid reference; such
				// commands are ignored.
				System.String validRef = RemoteVariableDispatcher.Dispatcher.toRefString((System.String) anEvt.NewValue);
				if (null != validRef)
					DestinationName = validRef;
			}
			else if (evtName.Equals("profilerLength"))
			{
				if (null != anEvt.NewValue)
					newLength((System.String) anEvt.NewValue);
			}
			else if (evtName.Equals("profilerState"))
			{
				// Null means the text was not a valid on/off value; the state is left unchanged.
				System.String validOnOff = RemoteVariableDispatcher.Dispatcher.toOnOffString((System.String) anEvt.NewValue);
				if (null != validOnOff)
					State = validOnOff;
			}
			else
			{
				// Reset is honoured whether or not the profiler is on. New results are recorded
				// only while it is on.
				if (evtName.Equals("profiler") && ((System.String) anEvt.NewValue).Equals("Reset"))
				{
					resetProfile();
				}
				else if (Active)
				{
					// only register if receiver is active
					if (evtName.Equals("result"))
					{
						ResultProfiler tempAux = this;
						double tempAux2 = (double) anEvt.NewValue;
						// A one-element array supplies a variable to pass by ref.
						double[] tempAux3 = new double[]{tempAux2};
						tempAux.processResultChange(ref tempAux3[0]);
						firePropertyChange("result", null, null);
					}
					else if (evtName.Equals("results"))
					{
						processResultsChange(Results);
						firePropertyChange("results", null, null);
					}
				}
			}
		}

		public virtual void  recallFromReader(System.IO.StreamReader aReader)
		{
			System.String line, settingStr;
			int indexOfSpace = 0;
			long mark;

			try
			{
				mark = SaveRecallDispatcher.markReader(aReader);
			}
			catch (System.IO.IOException)
			{
				System.Console.Error.WriteLine("Failed to mark Reader in RsultProfiler recallFromReader \n");
				return ;
			}

			try
			{
				line = aReader.ReadLine();
			}
			catch (System.IO.IOException)
			{
				line = "";
			}
			if (null == line)
				line = "";
			indexOfSpace = line.IndexOf((System.String) "Result Profiler");
			if (- 1 == indexOfSpace)
			{
				try
				{
					// puts the line back for the next recaller
					SaveRecallDispatcher.resetReader(aReader, mark);
				}
				catch (System.IO.IOException)
				{
					System.Console.Error.WriteLine("ResultProfiler>>recallFromReader failed to reset Reader \n");
					return ;
				}
			}
			else
			{
				// *You have the correct ResultProfiler label and offset for the object.*
				settingStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				// "invalid" falls back to the same defaults as defaultSettingString.
				if (settingStr.Equals("invalid"))
				{
					settingStr = "Ref1";
				}
				DestinationName = settingStr;

				settingStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (settingStr.Equals("invalid"))
				{
					settingStr = "500";
				}
				// The recalled length is assigned directly and is not snapped to the allowed
				// lengths the way newLength does.
				int recalledLength = System.Int32.Parse(settingStr);
				Length = recalledLength;

				settingStr = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (settingStr.Equals("invalid"))
				{
					settingStr = "Off";
				}
				State = settingStr;
			}
		}

		/// <summary> Clear the profile and reste the results cache.
		/// Reset the vertical scalar to clear past results.
		/// </summary>
		/// <roseuid>3C5EE631016C</roseuid>
		public virtual void  resetProfile()
		{
			resetResultCache();

			getVerticalScaler().reset();
			// Clear the dest ref wfm
			if (Active)
			{
				exportWaveform();
				firePropertyChange("cursorPosition", null, null);
			}
		}

		/// <summary> Clear the profile's cached results.  If the profile length
		/// has changed, the results cache is created anew.
		/// </summary>
		protected internal virtual void  resetResultCache()
		{
			int index;
			// check for changing in profile length.
			int localProfileLength = Length;
			double[] localData = Data;

			// check for changing of the profile length.
			if (localData.Length != localProfileLength)
			{
				// Reallocate only when the length differs; otherwise the same array is cleared in
				// place.
				localData = new double[localProfileLength];
				ResultCache = localData;
			}

			// set initial values to a very large negative number
			for (index = 0; index < localProfileLength; index++)
			{
				// Unused slots hold a large negative marker instead of zero.
				localData[index] = -1e+19;
			}
			CurrentIndex = 0;
			// Min is deliberately set above max. processResultsChange and updateMinMaxResults read
			// that inversion as "no results recorded".
			setMinValue(1.0);
			setMaxValue(- 1.0);
		}

		/// <summary> Save state.
		/// </summary>
		public virtual void  saveToStream(System.IO.BinaryWriter aStream)
		{
			System.String settingString = null;
			// Uses the same section header and key order that recallFromReader expects:
			// destination, length, state.
			settingString = "[Result Profiler]\r\n" +
				"Destination Name=" + DestinationName + "\r\n" +
				"Length=" + Length + "\r\n" +
				"State=" + State + "\r\n";
			try
			{
				aStream.Write(settingString);
			}
			catch (System.IO.IOException)
			{
			}
		}


		/// <summary> Set the maximum result recorded for the profiler.
		/// </summary>
		protected internal virtual void  setMaxValue(double aValue)
		{
			maxValue = aValue;
		}

		/// <summary>Set the minimum result recorded for the profiler.
		/// </summary>
		protected internal virtual void  setMinValue(double aValue)
		{
			minValue = aValue;
		}

		/// <summary> Set the value source for the receiver.  When a new valueSource is set,
		/// the receiver's results are reset.
		/// </summary>
		/// <param name="valueSource">the source of result values to be tracked.
		/// </param>
		protected internal virtual void  setValueSource(ResultProvider valueSource)
		{
			// The profile is cleared only when the source actually changes. getValueSource may
			// call updateValueSource first if no source is set.
			if ((System.Object) valueSource != (System.Object) getValueSource())
			{
				// its a new source, remove the old
				resetProfile();
			}
			if (null != getValueSource())
			{
			}
			// assign the new source
			fieldValueSource = valueSource;
			if (null != getValueSource())
			{
				if (Active)
				{
				}
			}
		}

		protected internal virtual void  setVerticalScaler(VerticalScalingStrategy anObj)
		{
			fieldScalingStrategy = anObj;
		}

		/// <summary>
		/// Sets the VerticalSystemProxy to use.
		/// </summary>
		/// <param name="newVerticalSystemProxy">the new VerticalSystemProxy.</param>
		private void  setVerticalSystemProxy(beltara.tds.proxies.VerticalSystemProxy newVerticalSystemProxy)
		{
			verticalSystemProxy = newVerticalSystemProxy;
		}

		public virtual System.Collections.ArrayList submitPropertyNames()
		{

			// These are the property names the dispatcher routes to propertyChange. "result" and
			// "results" are not listed here.
			System.Collections.ArrayList namesHandled = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			namesHandled.Add((System.Object) "profilerDestination");
			namesHandled.Add((System.Object) "profilerLength");
			namesHandled.Add((System.Object) "profilerState");
			namesHandled.Add((System.Object) "profiler");
			return namesHandled;
		}

		/// <summary> Turn off the profiler waveform.  Assume that the proxy does the
		/// right thing about cleaning up the visa calls.
		/// </summary>
		public virtual void  turnProfileWfmOff()
		{
			beltara.tds.proxies.WaveformAccessProxy wfmProxy;
			// Locked so the destination cannot change between reading it and switching it.
			lock (this)
			{
				wfmProxy = beltara.tds.proxies.WaveformAccessProxy.GetWaveformAccessProxy();
				wfmProxy.turnOffSource(DestinationName);
			}
		}

		/// <summary> Turn on the profiler waveform.
		/// </summary>
		public virtual void  turnProfileWfmOn()
		{
			beltara.tds.proxies.WaveformAccessProxy wfmProxy;
			lock (this)
			{
				// The reference is turned on under the same lock as turnProfileWfmOff and the
				// DestinationName setter.
				wfmProxy = beltara.tds.proxies.WaveformAccessProxy.GetWaveformAccessProxy();
				wfmProxy.turnOnSource(DestinationName);
			}
		}

		/// <summary> Update the local measurement bounds information in case the
		/// results have been changed after the updates, but before
		/// the initiation.
		/// </summary>
		protected internal virtual void  updateMinMaxResults()
		{
			System.Collections.ArrayList localResults = Results;
			// With no results the stored bounds are left as they are.
			if (0 == localResults.Count)
				return ;

			// Use local variables so the 'Get' methods are called only once
			double localValue;
			double localMaxValue = getMaxValue();
			double localMinValue = getMinValue();

			int index;
			lock (this)
			{
				// assign local variables if we don't know any results
				// do it now in case the loop min/max algorithm must be changed
				if (getMaxValue() <= getMinValue())
				{
					// The cast unboxes, so the list entries must be boxed doubles.
					localValue = (double) localResults[0];
					localMinValue = localValue - 0.000000000005;
					localMaxValue = localValue + 0.000000000005;
				}

				// Starts at 1 because entry 0 seeds the bounds in the empty case.
				for (index = 1; index < localResults.Count; index++)
				{
					localValue = (double) localResults[index];
					localMaxValue = System.Math.Max(localMaxValue, localValue);
					localMinValue = System.Math.Min(localMinValue, localValue);
				}

				setMaxValue(localMaxValue);
				setMinValue(localMinValue);
			}
		}
	}
}
