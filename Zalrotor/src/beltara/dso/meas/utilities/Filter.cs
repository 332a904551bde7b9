/*
 * Holds the shared settings and plumbing of a scope waveform filter: type, cutoff, center
 * frequency, bandwidth, slope, on/off state and destination reference name. The constructor
 * captures default values and initialize applies them. Subclasses supply the coefficient
 * computation and the execute methods that run over a ShortWaveform, and two second-order in-place
 * recurrences are offered here for them to use. Settings arrive through the property setters,
 * through propertyChange for remote name/value pairs, and through recallFromReader. saveToStream
 * and defaultSettingString write the same five-key section that recallFromReader reads back. The
 * vertical and horizontal system proxies from the scope proxy registry decide which destinations
 * exist and what the sample rate is.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Text;
using beltara.api.tds.waveform;
using beltara.apps.dso.proxies;
using beltara.util;

namespace beltara.dso.meas.utilities {
    /// <summary>
    /// A subclass passes its name, type, frequency, slope and target to this constructor, which
    /// runs initialize before the subclass constructor body. Overrides of initialize, or of
    /// anything it calls, therefore see the subclass's fields only as their initializers left them.
    /// </summary>
    public abstract class Filter: SaveRecallObject, Programmable {
        /// <summary>
        /// Supplies the default cutoff used by initialize and defaultSettingString, and the min and
        /// max bounds that subclasses clamp the cutoff to; it can be replaced through
        /// CutoffSelector.
        /// </summary>
        private DefaultCutoffSelector cutoffSelector = new DefaultCutoffSelector();
        protected internal double pi = 3.1415926535897931;
        protected internal double twoPi = 6.2831853071795862;
        private string destinationName = "None";
        private string filterID = "filter1";
        private bool filterEnable = true;
        private string filterMessage = "Filter: off, disabled";
        private string filterWarningMessage = " Filter Warning Message ... change as needed.";
        private string filterSourceType = "LIVE";
        /// <summary>
        /// Starting order, matching the 24 dB/oct slope; FilterSlope overwrites it whenever it
        /// recognises the slope text.
        /// </summary>
        private double filterOrder = 4;
        /// <summary>
        /// Twenty-entry array exposed through B; the getter hands out this same array, so a caller
        /// that changes its entries changes the filter's array.
        /// </summary>
        private double[] b = new double[20];
        private string type;
        private double sampleRate;
        private double cutoffFreq;
        private double centerFreq;
        private double bandwidth;
        private string filterOnOff;
        private string filterSlope;
        private string defaultType;
        private double defaultFreq;
        private string defaultTarget;
        private string defaultSlope;
        private VerticalSystemInterface verticalSystemProxy;
        /// <summary>
        /// Reference names offered as destinations; slot 0 holds "None" and initialize fills the
        /// rest.
        /// </summary>
        private string[] refArray;

        public abstract void computeCoefficients(double currentSampleRate, bool initialize);

        protected internal abstract void computeFilter();

        public abstract ShortWaveform execute(ShortWaveform aSourceWaveform, ShortWaveform aDestinationWaveform);

        public abstract ShortWaveform execute(ShortWaveform aSourceWaveform, ShortWaveform aDestinationWaveform, string aFilterSourceType);

        public virtual double[] B {
            get {
                return b;
            }

            set {
                b = value;
            }
        }
        public virtual double Bandwidth {
            get {
                return bandwidth;
            }

            set {
                double oldBandwidth = Bandwidth;
                bandwidth = value;
                // Each of these setters reads the old value before overwriting the field, then
                // reports the change twice. One report uses a FilterID-prefixed name such as
                // "filter1Bandwidth", the other a shared "filter..." name, so listeners for one
                // filter and listeners for any filter both match.
                firePropertyChange(FilterID + "Bandwidth", oldBandwidth, value);
                firePropertyChange("filterBandwidth", oldBandwidth, value);
            }
        }
        public virtual double CenterFreq {
            get {
                return centerFreq;
            }

            set {
                double oldCenterFreq = CenterFreq;
                centerFreq = value;
                firePropertyChange(FilterID + "CenterFreq", oldCenterFreq, value);
                firePropertyChange("filterCenterFreq", oldCenterFreq, value);
            }
        }
        public virtual double CutoffFreq {
            get {
                return cutoffFreq;
            }

            set {
                double oldCutoffFreq = CutoffFreq;
                cutoffFreq = value;
                firePropertyChange(FilterID + "CutoffFreq", oldCutoffFreq, value);
                firePropertyChange("filterCutoffFreq", oldCutoffFreq, value);
            }
        }
        public virtual DefaultCutoffSelector CutoffSelector {
            get {
                return cutoffSelector;
            }

            set {
                cutoffSelector = value;
            }
        }
        protected internal virtual double DefaultFreq {
            get {
                return defaultFreq;
            }

            set {
                defaultFreq = value;
            }
        }
        protected internal virtual string DefaultSlope {
            get {
                return defaultSlope;
            }

            set {
                defaultSlope = value;
            }
        }
        protected internal virtual string DefaultType {
            get {
                return defaultType;
            }

            set {
                defaultType = value;
            }
        }
        public virtual string DestinationName {
            get {
                return destinationName;
            }

            set {
                // For "None", in any case, the proxy is not consulted; any other name must be a
                // source the vertical system reports as available. A null value throws at ToUpper.
                if (value.ToUpper().Equals("None".ToUpper()) || VerticalSystemProxy.isSourceAvailable(value)) {
                    string oldValue = destinationName;
                    destinationName = value;
                    firePropertyChange(FilterID + "DestinationName", oldValue, value);
                    firePropertyChange("filterDestinationName", oldValue, value);
                }
                else {
                    // When a name is rejected, the field is left unchanged, a dialog names the bad
                    // value, and the current name is announced again under the shared name so
                    // listeners receive the name still in force.
                    SupportClass.OptionPaneSupport.ShowMessageDialog((System.Windows.Forms.Control)null, value + " not valid.");
                    firePropertyChange("filterDestinationName", null, destinationName);
                }
            }
        }
        public virtual  bool FilterEnable  {
            get {
                return filterEnable;
            }
            
            set {
                bool oldFilterEnable = filterEnable;
                filterEnable = value;
                // The message is rebuilt here and in the State setter so it carries both values.
                // With FilterID "filter1", state "Off" and the filter enabled, it reads " filter1
                // Off enable" followed by a newline.
                FilterMessage = " " + FilterID + " " + State + FilterEnableString + "\n";
                SupportClass.PropertyChangingEventArgs propertyChanged = new SupportClass.PropertyChangingEventArgs("filterEnable", oldFilterEnable, value);
            }
            
        }
        /// <summary>
        /// Both values start with a space, which separates them from State when FilterMessage is
        /// built.
        /// </summary>
        public virtual string FilterEnableString {
            get {
                if (FilterEnable) {
                    return " enable";
                }
                else {
                    return " disable";
                }
            }
        }
        public virtual string FilterID {
            get {
                return filterID;
            }

            set {
                filterID = value;
            }
        }
        public virtual string FilterMessage {
            get {
                return filterMessage;
            }

            set {
                filterMessage = value;
            }
        }
        public virtual double FilterOrder {
            get {
                return filterOrder;
            }

            set {
                filterOrder = value;
            }
        }
        public virtual string FilterSlope {
            get {
                return filterSlope;
            }

            set {
                string oldSlope = FilterSlope;
                filterSlope = value;
                // Maps the slope text, compared without regard to case, to an order of one per 6
                // dB/oct, so "36 dB/oct" gives 6. Text outside the seven listed slopes is still
                // stored but leaves FilterOrder as it was; a null value throws at ToUpper.
                double order = FilterOrder;
                if (value.ToUpper().Equals("12 dB/oct".ToUpper())) {
                    order = 2;
                }
                else if (value.ToUpper().Equals("24 dB/oct".ToUpper())) {
                    order = 4;
                }
                else if (value.ToUpper().Equals("36 dB/oct".ToUpper())) {
                    order = 6;
                }
                else if (value.ToUpper().Equals("48 dB/oct".ToUpper())) {
                    order = 8;
                }
                else if (value.ToUpper().Equals("60 dB/oct".ToUpper())) {
                    order = 10;
                }
                else if (value.ToUpper().Equals("72 dB/oct".ToUpper())) {
                    order = 12;
                }
                else if (value.ToUpper().Equals("84 dB/oct".ToUpper())) {
                    order = 14;
                }

                // The order is assigned before the notifications go out, so a listener reacting to
                // the slope change already sees the new order.
                FilterOrder = order;
                firePropertyChange(FilterID + "Slope", oldSlope, value);
                firePropertyChange("filterSlope", oldSlope, value);
            }
        }
        public virtual string FilterSourceType {
            get {
                return filterSourceType;
            }

            set {
                filterSourceType = value;
            }
        }
        public virtual string FilterWarningMessage {
            get {
                return filterWarningMessage;
            }

            set {
                filterWarningMessage = value;
            }
        }
        public virtual double SampleRate {
            get {
                return sampleRate;
            }

            set {
                // Set by initializeSampleRate and by subclasses when the acquisition rate changes;
                // initialize derives the Bandwidth and CenterFreq defaults from it.
                double oldSampleRate = SampleRate;
                sampleRate = value;
                firePropertyChange(FilterID + "SampleRate", oldSampleRate, value);
                firePropertyChange("filterSampleRate", oldSampleRate, value);
            }
        }
        public virtual string State {
            get {
                // Holds the on/off text: "Off" after initialize, otherwise whatever propertyChange
                // or recallFromReader supplied.
                return filterOnOff;
            }

            set {
                string oldFilterOnOff = filterOnOff;
                filterOnOff = value;
                FilterMessage = " " + FilterID + " " + State + FilterEnableString + "\n";
                firePropertyChange(FilterID + "State", oldFilterOnOff, value);
                firePropertyChange("filterState", oldFilterOnOff, value);
            }
        }
        public virtual string Type {
            get {
                return type;
            }

            set {
                string oldType = Type;
                type = value;
                firePropertyChange(FilterID + "Type", oldType, value);
                firePropertyChange("filterType", oldType, value);
            }
        }
        public virtual string ValueUnits {
            get {
                return "Hz";
            }
        }
        public virtual VerticalSystemInterface VerticalSystemProxy {
            get {
                // Looked up from the registry on first use and cached; while the registry returns
                // null, the lookup is repeated on each access.
                if (null == verticalSystemProxy) {
                    verticalSystemProxy = ScopeProxyRegistry.Registry.VerticalSystemProxy;
                }
                return verticalSystemProxy;
            }
        }

        /// <summary>
        /// FilterID is set first because every notification name and the message built during
        /// initialize include it. The defaults are stored before initialize reads them, and the
        /// target is checked against the vertical system, falling back to "None".
        /// </summary>
        public Filter(string aName, string aType, double freq, string aSlope, string aTarget): base() {
            FilterID = aName;
            DefaultType = aType;
            DefaultFreq = freq;
            DefaultSlope = aSlope;
            setDefaultTarget(aTarget);
            initialize();
        }

        /// <summary>
        /// Builds the section saveToStream would write for a freshly defaulted filter: "[filter1]",
        /// "State=Off", "Type=", "Freq=", "Slope=" and "Target=" on CRLF-ended lines. This is not
        /// read-only: it refreshes SampleRate and sets Type and CutoffFreq on this object, firing
        /// their notifications.
        /// </summary>
        public virtual string defaultSettingString() {
            StringBuilder s = new StringBuilder("[");
            initializeSampleRate();
            s.Append(FilterID).Append("]\r\n");
            s.Append("State=Off\r\n");
            Type = DefaultType;
            s.Append("Type=").Append(DefaultType).Append("\r\n");
            // The selector is asked for the cutoff after the sample rate has been refreshed above.
            CutoffFreq = CutoffSelector.getDefaultCutoffFor(this);
            s.Append("Freq=").Append(CutoffFreq).Append("\r\n");
            s.Append("Slope=").Append(DefaultSlope).Append("\r\n");
            s.Append("Target=").Append(getDefaultTarget()).Append("\r\n");
            return s.ToString();
        }

        protected internal virtual void firePropertyChange(string propertyName, object oldValue, object newValue) {
            SupportClass.PropertyChangingEventArgs propertyChanged = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
        }

        public virtual string getDefaultTarget() {
            return defaultTarget;
        }

        public virtual string[] getRefArray() {
            return refArray;
        }

        /// <summary>
        /// Runs a second-order recurrence over the samples in place, with two intermediate states:
        /// w0 is the previous intermediate value and w2 the one before it, both starting at zero.
        /// Input x[i] feeds the new intermediate w1 through a0 and the feedback terms b1 and b2.
        /// The output mixes w1 with a1 and a2 times the stored states. The result for sample i
        /// lands at index i-2, a slot already read two steps earlier. The last two samples keep
        /// their input values, and arrays shorter than three come back untouched.
        /// </summary>
        internal virtual ShortWaveform IIRBiquadCononicalFilter(ShortWaveform aWfm, double a0, double a1, double a2, double b1, double b2) {
            int i = 0;
            double w1 = 0;
            double w0 = 0;
            double w2 = 0;
            double y = 0;

            short[] x = aWfm.data;
            int length = aWfm.Length;

            for(i = 2; i < length; i++) {
                w1 = a0 * x[i] - b1 * w0 - b2 * w2;
                y = w1 + w0 * a1 + w2 * a2;
                // The cast truncates the fractional part toward zero.
                x[i - 2] = (short)y;
                w2 = w0;
                w0 = w1;
            }
            aWfm.data = x;

            return aWfm;
        }

        /// <summary>
        /// Computes y[n] = a0 x[n] + a1 x[n-1] + a2 x[n-2] - b1 y[n-1] - b2 y[n-2], with temp1 and
        /// temp2 holding the last two outputs at full double precision rather than as truncated
        /// shorts. The result for input i goes to x[i-2], which was last read as the oldest tap in
        /// this same step, so later steps still see untouched input at x[i-1] and x[i]. The final
        /// two samples keep their input values.
        /// </summary>
        internal virtual ShortWaveform IIRBiquadDirectFilter(ShortWaveform aWfm, double a0, double a1, double a2, double b1, double b2) {
            int i = 0;
            double y = 0;
            double temp1 = 0;
            double temp2 = 0;

            short[] x = aWfm.data;
            int length = aWfm.Length;

            for(i = 2; i < length; i++) {
                y = a0 * x[i] + a1 * x[i - 1] + a2 * x[i - 2];
                y = y - temp1 * b1 - temp2 * b2;
                x[i - 2] = (short)y;
                temp2 = temp1;
                temp1 = y;
            }
            aWfm.data = x;

            return aWfm;
        }

        /// <summary>
        /// Applies the defaults, registering with the remote dispatcher only when the
        /// "beltaraProgrammable" property is present. The sample rate is refreshed before Bandwidth
        /// and CenterFreq are derived from it, so 1e7 samples per second gives a bandwidth of
        /// 625000 and a center of 2500000. FilterOrder is set to 4 and then replaced by the slope
        /// mapping when DefaultSlope is a recognised slope.
        /// </summary>
        public virtual void initialize() {
            if (null != SupportClass.GetProperties().Get("beltaraProgrammable")) {
                RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
            }

            State = "Off";
            initializeSampleRate();
            // The DestinationName setter validates the default target again; setDefaultTarget has
            // already reduced it to an available source or "None".
            DestinationName = getDefaultTarget();

            Type = DefaultType;
            CutoffFreq = CutoffSelector.getDefaultCutoffFor(this);
            Bandwidth = SampleRate / 16;
            CenterFreq = SampleRate / 4;
            FilterOrder = 4;
            FilterSlope = DefaultSlope;
            FilterEnable = true;
            FilterMessage = " " + FilterID + " " + State + FilterEnableString + "\n";
            object[] s = VerticalSystemProxy.getSourceList().ToArray();
            refArray = getRefArray();
            // Five slots when a REF4 source exists, otherwise three; slot 0 is set to "None"
            // either way.
            if (VerticalSystemProxy.isSourceAvailable("REF4")) {
                refArray = new string[5];
            }
            else {
                refArray = new string[3];
            }
            refArray[0] = "None";
            string temp = "";
            int z = 1;
            // Copies, in source-list order, each source whose name contains "REF" in any case,
            // until the slots are full. With sources CH1, REF1, REF2, REF3, REF4 and REF4
            // available, the result is None, REF1, REF2, REF3, REF4. Slots with no matching source
            // stay null, and every list entry is cast to string.
            for(int i = 0; i < s.Length; i++) {
                temp = (string)s[i];
                if (z < refArray.Length && temp.ToUpper().IndexOf("REF") > - 1) {
                    refArray[z] = temp;
                    z++;
                }
            }
            setRefArray(refArray);

        }

        /// <summary>
        /// The sample rate is the acquisition record length divided by its duration, so 10000
        /// points over 0.001 gives 1e7. With no horizontal proxy the rate is left unchanged. A
        /// NullReferenceException from the registry or proxy is printed to standard error and
        /// likewise leaves the rate as it was.
        /// </summary>
        public virtual void initializeSampleRate() {
            try {
                HorizontalSystemInterface aProxy = ScopeProxyRegistry.Registry.HorizontalSystemProxy;
                if (null != aProxy) {
                    double sampleRate = aProxy.AcqLength / aProxy.AcqDuration;
                    SampleRate = sampleRate;
                }
            }
            catch (System.NullReferenceException e) {
                SupportClass.WriteStackTrace(e, Console.Error);
            }
        }

        /// <summary>
        /// Applies a remote change addressed either by the shared "filter..." name or by the
        /// FilterID-prefixed name. The text value is converted and then passed to the normal
        /// setters, so their notifications fire again. Names not matched here are ignored.
        /// </summary>
        public virtual void propertyChange(object event_sender, SupportClass.PropertyChangingEventArgs anEvt) {
            string name = anEvt.PropertyName;
            string INITIALIZE = "INITIALIZE";
            string temp;
            RemoteVariableDispatcher aDispatcher = RemoteVariableDispatcher.Dispatcher;
            if (name.Equals("filterDestinationName") || name.Equals(FilterID + "DestinationName")) {
                // A null from toRefString sets the destination to "None"; a non-null name still
                // has to pass the DestinationName check.
                temp = aDispatcher.toRefString((string)anEvt.NewValue);
                if (null != temp) {
                    DestinationName = temp;
                }
                else {
                    DestinationName = "None";
                }
            }
            else if (name.Equals("filterState") || name.Equals(FilterID + "State")) {
                // A null from toOnOffString leaves State as it is.
                temp = aDispatcher.toOnOffString((string)anEvt.NewValue);
                if (null != temp) {
                    State = temp;
                }
            }
            else if (name.Equals("filterType") || name.Equals(FilterID + "Type")) {
                temp = (string)anEvt.NewValue;
                // Matching ignores case and stores a fixed spelling, so "bandpass" becomes
                // "Bandpass"; any other text is ignored.
                temp = temp.ToUpper();
                if (temp.ToUpper().Equals("LOWPASS".ToUpper())) {
                    Type = "Lowpass";
                }
                else if (temp.ToUpper().Equals("HIGHPASS".ToUpper())) {
                    Type = "Highpass";
                }
                else if (temp.ToUpper().Equals("BANDPASS".ToUpper())) {
                    Type = "Bandpass";
                }
                else if (temp.ToUpper().Equals("BANDREJECT".ToUpper())) {
                    Type = "Bandreject";
                }
            }
            else if (name.Equals("filterSlope") || name.Equals(FilterID + "Slope")) {
                temp = (string)anEvt.NewValue;
                if (null != temp) {
                    FilterSlope = temp;
                }
            }
            else if (name.Equals("filterCutoffFreq") || name.Equals(FilterID + "CutoffFreq")) {
                temp = (string)anEvt.NewValue;
                // Text that does not parse re-announces the current cutoff, so listeners see the
                // value still in force.
                try {
                    double tempDouble = System.Double.Parse(temp);
                    if (null != temp) {
                        CutoffFreq = tempDouble;
                    }
                }
                catch(System.FormatException) {
                    firePropertyChange(FilterID + "CutoffFreq", null, CutoffFreq);
                }
            }
        }

        /// <summary>
        /// Reads this filter's section only if the next line contains FilterID; otherwise the
        /// reader is rewound to the mark so the same line is offered to the next object. If the
        /// mark itself fails, nothing is read. The five values are read in the order saveToStream
        /// writes them: State, Type, Freq, Slope, Target. Each "invalid" is replaced by the
        /// matching default: "Off", DefaultType, DefaultFreq, DefaultSlope or the default target.
        /// </summary>
        public virtual void recallFromReader(System.IO.StreamReader aReader) {
            string line = "";
            string targetString;
            int index = 0;
            long mark;
            try {
                mark = SaveRecallDispatcher.markReader(aReader);
            }
            catch (IOException exc) {
 
                Console.Error.WriteLine("Failed to mark Reader in recallFromReader::" + FilterID + "\n");
                return;
            }
            try {
                line = aReader.ReadLine() ?? "";
            }
            catch (IOException exc) {
 
                line = "";
            }
            index = line.IndexOf(FilterID);
            if (- 1 == index) {
                // it's not this objects settings in the proper place
                try {
                    // puts the line back for the next recaller
                    SaveRecallDispatcher.resetReader(aReader, mark);
                }
                catch (IOException exc) {
 
                    Console.Error.WriteLine("recallFromReader:: " + FilterID + " failed to reset Reader \n");
                }
            }
            else {
                // it's this objects settings
                targetString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (targetString.Equals("invalid")) {
                    targetString = "Off";
                }
                State = targetString;
                targetString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (targetString.Equals("invalid")) {
                    targetString = DefaultType;
                }
                Type = targetString;
                targetString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (targetString.Equals("invalid")) {
                    CutoffFreq = DefaultFreq;
                }
                else {
                    double tempDouble = System.Double.Parse(targetString);
                    CutoffFreq = tempDouble;
                }
                targetString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (targetString.Equals("invalid")) {
                    targetString = DefaultSlope;
                }
                FilterSlope = targetString;
                targetString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (targetString.Equals("invalid")) {
                    targetString = getDefaultTarget();
                }
                // Target is applied last and goes through the DestinationName check, so an
                // unavailable recalled target keeps the previous destination and shows the
                // rejection dialog.
                DestinationName = targetString;
            }
        }

        /// <summary>
        /// Writes the header and the five keys in the order recallFromReader expects after the
        /// header line; CutoffFreq is turned into text by the default double formatting.
        /// </summary>
        public virtual void saveToStream(System.IO.BinaryWriter aStream) {
            string line = null;
            line = "[" + FilterID + "]\r\nState="
                + State + "\r\nType="
                + Type + "\r\nFreq="
                + CutoffFreq + "\r\nSlope="
                + FilterSlope + "\r\nTarget="
                + DestinationName + "\r\n";
            try {
                // The save dispatcher's writer puts the text in the file as plain lines.
                aStream.Write(line);
            }
            catch (IOException exc) {
            }
        }

        /// <summary>
        /// Stores the target only if the vertical system reports it as a source; any other name
        /// becomes "None".
        /// </summary>
        protected internal virtual void setDefaultTarget(string newValue) {
            if (VerticalSystemProxy.isSourceAvailable(newValue)) {
                defaultTarget = newValue;
            }
            else {
                defaultTarget = "None";
            }
        }

        private void setRefArray(string[] newRefArray) {
            refArray = newRefArray;
        }

        /// <summary>
        /// Lists the eight FilterID-prefixed names this filter fires, in a synchronized list; slope
        /// and state use the suffixes "Slope" and "State", the same ones their setters use.
        /// </summary>
        public virtual ArrayList submitPropertyNames() {
            ArrayList filterArray = ArrayList.Synchronized(new ArrayList(10));
            filterArray.Add(FilterID + "Bandwidth");
            filterArray.Add(FilterID + "CenterFreq");
            filterArray.Add(FilterID + "CutoffFreq");
            filterArray.Add(FilterID + "DestinationName");
            filterArray.Add(FilterID + "Slope");
            filterArray.Add(FilterID + "State");
            filterArray.Add(FilterID + "Type");
            filterArray.Add(FilterID + "SampleRate");
            return filterArray;
        }
    }
}
