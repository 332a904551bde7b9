/*
 * Turns the parent AutoscalingHistogram's counts into a reduced-resolution 500-entry array, has
 * the vertical scaling strategy scale it into a ShortWaveform, and exports that waveform to a
 * reference destination (Ref2 by default) that it then switches on in the scope. Setting State to
 * On runs activate, which rebuilds, exports and shows the waveform and starts cursor monitoring.
 * While active, propertyChange refreshes the export on result or reset events; it handles remote
 * settings at any time. Scope access goes through ScopeProxyRegistry proxies. saveToStream writes
 * the settings as seven text lines, and recallFromReader reads them back in the same order.
 */
using System;
using System.Collections;
using System.IO;

using beltara.apps.dso.proxies;
using beltara.util;
using beltara.api.tds.waveform;

namespace beltara.dso.meas.utilities
{
    public class HistogramExporter : beltara.util.Programmable, beltara.util.DataProvider, ResultProvider, SaveRecallObject
    {
        /// <summary>
        /// A case-insensitive "ON" makes the exporter Active. It starts Off, so the setters called
        /// from initialize make no scope calls.
        /// </summary>
        private System.String fieldState = "Off";
        virtual public int BinCount
        {
            get
            {
                return fieldBinCount;
            }

            // updateExportHistogram sets this to 20, 100 or 500 to match DisplayResolution, but
            // the binning itself uses its own local count, not this field.
            set
            {
                int oldValue = fieldBinCount;
                fieldBinCount = value;

                firePropertyChange("binCount", oldValue, value);
            }

        }
        virtual public double Center
        {
            get
            {
                return fieldCenter;
            }
            set
            {
                double oldValue = fieldCenter;
                fieldCenter = value;

                firePropertyChange("center", oldValue, value);
            }

        }
        /// <summary>
        /// Returns the live export array itself, so callers see later rebuilds, and any write
        /// through it changes the exporter's stored counts.
        /// </summary>
        virtual public double[] Data
        {
            get
            {
                return histoArrayForExport;
            }

        }
        virtual public System.String DestinationName
        {
            get
            {
                lock (this)
                {
                    return fieldDestinationName;
                }
            }

            // Runs under the same lock as turnHistWfmOn and turnHistWfmOff; Monitor locks are
            // reentrant. An unchanged name returns early. Otherwise, while active, the old source
            // is turned off before the swap and the new one is turned on after it. A null value
            // throws at value.Equals.
            set
            {
                lock (this)
                {
                    System.String oldValue = (System.String) DestinationName;
                    if (value.Equals(oldValue))
                    {
                        return ; //Nothing to do, nothing changed.
                    }
                    if (Active)
                    {
                        //If this is active then we should turn off the CURRENT (old) one.
                        turnHistWfmOff();
                    }
                    fieldDestinationName = value;
                    if (Active)
                    {
                        //If this is still active, 
                        //then we should turn on the NEW (CURRENT) one.
                        turnHistWfmOn();
                    }
                    firePropertyChange("histogramDestination", oldValue, (System.Object) fieldDestinationName);
                }
            }

        }
        virtual public System.String DisplayResolution
        {
            get
            {
                return fieldDisplayResolution;
            }
            set
            {
                System.String oldValue = fieldDisplayResolution;
                fieldDisplayResolution = value;

                firePropertyChange("histogramResolution", oldValue, (System.Object) value);
            }

        }
        virtual public AutoscalingHistogram ParentHisto
        {
            get
            {
                return parentHisto;
            }

        }
        /// <summary>
        /// Each call returns a new, empty synchronized list.
        /// </summary>
        virtual public System.Collections.ArrayList Results
        {
            get
            {
                return System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
            }

        }
        /// <summary>
        /// The constructor does not set this. exportHistogramWaveform and reset dereference it, so
        /// it must be assigned before State is set On or a reset event arrives.
        /// </summary>
        virtual public VerticalScalingStrategy ScalingStrategy
        {
            get
            {
                return fieldScalingStrategy;
            }

            set
            {
                fieldScalingStrategy = value;
            }

        }
        virtual public int SelectedIndex
        {
            get
            {
                return fieldSelectedIndex;
            }

        }
        /// <summary>
        /// Reads the export array at the index that updateSelectedIndex keeps within 0..499.
        /// </summary>
        virtual public double SelectedValue
        {
            get
            {
                return Data[SelectedIndex];
            }

        }
        virtual public double Span
        {
            get
            {
                return fieldSpan;
            }

            set
            {
                double oldValue = 0;
                oldValue = fieldSpan;
                fieldSpan = value;

                firePropertyChange("span", oldValue, value);
            }

        }
        virtual public System.String State
        {
            get
            {
                return fieldState;
            }

            // Change detection is case-sensitive while the On test ignores case, so going from
            // "On" to "ON" runs activate again, and any other text deactivates. fieldState is
            // stored only after activate or deactivate, so Active still reports the old state
            // while they run.
            set
            {

                System.String oldValue = (System.String) State;
                if (!oldValue.Equals(value))
                {
                    if (value.ToUpper().Equals("On".ToUpper()))
                    {
                        activate();
                    }
                    else
                    {
                        deactivate();
                    }
                }
                fieldState = value;

                firePropertyChange("histogramState", oldValue, (System.Object) fieldState);
            }

        }
        virtual public System.String ValueUnits
        {
            get
            {
                return "hits";
            }

        }
        virtual public string VerticalAxis
        {
            get
            {
                return fieldVerticalAxis;
            }
            set
            {
                string oldValue = fieldVerticalAxis;
                fieldVerticalAxis = value;

                // While ScalingStrategy is null, as during initialize, only the field is stored
                // and nothing is exported.
                if (ScalingStrategy != null)
                {
                    ScalingStrategy.VerticalAxis = value;
                    if (Active)
                    {
                        exportHistogramWaveform();
                    }
                }

                firePropertyChange("histogramVAxis", oldValue, (System.Object)value);
            }

        }
        virtual public string VerticalScale
        {
            get
            {
                return fieldVerticalScale;
            }
            set
            {
                string oldValue = fieldVerticalScale;
                fieldVerticalScale = value;

                firePropertyChange("verticalScale", oldValue, (System.Object)value);
            }

        }
        virtual public bool Active
        {
            get
            {
                return State.ToUpper().Equals("ON".ToUpper());
            }

        }
        protected internal virtual bool DestinationWaveformSelected
        {
            get
            {
                // Asks the vertical system proxy whether the current destination is the selected
                // waveform.
                VerticalSystemInterface vsProxy = ScopeProxyRegistry.Registry.VerticalSystemProxy;
                return vsProxy.isSelectedWaveform(DestinationName);
            }

        }
        /// <summary>
        /// True once reset() zeroes the data, and stays true until updateExportHistogram next
        /// rebuilds the array.
        /// </summary>
        virtual public bool Reset
        {
            get
            {
                return resetState;
            }

        }
        /// <summary>
        /// Write-only twin of the BinCount setter, used by initialize; it fires the same binCount
        /// change.
        /// </summary>
        virtual public int BinCountInitial
        {
            set
            {
                int oldSetting = fieldBinCount;
                fieldBinCount = value;

                firePropertyChange("binCount", oldSetting, value);
            }

        }

        /// <summary>
        /// This is the element count resetData clears. setHistoForExportArraySize changes it
        /// without resizing histoArrayForExport, so it must stay at most that array's length.
        /// </summary>
        protected internal int histoForExportArraySize = 500;
        protected internal double[] histoArrayForExport = new double[500];
        private System.String fieldDestinationName;
        private string fieldVerticalAxis;
        private string fieldVerticalScale;
        private bool resetState = false;

        private VerticalScalingStrategy fieldScalingStrategy;
        protected internal AutoscalingHistogram parentHisto;

        /// <summary>
        /// initialize replaces this with 100, and each rebuild replaces it with the resolution's
        /// bin count.
        /// </summary>
        private int fieldBinCount = 2500;
        private double fieldCenter = 0.5;
        private System.String fieldDisplayResolution = "Medium";
        private int fieldSelectedIndex = 0;
        private double fieldSpan = 1.0;

        public HistogramExporter(AutoscalingHistogram aModelObject)
        {
            parentHisto = aModelObject;
            initialize();
        }

        /// <summary>
        /// Order matters: the array is rebuilt before it is scaled and exported, and the
        /// destination is exported before it is switched on, so the source shown holds the fresh
        /// record. deactivate removes these two cursor monitors, and propertyChange acts on
        /// "selected vbar position" while active.
        /// </summary>
        protected internal virtual void activate()
        {
            //This prepares the destination waveform, then turns it ON and exports the histogram.
            updateExportHistogram();
            exportHistogramWaveform();
            turnHistWfmOn();

            //Prepare the model to monitor the SELECTED VBar Position and Cursor function.
            CursorSystemInterface cursorProxy = ScopeProxyRegistry.Registry.CursorSystemProxy;
            cursorProxy.addMonitorFor("cursor function");
            cursorProxy.addMonitorFor("selected vbar position");
        }

        /// <summary>
        /// Sets the horizontal position to 50 and the zoom vertical scale to 1.0. When the zoom
        /// horizontal lock is not ALL, zoom is switched on if needed so that horizontal scale 0.5
        /// and position 50 can be set, then its earlier state is put back.
        /// </summary>
        protected internal virtual void  adjustDestinationZoomFactors()
        {
            //Set the horizontal position to 50% and the zoom factors, turning zoom on temporarily if needed.
            HorizontalSystemInterface hsProxy = ScopeProxyRegistry.Registry.HorizontalSystemProxy;
            ZoomSystemInterface zsProxy = ScopeProxyRegistry.Registry.ZoomSystemProxy;
            hsProxy.Position = 50;
            zsProxy.VerticalScale = 1.0;
            if (!(zsProxy.HorizontalLock.Equals("ALL")))
            {
                System.String storeZoomState = (System.String) zsProxy.State;
                if (!storeZoomState.Equals("ON"))
                {
                    zsProxy.State = "ON";
                }
                zsProxy.HorizontalScale = 0.5;
                zsProxy.HorizontalPosition = 50;
                if (!storeZoomState.Equals("ON"))
                {
                    zsProxy.State = storeZoomState;
                }
            }
        }

        /// <summary>
        /// Mirrors activate in reverse: the cursor monitors are removed first, then the destination
        /// source is turned off.
        /// </summary>
        protected internal virtual void  deactivate()
        {
            //Stop monitoring the SELECTED VBar Position and Cursor function.
            CursorSystemInterface cursorProxy = ScopeProxyRegistry.Registry.CursorSystemProxy;
            cursorProxy.removeMonitorFor("cursor function");
            cursorProxy.removeMonitorFor("selected vbar position");
            turnHistWfmOff();
        }

        /// <summary>
        /// Uses the same seven-line layout as saveToStream, with the values initialize sets, so
        /// recallFromReader can read it.
        /// </summary>
        public virtual System.String defaultSettingString()
        {
            System.String settings = "[Histogram Exporter]\r\n" + "Target=Ref2\r\n" + "Display Resolution=Medium\r\n" +
                                     "Vertical Axis=Linear\r\n" + "Center=0.5\r\n" + "Span=1.0\r\n" + "State=Off\r\n";
            return settings;
        }

        public virtual void exportHistogramWaveform()
        {
            //This waveform is AUTOscaled to fit within the display bounds.
            ShortWaveform waveform = ScalingStrategy.ScaledWaveform;
            int size = waveform.Length;
            // Spreads Span across the record and starts it at Center minus half the span. With
            // Span 1.0, Center 0.5 and 500 points, each point is 0.002 wide and the record runs
            // from 0.0 to 1.0.
            waveform.HorizontalScale = Span/size;
            waveform.HorizontalOffset = Center - Span/2.0;
            waveform.PointFormat = "ENV";

            // Every point of the fetched record is cleared before the strategy rescales.
            for (int i = 0; i < size; i++)
            {
                waveform.data[i] = 0;
            }
            //Scale the values between 0 and 500.
            ScalingStrategy.scaleValuesBetween(0, 500);
            waveform.VerticalUnits = ValueUnits;
            waveform.HorizontalUnits = ParentHisto.ValueUnits;

            // The waveform is fetched from the strategy again after scaling. An export failure
            // only prints a message, and the exportedWaveform change is fired either way.
            ScopeWaveformExporter myExporter = new ScopeWaveformExporter(ScalingStrategy.ScaledWaveform, DestinationName);
            try
            {
                myExporter.exportWaveform();
            }
            catch (WaveformExportException)
            {
                System.Console.Error.WriteLine("Failed to export histogram");
            }

            firePropertyChange("exportedWaveform", null, null);
        }

        protected internal virtual void firePropertyChange(string propertyName, System.Object oldValue, System.Object newValue)
        {
            SupportClass.PropertyChangingEventArgs ea = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
        }

        public virtual long getHistoForExportArraySize()
        {
            return histoForExportArraySize;
        }

        public virtual double getMaxValue()
        {
            return 0.0;
        }

        public virtual double getMinValue()
        {
            return 0.0;
        }

        /// <summary>
        /// Indexes outside 0..499 return 0.0. On a Log axis a positive count becomes 20
        /// log10(count) + 6.021, so 100 hits gives 40 + 6.021 = 46.021. Zero stays 0.0, and a
        /// Linear axis returns the raw count.
        /// </summary>
        public virtual double getValueAtIndex(int anIndex)
        {
            double theValue = 0.0;
            if (0 <= anIndex && anIndex < 500)
            {
                theValue = (double) Data[anIndex];
                if (VerticalAxis.Equals("Log"))
                {
                    double tenOverLn10 = 20 / System.Math.Log(10.0);
                    // Magic Number of -6.021 is 20 log10(2) = 20 ln 2 / ln 10
                    double modTotalDb = -6.021;
                    if (theValue > 0)
                    {
                        //Don't take the log of non-positive numbers.
                        theValue = (tenOverLn10) * System.Math.Log(theValue) - modTotalDb;
                    }
                }
            }
            return theValue;
        }

        protected internal virtual void initialize()
        {
            // Registration with the remote dispatcher happens only when the beltaraProgrammable
            // property is present.
            if ((System.Object) SupportClass.GetProperties().Get("beltaraProgrammable") != null)
            {
                RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
            }
            // Defaults go through the setters, so each one fires its change. State is still Off
            // and ScalingStrategy is null, so no scope calls or exports happen here.
            DestinationName = "Ref2";
            BinCountInitial = 100;
            VerticalAxis = "Linear";
            VerticalScale = "Auto";

            Center = 0.5;
            Span = 1.0;
            resetData();
        }

        public virtual void propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
        {
            // The four names from submitPropertyNames are handled at any time; every other event
            // is acted on only while Active. A null NewValue for resolution or axis throws at
            // ToUpper.
            System.String prop = anEvt.PropertyName;
            if (prop.Equals("histogramDestination"))
            {
                // If toRefString returns null, the destination is left unchanged.
                System.String str = RemoteVariableDispatcher.Dispatcher.toRefString((System.String) anEvt.NewValue);
                if ((System.Object) str != null)
                {
                    DestinationName = str;
                }
            }
            else if (prop.Equals("histogramState"))
            {
                System.String value_Renamed = RemoteVariableDispatcher.Dispatcher.toOnOffString((System.String) anEvt.NewValue);
                if ((System.Object) value_Renamed != null)
                {
                    State = value_Renamed;
                }
                // After State is set, the destination is turned on or off again to match Active,
                // even when State did not change.
                if (Active)
                    turnHistWfmOn();
                else
                    turnHistWfmOff();
            }
            else if (prop.Equals("histogramResolution"))
            {
                System.String str = (System.String) anEvt.NewValue;
                str = str.ToUpper();
                // Matching ignores case and stores the canonical spelling; unrecognised text
                // leaves the resolution as it was.
                if (str.Equals("HIGH"))
                {
                    DisplayResolution = "High";
                }
                else if (str.Equals("MEDIUM"))
                {
                    DisplayResolution = "Medium";
                }
                else if (str.Equals("LOW"))
                {
                    DisplayResolution = "Low";
                }
            }
            else if (prop.Equals("histogramVAxis"))
            {
                System.String str = (System.String) anEvt.NewValue;
                str = str.ToUpper();
                // Only Linear or Log, in any case, are accepted; any other text is ignored.
                if (str.Equals("LINEAR"))
                {
                    VerticalAxis = "Linear";
                }
                else if (str.Equals("LOG"))
                {
                    VerticalAxis = "Log";
                }
            }
            else if (Active)
            {
                //Here down are those properties/events that are applicable if the HistogramExporter is running.
                if (0 <= prop.IndexOf("result"))
                {
                    //Update the stored copy of the parent's histogram.
                    updateExportHistogram();
                    // Any event whose name contains "result" lands here. The rebuilt array must be
                    // in place before the export scales it.
                    exportHistogramWaveform();
                }
                else if (prop.Equals("reset"))
                {
                    // Inbound request to reset
                    reset();
                    // reset() does not export, so the export is repeated here to show the cleared
                    // histogram on the destination.
                    exportHistogramWaveform();
                }
                else if (prop.Equals("selected vbar position"))
                {
                    VerticalSystemInterface vsProxy = ScopeProxyRegistry.Registry.VerticalSystemProxy;
                    // The cursor index updates only when the scope's selected control names this
                    // destination, compared without regard to case.
                    bool matchByIs = vsProxy.SelectControl.ToUpper().Equals(DestinationName.ToUpper());
                    if (matchByIs)
                    {
                        //Update the selected index of the histogram.
                        updateSelectedIndex();
                    }
                }
            }
        }

        public virtual void recallFromReader(System.IO.StreamReader aReader)
        {
            System.String line, string_Renamed;
            int currentLocation = 0;

            try
            {
                line = aReader.ReadLine();
            }
            catch (System.IO.IOException)
            {
                // A read error is treated as an empty line, which fails the header check below and
                // returns without changes.
                line = "";
            }
            // End of stream also returns with no settings changed.
            if (null == line)
            {
                return ;
            }
            //Start Checking for parameters.
            currentLocation = line.IndexOf("Histogram Exporter");
            if (- 1 == currentLocation)
            {
                //no such luck on this one, we should return.
                return ;
            }
            // The six values follow in saveToStream's order. Each one read back as "invalid" is
            // replaced with the default that defaultSettingString uses.
            string_Renamed = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (string_Renamed.Equals("invalid"))
            {
                string_Renamed = "Ref2";
            }
            DestinationName = string_Renamed;

            string_Renamed = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (string_Renamed.Equals("invalid"))
            {
                string_Renamed = "Medium";
            }
            DisplayResolution = string_Renamed;

            string_Renamed = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (string_Renamed.Equals("invalid"))
            {
                string_Renamed = "Linear";
            }
            VerticalAxis = string_Renamed;

            string_Renamed = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (string_Renamed.Equals("invalid"))
            {
                string_Renamed = "0.5";
            }
            // A value that is neither a number nor "invalid" makes Double.Parse throw, leaving the
            // earlier settings applied and the rest unread.
            double num = System.Double.Parse(string_Renamed);
            Center = num;

            string_Renamed = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (string_Renamed.Equals("invalid"))
            {
                string_Renamed = "1.0";
            }
            num = System.Double.Parse(string_Renamed);
            Span = num;

            string_Renamed = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (string_Renamed.Equals("invalid"))
            {
                string_Renamed = "Off";
            }
            // State comes last, so if it turns the exporter on, activate runs with the recalled
            // destination, resolution and range already in place.
            State = (System.String) string_Renamed;
        }


        /// <summary>
        /// Resets the strategy, zeroes the export array and sets the Reset flag until the next
        /// rebuild. It does not export, so the caller must.
        /// </summary>
        protected internal virtual void reset()
        {
            ScalingStrategy.reset();
            resetData();
            resetState = true;
        }

        protected internal virtual void resetData()
        {
            // Clears only the first getHistoForExportArraySize entries, not the array's full
            // length.
            for (int i = 0; i < getHistoForExportArraySize(); i++)
            {
                histoArrayForExport[i] = 0.0;
            }
        }

        public virtual void  saveToStream(System.IO.BinaryWriter aStream)
        {
            System.String firstLine = null;

            // Writes seven lines in the order recallFromReader reads them; the doubles use their
            // default string conversion.
            firstLine = "[Histogram Exporter]\r\n" + "Target=" + DestinationName + "\r\n" + "Display Resolution=" +
                        DisplayResolution + "\r\n" + "Vertical Axis=" + VerticalAxis + "\r\n" + "Center=" + Center + "\r\n" +
                        "Span=" + Span + "\r\n" + "State=" + State + "\r\n";

            // An IOException is swallowed, so the caller gets no sign that the settings were not
            // written.
            try
            {
                // The save dispatcher's writer puts the text in the file as plain lines.
                aStream.Write(firstLine);
            }
            catch (System.IO.IOException)
            {
            }
        }

        public virtual void  setHistoForExportArraySize(int newValue)
        {
            histoForExportArraySize = newValue;
        }

        /// <summary>
        /// propertyChange handles these names whether or not the exporter is active.
        /// </summary>
        public virtual System.Collections.ArrayList submitPropertyNames()
        {
            System.Collections.ArrayList names = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
            names.Add("histogramDestination");
            names.Add("histogramResolution");
            names.Add("histogramState");
            names.Add("histogramVAxis");
            return names;
        }

        public virtual void  turnHistWfmOff()
        {
            // Holds the same lock as the destination setter. After the source is turned off, the
            // application menu is activated.
            lock (this)
            {
                WaveformAccessInterface waProxy = ScopeProxyRegistry.Registry.WaveformAccessProxy;
                waProxy.turnOffSource(DestinationName);
                ScopeProxyRegistry.Registry.MenuSystemProxy.activateApplicationMenu();
            }
        }

        public virtual void  turnHistWfmOn()
        {
            lock (this)
            {
                WaveformAccessInterface waProxy = ScopeProxyRegistry.Registry.WaveformAccessProxy;
                try
                {
                    waProxy.turnOnSource(DestinationName);
                }
                catch (SourceInvalidException e)
                {
                    SupportClass.WriteStackTrace(e, System.Console.Error);
                }
            }
        }

        /// <summary>
        /// Rebuilds histoArrayForExport from the parent's HistoArray at the bin count for
        /// DisplayResolution, and records that count in BinCount.
        /// </summary>
        public virtual void  updateExportHistogram()
        {
            int[] lhstoArray = ParentHisto.HistoArray;
            int lSize = ParentHisto.Size;

            int lInputHistSize = lSize;

            int histLarraylength = histoArrayForExport.Length;
            int displaResoTemp;
            // High gives 500 bins, Low 20, and any other text 100.
            if (DisplayResolution.Equals("High"))
            {
                displaResoTemp = 500;
            }
            else if (DisplayResolution.Equals("Low"))
            {
                displaResoTemp = 20;
            }
            else // default case is medium resolution
            {
                displaResoTemp = 100;
            }
            BinCount = displaResoTemp;
            // Each output bin sums lINputStep parent counts and is written RstepValue times to
            // fill 500 entries. Medium with parent Size 1000 gives an input step of 10 and a
            // repeat of 5, so 100 sums each cover 5 export entries.
            int lINputStep = lInputHistSize / displaResoTemp;
            int RstepValue = histLarraylength / displaResoTemp;
            int outIndex = 0, inIndex = 0, loopIndex = 0, RstepLoopIndex = 0;
            int exportPosition = 0;

            //Populates the reduced resolution histogram.
            // Export to Ref file as a ShortWaveform type with record length 500.
            for (inIndex = 0; inIndex < lInputHistSize; inIndex += lINputStep)
            {
                double iRefSum = 0.0;

                for (loopIndex = 0; loopIndex < lINputStep; loopIndex++)
                {
                    outIndex = inIndex + loopIndex;
                    iRefSum += lhstoArray[outIndex];
                }

                for (RstepLoopIndex = 0; RstepLoopIndex < RstepValue; RstepLoopIndex++)
                {
                    outIndex = exportPosition + RstepLoopIndex;
                    // Stops writes past the array end. When Size is not a multiple of the bin
                    // count, extra groups appear: Size 1050 at Medium gives 105 groups, and the
                    // last five are dropped here.
                    if (outIndex >= histLarraylength)
                        break;
                    histoArrayForExport[outIndex] = iRefSum;
                }
                exportPosition += RstepValue;
            }
            // Clears the flag set by reset, now that the array holds fresh data.
            resetState = false;
        }

        /// <summary>
        /// Multiplying the percent by 5 maps 0 to 100 onto the 500 entries, truncating. 37.5% gives
        /// 187, and 100% gives 500, which is clamped to 499 below.
        /// </summary>
        public virtual void  updateSelectedIndex()
        {
            // This method was not designed to fire an event that triggered this call so watch out for recursive problems here.
            int tempSelected = (int) (ScopeProxyRegistry.Registry.CursorSystemProxy.SelectedVbarsPositionAsPercent*5.0);
            if (0 > tempSelected)
            {
                tempSelected = 0;
            }
            if (500 <= tempSelected)
            {
                tempSelected = 499;
            }
            fieldSelectedIndex = tempSelected;
            // Fired with null values, so listeners learn only that the index changed.
            firePropertyChange("selectedIndex", null, null);
        }
    }
}
