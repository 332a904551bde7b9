/*
 * Holds running statistics for a stream of measured values, with subclasses supplying addResult
 * and the bin array. The fields accumulation, accumulationSquared and numberOfHits are running
 * sums that updateStats turns into a mean and a sample deviation, while min and max start at
 * opposite sentinels. Display limits come from baseCenter and baseSpan through updateHistoLimits.
 * Those two values and the autorange type are the only settings that saveToStream and
 * recallFromReader carry, as a "[Histogram]" text section. reset clears the sums, extremes,
 * outside counts and every bin up to Size.
 */
using System;
using System.IO;
using beltara.util;

namespace beltara.dso.meas.utilities {
    public abstract class Histogram: SaveRecallObject {
        /// <summary>
        /// Number of bins that reset clears. The constructor sets it to 500, and nothing here ties
        /// it to histoArray's length.
        /// </summary>
        protected internal int size;
        /// <summary>
        /// Kept as a double so updateStats divides in floating point without a cast.
        /// </summary>
        protected internal double numberOfHits;
        /// <summary>
        /// Running sum of values. Together with accumulationSquared it lets updateStats compute the
        /// mean and deviation without keeping the individual values.
        /// </summary>
        protected internal double accumulation;
        protected internal double accumulationSquared;
        protected internal double mean;
        protected internal double min;
        protected internal double max;
        protected internal double stdev;
        protected internal double median;
        /// <summary>
        /// The constructor overwrites both of these, so these two initial values never reach a
        /// caller.
        /// </summary>
        protected internal double lowerLimit = .110e-6;
        protected internal double upperLimit = 0.09e-6;
        protected internal int histoBufferIndex = 0;
        protected internal int histoBufferSize = 200;
        protected internal int[] histoArray;
        protected internal double[] histoBuffer;
        internal bool onOff_Renamed_Field = false;
        /// <summary>
        /// These are public fields, so any class can change the autorange type, the outside counts,
        /// the span and the center without going through the accessors or setters.
        /// </summary>
        public string autorangeType = "Off";
        public long upperOutsideCount = 0;
        public long lowerOutsideCount = 0;
        public double baseSpan = 4e-9;
        public double baseCenter = .1e-6;
        /// <summary>
        /// These sentinels make the first result replace both min and max. Before any result,
        /// PeakToPeak is -2e21.
        /// </summary>
        public double defaultMin = 1e21;
        public double defaultMax =  - 1e21;
        protected internal double binWidth;

        public abstract void addResult(double aValue);

        protected internal abstract void initializeHistogramArray(int aSize);

        public virtual double AccumulationSquared {
            get {
                return accumulationSquared;
            }

            set {
                accumulationSquared = value;
            }
        }
        public virtual string AutorangeType {
            get {
                return autorangeType;
            }

            set {
                autorangeType = value;
            }
        }
        public virtual double BinWidth {
            get {
                return binWidth;
            }

            set {
                binWidth = value;
            }
        }
        public virtual double DefaultMax {
            get {
                return defaultMax;
            }
        }
        public virtual double DefaultMin {
            get {
                return defaultMin;
            }
        }
        public virtual int[] HistoArray {
            get {
                return histoArray;
            }

            set {
                histoArray = value;
            }
        }
        public virtual double[] HistoBuffer {
            get {
                return histoBuffer;
            }

            set {
                histoBuffer = value;
            }
        }
        protected internal virtual int HistoBufferIndex {
            get {
                return histoBufferIndex;
            }

            set {
                histoBufferIndex = value;
            }
        }
        public virtual double LowerLimit {
            get {
                return lowerLimit;
            }

            set {
                lowerLimit = value;
            }
        }
        public virtual long LowerOutsideCount {
            get {
                return lowerOutsideCount;
            }

            set {
                lowerOutsideCount = value;
            }
        }
        /// <summary>
        /// Max has a setter but Min is read-only, so subclasses change min through the field
        /// directly.
        /// </summary>
        protected internal virtual double Max {
            get {
                return max;
            }

            set {
                max = value;
            }
        }
        public virtual double Mean {
            get {
                return mean;
            }
        }
        public virtual double Median {
            get {
                return median;
            }

            set {
                median = value;
            }
        }
        protected internal virtual double Min {
            get {
                return min;
            }
        }
        public virtual double NumberOfHits {
            get {
                return numberOfHits;
            }
        }
        public virtual double PeakToPeak {
            get {
                return Max - Min;
            }
        }
        public virtual int Size {
            get {
                return size;
            }

            set {
                size = value;
            }
        }
        public virtual double Stdev {
            get {
                return stdev;
            }
        }
        public virtual double UpperLimit {
            get {
                return upperLimit;
            }

            set {
                upperLimit = value;
            }
        }
        public virtual long UpperOutsideCount {
            get {
                return upperOutsideCount;
            }

            set {
                upperOutsideCount = value;
            }
        }
        public virtual string ValueUnits {
            get {
                return "Sec";
            }
        }
        public virtual bool On {
            get {
                return onOff_Renamed_Field;
            }
        }
        /// <summary>
        /// Shares its field with On and onOff.
        /// </summary>
        public virtual bool OnOff {
            set {
                onOff_Renamed_Field = value;
            }
        }

        /// <summary>
        /// histoArray and histoBuffer stay null here, so reset cannot run until a subclass has
        /// filled histoArray.
        /// </summary>
        public Histogram() {
            accumulation = 0;
            mean = 0;
            // Same values as defaultMin and defaultMax, written here as literals.
            min = 1e21;
            max = -1e21;
            stdev = 0;
            // Constructor assignments run after the field initializers, so the starting limits are
            // 0.090e-6 to 0.110e-6.
            upperLimit = .110e-6;
            lowerLimit = .090e-6;
            size = 500;
            numberOfHits = 0;

            onOff_Renamed_Field = false;
        }

        public virtual string defaultSettingString() {
            // These key values match the initial baseCenter and baseSpan.
            string s = "[Histogram]\r\nAutorange Type=Off\r\nCenter=100.0e-9\r\nSpan=4.0e-9\r\n";
            return s;
        }

        public virtual double getBaseCenter() {
            return baseCenter;
        }

        public virtual double getBaseSpan() {
            return baseSpan;
        }

        public virtual void onOff(bool aValue) {
            onOff_Renamed_Field = aValue;
        }

        public virtual void recallFromReader(System.IO.StreamReader aReader) {
            string line, tempString;
            int index = 0;
            double tempDouble;
            long mark;
            try {
                // If the mark fails, the method returns before reading anything from aReader.
                mark = SaveRecallDispatcher.markReader(aReader);
            }
            catch (IOException exc) {
 
                Console.Error.WriteLine("Failed to mark Reader in recallFromReader::Histogram \n");
                return;
            }
            try {
                // A null line at the end of the stream becomes empty text, which contains no
                // "Histogram" and so takes the reset branch.
                line = aReader.ReadLine() ?? "";
            }
            catch (IOException exc) {
 
                line = "";
            }
            // Expects a header containing "Histogram", followed by Autorange Type, Center and Span
            // in the order saveToStream writes them. Any value reported as "invalid" takes the
            // default from defaultSettingString.
            index = line.IndexOf("Histogram");
            if (- 1 == index) {
                // it's not this objects settings in the proper place
                try {
                    // puts the line back for the next recaller
                    SaveRecallDispatcher.resetReader(aReader, mark);
                }
                catch (IOException exc) {
 
                    Console.Error.WriteLine("recallFromReader::Histogram failed to reset Reader \n");
                }
            }
            else {
                // it's this objects settings
                tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (tempString.Equals("invalid")) {
                    tempString = "Off";
                }
                AutorangeType = tempString;
                tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (tempString.Equals("invalid")) {
                    tempString = "100.0e-9";
                }
                // Double.Parse follows the current culture, and the fallback text is parsed the
                // same way as a stored value.
                tempDouble = System.Double.Parse(tempString);
                // Only the base values change here. UpperLimit and LowerLimit keep their old
                // values until updateHistoLimits runs.
                setBaseCenter(tempDouble);
                tempString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
                if (tempString.Equals("invalid")) {
                    tempString = "4.0e-9";
                }
                tempDouble = System.Double.Parse(tempString);
                setBaseSpan(tempDouble);
            }
        }

        /// <summary>
        /// histoArray must already hold at least Size elements. Min and max go back to their
        /// sentinels.
        /// </summary>
        public virtual void reset() {
            min = DefaultMin;
            mean = 0;
            median = 0;
            max = DefaultMax;
            stdev = 0;
            numberOfHits = 0;
            accumulation = 0;
            accumulationSquared = 0;
            LowerOutsideCount = 0;
            UpperOutsideCount = 0;
            // Bins are zeroed in place rather than reallocated, so anyone holding the HistoArray
            // reference sees the cleared counts.
            for (int i = 0; i < Size; i++) {
                histoArray[i] = 0;
            }
        }

        public virtual void saveToStream(System.IO.BinaryWriter aStream) {
            string line = null;
            // Doubles use default formatting, so a center of 100.0e-9 is written as "1E-07", which
            // Double.Parse reads back. The keys appear in the order recallFromReader expects them.
            line = "[Histogram]\r\nAutorange Type=" + AutorangeType + "\r\nCenter=" + getBaseCenter() + "\r\nSpan=" + getBaseSpan() + "\r\n";
            try {
                aStream.Write(line);
            }
            catch (IOException exc) {
            }
        }

        public virtual void setBaseCenter(double newValue) {
            baseCenter = newValue;
        }

        public virtual void setBaseSpan(double newValue) {
            baseSpan = newValue;
        }

        /// <summary>
        /// Has no body in this class, so both flags are ignored unless a subclass overrides it.
        /// </summary>
        public virtual void show(bool text, bool graph) {
        }

        /// <summary>
        /// Limits sit half a span either side of the center; the defaults give 98e-9 to 102e-9.
        /// </summary>
        public virtual void updateHistoLimits() {
            UpperLimit = getBaseCenter() + getBaseSpan() / 2;
            // A negative span reverses the result and leaves LowerLimit above UpperLimit. For
            // example, a center of 100e-9 with a span of -4e-9 gives a LowerLimit of 102e-9.
            LowerLimit = getBaseCenter() - getBaseSpan() / 2;
        }

        public virtual void updateStats() {
            // These are doubles, so no hits gives 0/0 and a NaN mean instead of an exception. One
            // hit makes the stdev denominator zero, so the deviation comes out as NaN or infinity.
            mean = accumulation / numberOfHits;
            // Sample standard deviation, which needs at least two hits. For example, the values 1,
            // 2 and 3 give accumulation 6 and squared sum 14, so stdev = sqrt((3*14 - 36) / (3*2))
            // = 1.
            stdev = System.Math.Sqrt((numberOfHits * accumulationSquared - accumulation * accumulation) / (numberOfHits * (numberOfHits - 1)));
        }
    }
}
