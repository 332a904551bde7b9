/*
 * Maps properties and methods onto text commands for an instrument's measurement subsystem, all
 * sent through the inherited Device. Setters build a "MEASUREMENT:..." command by appending a
 * space and the value, and pass it to Device.send. Getters send the same path ending in "?"
 * through Device.getReplyForQuery. String replies are returned as received, and numeric replies
 * are parsed with the invariant culture. The "Immediate" members address one fixed path, while the
 * get and set methods take a measurement name and splice it into the path. verifyProxyCommands
 * turns verbose off through the registry's ScopeSystemProxy, then runs write-then-read round trips
 * against "MEAS1" and prints each comparison.
 */
namespace beltara.tds.proxies {
	using System;
	using beltara.util;
	using beltara.api.gpib;
	using beltara.apps.dso.proxies;

	/// <summary> Implementation of <c>MeasuementSystemInterface.</c>
	/// <p><p/>
	/// <c>Implementation of this interface must be thread-safe!</c>
	/// </summary>
	public class MeasurementSystemProxy : AbstractGpibProxy, MeasurementSystemInterface {
		/// <summary>
		/// The reply is handed back unparsed, so when headers are on it may carry a command prefix;
		/// HeaderOn in ScopeSystemProxy accepts ":HEADER 1" for that reason, but nothing here
		/// strips one.
		/// </summary>
		virtual public System.String GatingState {
			get {
				System.String result = Device.getReplyForQuery("MEASUREMENT:GATING?");
				return result;
			}
			
			// The value is appended after one space with no check, so "ON" sends
			// "MEASUREMENT:GATING ON" and a null value sends "MEASUREMENT:GATING " with nothing
			// after it.
			set {
				Device.send("MEASUREMENT:GATING " + value);
			}
			
		}
		/// <summary>
		/// The immediate delay members carry no measurement name; their paths are fixed under
		/// "MEASUREMENT:IMMED:DELAY", unlike getDelayDirection and its siblings, which take one.
		/// </summary>
		virtual public System.String ImmediateDelayDirection {
			get {
				System.String result = Device.getReplyForQuery("MEASUREMENT:IMMED:DELAY:DIRECTION?");
				return result;
			}
			
			set {
				Device.send("MEASUREMENT:IMMED:DELAY:DIRECTION " + value);
			}
			
		}
		virtual public System.String ImmediateDelayEdge1 {
			get {
				System.String result = Device.getReplyForQuery("MEASUREMENT:IMMED:DELAY:EDGE1?");
				return result;
			}
			
			set {
				Device.send("MEASUREMENT:IMMED:DELAY:EDGE1 " + value);
			}
			
		}
		virtual public System.String ImmediateDelayEdge2 {
			get {
				System.String result = Device.getReplyForQuery("MEASUREMENT:IMMED:DELAY:EDGE2?");
				return result;
			}
			
			set {
				Device.send("MEASUREMENT:IMMED:DELAY:EDGE2 " + value);
			}
			
		}
		/// <summary>
		/// Setting "CH2" sends "MEASUREMENT:IMMED:SOURCE1 CH2"; reading it back returns whatever
		/// text the instrument replies, not the value last written.
		/// </summary>
		virtual public System.String ImmediateSource1 {
			get {
				System.String result = Device.getReplyForQuery("MEASUREMENT:IMMED:SOURCE1?");
				return result;
			}
			
			set {
				Device.send("MEASUREMENT:IMMED:SOURCE1 " + value);
			}
			
		}
		virtual public System.String ImmediateSource2 {
			get {
				System.String result = Device.getReplyForQuery("MEASUREMENT:IMMED:SOURCE2?");
				return result;
			}
			
			set {
				Device.send("MEASUREMENT:IMMED:SOURCE2 " + value);
			}
			
		}
		virtual public System.String ImmediateType {
			get {
				System.String result = Device.getReplyForQuery("MEASUREMENT:IMMED:TYPE?");
				return result;
			}
			
			set {
				Device.send("MEASUREMENT:IMMED:TYPE " + value);
			}
			
		}
		/// <summary>
		/// Read-only, because the units follow from the measurement type rather than being written
		/// here.
		/// </summary>
		virtual public System.String ImmediateUnits {
			get {
				System.String result = Device.getReplyForQuery("MEASUREMENT:IMMED:UNITS?");
				return result;
			}
			
		}
		/// <summary>
		/// Read-only; a reply that is not plain numeric text, such as one with a header prefix,
		/// makes Double.Parse throw FormatException, and nothing here catches it.
		/// </summary>
		virtual public double ImmediateValue {
			get {
				System.String astring = Device.getReplyForQuery("MEASUREMENT:IMMED:VALUE?");
				// Double.Parse uses the invariant culture, so replies such as "1.5" read the same
				// in any locale.
				System.Double result = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
				return result;
			}
			
		}
		/// <summary>
		/// verifyProxyCommands writes "HISTOGRAM" and then "MINMAX" here, so after verification the
		/// method is left at "MINMAX".
		/// </summary>
		virtual public System.String Method {
			get {
				System.String result = Device.getReplyForQuery("MEASUREMENT:METHOD?");
				return result;
			}
			
			set {
				Device.send("MEASUREMENT:METHOD " + value);
			}
			
		}
		/// <summary>
		/// Each absolute level is a numeric pair on one path; for example, a reply of "1.234" reads
		/// back as 1.234, while a reply like "1,234" makes the parse throw.
		/// </summary>
		virtual public double ReflevelAbsoluteHigh {
			get {
				System.String astring = Device.getReplyForQuery("MEASUREMENT:REFLEVEL:ABSOLUTE:HIGH?");
				System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
				return value;
			}
			
			set {
				// The double is formatted with the invariant culture as well, so the sent text
				// always uses a dot separator.
				Device.send("MEASUREMENT:REFLEVEL:ABSOLUTE:HIGH " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		virtual public double ReflevelAbsoluteLow {
			get {
				System.String astring = Device.getReplyForQuery("MEASUREMENT:REFLEVEL:ABSOLUTE:LOW?");
				System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
				return value;
			}
			
			set {
				Device.send("MEASUREMENT:REFLEVEL:ABSOLUTE:LOW " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		virtual public double ReflevelAbsoluteMid {
			get {
				System.String astring = Device.getReplyForQuery("MEASUREMENT:REFLEVEL:ABSOLUTE:MID?");
				System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
				return value;
			}
			
			set {
				Device.send("MEASUREMENT:REFLEVEL:ABSOLUTE:MID " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		/// <summary>
		/// MID2 follows the same parse and format steps as HIGH, LOW and MID, differing only in the
		/// last path segment.
		/// </summary>
		virtual public double ReflevelAbsoluteMid2 {
			get {
				System.String astring = Device.getReplyForQuery("MEASUREMENT:REFLEVEL:ABSOLUTE:MID2?");
				System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
				return value;
			}
			
			set {
				Device.send("MEASUREMENT:REFLEVEL:ABSOLUTE:MID2 " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		/// <summary>
		/// A plain string pair; verifyProxyCommands switches it from "ABSOLUTE" to "PERCENT", so it
		/// is left at "PERCENT".
		/// </summary>
		virtual public System.String ReflevelMethod {
			get {
				System.String result = Device.getReplyForQuery("MEASUREMENT:REFLEVEL:METHOD?");
				return result;
			}
			
			set {
				Device.send("MEASUREMENT:REFLEVEL:METHOD " + value);
			}
			
		}
		/// <summary>
		/// The percent levels repeat the absolute pattern under "REFLEVEL:PERCENT", with the same
		/// parse on read and invariant formatting on write.
		/// </summary>
		virtual public double ReflevelPercentHigh {
			get {
				System.String astring = Device.getReplyForQuery("MEASUREMENT:REFLEVEL:PERCENT:HIGH?");
				System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
				return value;
			}
			
			set {
				Device.send("MEASUREMENT:REFLEVEL:PERCENT:HIGH " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		virtual public double ReflevelPercentLow {
			get {
				System.String astring = Device.getReplyForQuery("MEASUREMENT:REFLEVEL:PERCENT:LOW?");
				System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
				return value;
			}
			
			set {
				Device.send("MEASUREMENT:REFLEVEL:PERCENT:LOW " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		virtual public double ReflevelPercentMid {
			get {
				System.String astring = Device.getReplyForQuery("MEASUREMENT:REFLEVEL:PERCENT:MID?");
				System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
				return value;
			}
			
			set {
				Device.send("MEASUREMENT:REFLEVEL:PERCENT:MID " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		virtual public double ReflevelPercentMid2 {
			get {
				System.String astring = Device.getReplyForQuery("MEASUREMENT:REFLEVEL:PERCENT:MID2?");
				System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
				return value;
			}
			
			set {
				Device.send("MEASUREMENT:REFLEVEL:PERCENT:MID2 " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		/// <summary>
		/// The mode is sent and returned as text, for example "MINMAX" or "OFF" as used in
		/// verifyProxyCommands.
		/// </summary>
		virtual public System.String StatisticsMode {
			get {
				System.String result = Device.getReplyForQuery("MEASUREMENT:STATISTICS:MODE?");
				return result;
			}
			
			set {
				Device.send("MEASUREMENT:STATISTICS:MODE " + value);
			}
			
		}
		/// <summary>
		/// The setter appends the int directly, so 3 sends "MEASUREMENT:STATISTICS:WEIGHTING 3".
		/// </summary>
		virtual public int StatisticsWeighting {
			get {
				System.String astring = Device.getReplyForQuery("MEASUREMENT:STATISTICS:WEIGHTING?");
				// Int32.Parse rejects a reply like "3.0", unlike the double-then-cast reads in
				// ScopeSystemProxy.
				System.Int32 value = System.Int32.Parse(astring);
				return value;
			}
			
			set {
				Device.send("MEASUREMENT:STATISTICS:WEIGHTING " + value);
			}
			
		}
		/// <summary>
		/// Write-only: no query exists for it, and neither command sent carries the value itself. A
		/// null value throws at the Equals call before anything is sent.
		/// </summary>
		virtual public System.String SnapshotState {
			set {
				// Only an exact "ON" takes a snapshot; any other value, including "on", clears it.
				if (value.Equals("ON")) {
					Device.send("MEASUREMENT:SNAPSHOT");
				}
				else {
					Device.send("MEASUREMENT:CLEARSNAPSHOT");
				}
			}
			
		}
		
		/// <summary> Returns the proxy of the current registry. </summary>
		public static MeasurementSystemProxy GetMeasurementSystemProxy()
		{
			// The registry entry is cast to this concrete type, so an entry of another type throws
			// InvalidCastException, while a null entry is returned as null.
			return (MeasurementSystemProxy)beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.MeasurementSystemProxy;
		}

		/// <summary> Constructor.</summary>
		public MeasurementSystemProxy(GpibDevice aDevice) {
			// Device is the only state the class keeps; every property and method here reads it,
			// so every command goes to the device passed in here.
			Device = aDevice;
		}
		
		/// <summary>
		/// The count comes back as a double because the reply goes through Double.Parse; a reply of
		/// "12" yields 12.0.
		/// </summary>
		public virtual double getCount(System.String measurement) {
			// The measurement name is put into the command as is, for example "MEAS1" gives
			// "MEASUREMENT:MEAS1:COUNT?".
			System.String astring = Device.getReplyForQuery("MEASUREMENT:" + measurement + ":COUNT?");
			System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
			
			return value;
		}
		
		/// <summary>
		/// The per-measurement string getters return the raw reply with nothing parsed or trimmed,
		/// and getUnits is the only one that alters it.
		/// </summary>
		public virtual System.String getDelayDirection(System.String measurement) {
			System.String result = Device.getReplyForQuery("MEASUREMENT:" + measurement + ":DELAY:DIRECTION?");
			return result;
		}
		
		public virtual System.String getDelayEdge1(System.String measurement) {
			System.String result = Device.getReplyForQuery("MEASUREMENT:" + measurement + ":DELAY:EDGE1?");
			return result;
		}
		
		public virtual System.String getDelayEdge2(System.String measurement) {
			System.String result = Device.getReplyForQuery("MEASUREMENT:" + measurement + ":DELAY:EDGE2?");
			return result;
		}
		
		/// <summary>
		/// The maximum, mean, minimum, stddev and value getters all build
		/// "MEASUREMENT:&lt;name&gt;:&lt;field&gt;?" and parse the reply the same way, so a
		/// non-numeric reply throws in each of them.
		/// </summary>
		public virtual double getMaximum(System.String measurement) {
			System.String astring = Device.getReplyForQuery("MEASUREMENT:" + measurement + ":MAXIMUM?");
			System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
			return value;
		}
		
		public virtual double getMean(System.String measurement) {
			System.String astring = Device.getReplyForQuery("MEASUREMENT:" + measurement + ":MEAN?");
			System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
			
			return value;
		}
		
		public virtual double getMinimum(System.String measurement) {
			System.String astring = Device.getReplyForQuery("MEASUREMENT:" + measurement + ":MINIMUM?");
			System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
			
			return value;
		}
		
		public virtual System.String getSource1(System.String measurement) {
			System.String result = Device.getReplyForQuery("MEASUREMENT:" + measurement + ":SOURCE1?");
			return result;
		}
		
		public virtual System.String getSource2(System.String measurement) {
			System.String result = Device.getReplyForQuery("MEASUREMENT:" + measurement + ":SOURCE2?");
			return result;
		}
		
		public virtual System.String getState(System.String measurement) {
			System.String result = Device.getReplyForQuery("MEASUREMENT:" + measurement + ":STATE?");
			return result;
		}
		
		public virtual double getStddev(System.String measurement) {
			System.String astring = Device.getReplyForQuery("MEASUREMENT:" + measurement + ":STDDEV?");
			System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
			
			return value;
		}
		
		public virtual System.String getType(System.String measurement) {
			System.String result = Device.getReplyForQuery("MEASUREMENT:" + measurement + ":TYPE?");
			return result;
		}
		
		public virtual System.String getUnits(System.String measurement) {
			System.String result = Device.getReplyForQuery("MEASUREMENT:" + measurement + ":UNITS?");
			// Units is the only reply here that has its quotes removed; ImmediateUnits returns the
			// raw reply.
			return stripQuotes(result);
		}
		
		public virtual double getValue(System.String measurement) {
			System.String astring = Device.getReplyForQuery("MEASUREMENT:" + measurement + ":VALUE?");
			System.Double value = System.Double.Parse(astring, System.Globalization.CultureInfo.InvariantCulture);
			
			return value;
		}
		
		/// <summary>
		/// The second argument is sent as is; setDelayDirection("MEAS1", "BACKWARDS") sends
		/// "MEASUREMENT:MEAS1:DELAY:DIRECTION BACKWARDS".
		/// </summary>
		public virtual void  setDelayDirection(System.String measurement, System.String direction) {
			Device.send("MEASUREMENT:" + measurement + ":DELAY:DIRECTION " + direction);
		}
		
		/// <summary>
		/// Despite the parameter name, the value here is an edge, for example "FALL" gives
		/// "MEASUREMENT:MEAS1:DELAY:EDGE1 FALL".
		/// </summary>
		public virtual void  setDelayEdge1(System.String measurement, System.String direction) {
			Device.send("MEASUREMENT:" + measurement + ":DELAY:EDGE1 " + direction);
		}
		
		public virtual void  setDelayEdge2(System.String measurement, System.String direction) {
			Device.send("MEASUREMENT:" + measurement + ":DELAY:EDGE2 " + direction);
		}
		
		public virtual void  setSource1(System.String measurement, System.String source) {
			Device.send("MEASUREMENT:" + measurement + ":SOURCE1 " + source);
		}
		
		public virtual void  setSource2(System.String measurement, System.String source) {
			Device.send("MEASUREMENT:" + measurement + ":SOURCE2 " + source);
		}
		
		/// <summary>
		/// The state text goes through unchanged, so verifyProxyCommands passes "ON" and "OFF" and
		/// reads them back through getState.
		/// </summary>
		public virtual void  setState(System.String measurement, System.String state) {
			Device.send("MEASUREMENT:" + measurement + ":STATE " + state);
		}
		
		public virtual void  setType(System.String measurement, System.String type) {
			Device.send("MEASUREMENT:" + measurement + ":TYPE " + type);
		}
		
		/// <summary>
		/// Unlike the ScopeSystemProxy check, this one recalls no setup at the end. The instrument
		/// keeps the last values written: MINMAX method, PERCENT reference levels, statistics OFF
		/// with weighting 3, and MEAS1 typed AREA with sources on CH2 and state OFF.
		/// </summary>
		public virtual void  verifyProxyCommands() {
			System.Console.Out.WriteLine("Begin MeasurementSystemProxy verification");
			
			/*
			* to manually verify the selected measurement's on screen results
			*  are equal to the measurement query responces
			*/
			System.String strResult;
			// One local per reply type is reused across all checks, so each comparison reads the
			// value assigned just before it.
			double result;
			int iResult;
			
			/*
			* NOTE: This force a muxflush, see the setVerbose method call. 
			* The muxflush will change all Overlay MEAS? values to 'NO MEAS'
			*/
			ScopeProxyRegistry SPR = ScopeProxyRegistry.Registry;
			// This call must come before the checks below, because turning verbose off alters the
			// MEAS? values shown on screen.
			SPR.ScopeSystemProxy.setVerbose(false);
			
			result = getCount("MEAS1");
			
			// Each setting is written with two different values in turn, so a getter that kept
			// returning one fixed reply would fail one of the two checks.
			setDelayDirection("MEAS1", "BACKWARDS");
			strResult = getDelayDirection("MEAS1");
			printStringComparisonResultFor("DelayDirection:MEAS1", "BACKWARDS", strResult);
			
			setDelayDirection("MEAS1", "FORWARDS");
			strResult = getDelayDirection("MEAS1");
			printStringComparisonResultFor("DelayDirection:MEAS1", "FORWARDS", strResult);
			
			setDelayEdge1("MEAS1", "FALL");
			strResult = getDelayEdge1("MEAS1");
			printStringComparisonResultFor("DelayEdge1:MEAS1", "FALL", strResult);
			
			setDelayEdge1("MEAS1", "RISE");
			strResult = getDelayEdge1("MEAS1");
			printStringComparisonResultFor("DelayEdge1:MEAS1", "RISE", strResult);
			
			setDelayEdge2("MEAS1", "FALL");
			strResult = getDelayEdge2("MEAS1");
			// This label says DelayEdge1 though the value checked is EDGE2.
			printStringComparisonResultFor("DelayEdge1:MEAS1", "FALL", strResult);
			
			setDelayEdge2("MEAS1", "RISE");
			strResult = getDelayEdge2("MEAS1");
			printStringComparisonResultFor("DelayEdge1:MEAS1", "RISE", strResult);
			
			// Gating goes ON and then OFF, so the run leaves gating off.
			GatingState = "ON";
			
			strResult = GatingState;
			printStringComparisonResultFor("GatingState", "ON", strResult);
			
			GatingState = "OFF";
			
			strResult = GatingState;
			printStringComparisonResultFor("GatingState", "OFF", strResult);
			
			
			// The immediate checks run after the MEAS1 delay checks, but they use separate command
			// paths, so neither group changes what the other reads.
			ImmediateDelayDirection = "BACKWARDS";
			
			strResult = ImmediateDelayDirection;
			printStringComparisonResultFor("ImmediateDelayDirection", "BACKWARDS", strResult);
			
			ImmediateDelayDirection = "FORWARDS";
			
			strResult = ImmediateDelayDirection;
			printStringComparisonResultFor("ImmediateDelayDirection", "FORWARDS", strResult);
			
			ImmediateDelayEdge1 = "FALL";
			
			strResult = ImmediateDelayEdge1;
			printStringComparisonResultFor("ImmediateDelayEdge1", "FALL", strResult);
			
			ImmediateDelayEdge1 = "RISE";
			
			strResult = ImmediateDelayEdge1;
			printStringComparisonResultFor("ImmediateDelayEdge1", "RISE", strResult);
			
			ImmediateDelayEdge2 = "FALL";
			
			strResult = ImmediateDelayEdge2;
			printStringComparisonResultFor("ImmediateDelayEdge2", "FALL", strResult);
			
			ImmediateDelayEdge2 = "RISE";
			
			strResult = ImmediateDelayEdge2;
			printStringComparisonResultFor("ImmediateDelayEdge2", "RISE", strResult);
			
			ImmediateSource1 = "CH2";
			
			strResult = ImmediateSource1;
			printStringComparisonResultFor("ImmediateSource1", "CH2", strResult);
			
			ImmediateSource1 = "CH1";
			
			strResult = ImmediateSource1;
			printStringComparisonResultFor("ImmediateSource1", "CH1", strResult);
			
			ImmediateSource2 = "CH2";
			
			strResult = ImmediateSource2;
			printStringComparisonResultFor("ImmediateSource2", "CH2", strResult);
			
			ImmediateSource2 = "CH1";
			
			strResult = ImmediateSource2;
			printStringComparisonResultFor("ImmediateSource2", "CH1", strResult);
			
			// Ends on "AREA", so the ImmediateUnits and ImmediateValue reads below follow an AREA
			// measurement type.
			ImmediateType = "AMPLITUDE";
			
			strResult = ImmediateType;
			printStringComparisonResultFor("ImmediateTYPE", "AMPLITUDE", strResult);
			
			ImmediateType = "AREA";
			
			strResult = ImmediateType;
			printStringComparisonResultFor("ImmediateTYPE", "AREA", strResult);
			
			
			strResult = ImmediateUnits;
			// The units and value read here are not compared with anything; they are left for a
			// person to check against the screen.
			result = ImmediateValue;
			
			result = getMaximum("MEAS1");
			
			result = getMean("MEAS1");
			
			Method = "HISTOGRAM";
			
			strResult = Method;
			printStringComparisonResultFor("Method", "HISTOGRAM", strResult);
			
			Method = "MINMAX";
			
			strResult = Method;
			printStringComparisonResultFor("Method", "MINMAX", strResult);
			
			result = getMinimum("MEAS1");
			
			ReflevelAbsoluteHigh = 1.234;
			result = ReflevelAbsoluteHigh;
			// 1.01 is handed to the helper as the tolerance for this comparison.
			printDoubleComparisonResultFor("ReflevelAbsoluteHigh", 1.234, result, 1.01);
			
			ReflevelAbsoluteLow = 0.1234;
			result = ReflevelAbsoluteLow;
			printDoubleComparisonResultFor("ReflevelAbsoluteLow", 0.1234, result, 1.01);
			
			ReflevelAbsoluteMid = 0.4567;
			result = ReflevelAbsoluteMid;
			printDoubleComparisonResultFor("ReflevelAbsoluteMid", 0.4567, result, 1.01);
			
			ReflevelAbsoluteMid2 = 0.567;
			result = ReflevelAbsoluteMid2;
			printDoubleComparisonResultFor("ReflevelAbsoluteMid2", 0.567, result, 1.01);
			
			// The absolute levels above are written before the reference method is set at all; the
			// percent levels below are checked only after it is switched to PERCENT.
			ReflevelMethod = "ABSOLUTE";
			
			strResult = ReflevelMethod;
			printStringComparisonResultFor("ReflevelMethod", "ABSOLUTE", strResult);
			
			ReflevelMethod = "PERCENT";
			
			strResult = ReflevelMethod;
			printStringComparisonResultFor("ReflevelMethod", "PERCENT", strResult);
			
			// Repeats the absolute high check; the percent high level is never written or compared
			// here.
			ReflevelAbsoluteHigh = 1.234;
			result = ReflevelAbsoluteHigh;
			printDoubleComparisonResultFor("ReflevelAbsoluteHigh", 1.234, result, 1.01);
			
			// The percent checks reuse the same numbers as the absolute ones: 0.1234, 0.4567 and
			// 0.567, each with 1.01 as the tolerance.
			ReflevelPercentLow = 0.1234;
			result = ReflevelPercentLow;
			printDoubleComparisonResultFor("ReflevelPercentLow", 0.1234, result, 1.01);
			
			ReflevelPercentMid = 0.4567;
			result = ReflevelPercentMid;
			printDoubleComparisonResultFor("ReflevelPercentMid", 0.4567, result, 1.01);
			
			ReflevelPercentMid2 = 0.567;
			result = ReflevelPercentMid2;
			printDoubleComparisonResultFor("ReflevelPercentMid2", 0.567, result, 1.01);
			
			// Source1 and Source2 each go CH1 then CH2, so MEAS1 ends with both sources on CH2.
			setSource1("MEAS1", "CH1");
			strResult = getSource1("MEAS1");
			printStringComparisonResultFor("Source1:MEAS1", "CH1", strResult);
			
			setSource1("MEAS1", "CH2");
			strResult = getSource1("MEAS1");
			printStringComparisonResultFor("Source1:MEAS1", "CH2", strResult);
			
			setSource2("MEAS1", "CH1");
			strResult = getSource2("MEAS1");
			printStringComparisonResultFor("Source2:MEAS1", "CH1", strResult);
			
			setSource2("MEAS1", "CH2");
			strResult = getSource2("MEAS1");
			printStringComparisonResultFor("Source2:MEAS1", "CH2", strResult);
			
			// State is checked ON then OFF, leaving MEAS1 off before the statistics and type
			// checks that follow.
			setState("MEAS1", "ON");
			strResult = getState("MEAS1");
			printStringComparisonResultFor("State:MEAS1", "ON", strResult);
			
			setState("MEAS1", "OFF");
			strResult = getState("MEAS1");
			printStringComparisonResultFor("State:MEAS1", "OFF", strResult);
			
			StatisticsMode = "MINMAX";
			
			strResult = StatisticsMode;
			printStringComparisonResultFor("StatisticsMode", "MINMAX", strResult);
			
			StatisticsMode = "OFF";
			
			strResult = StatisticsMode;
			printStringComparisonResultFor("StatisticsMode", "OFF", strResult);
			
			// The weighting is compared as an int, with no tolerance, against the reply parsed by
			// Int32.Parse.
			StatisticsWeighting = 3;
			
			iResult = StatisticsWeighting;
			printIntComparisonResultFor("StatisticsWeighting", 3, iResult);
			
			result = getStddev("MEAS1");
			
			// MEAS1's type goes AMPLITUDE then AREA, so the getUnits and getValue reads below
			// follow an AREA type.
			setType("MEAS1", "AMPLITUDE");
			strResult = getType("MEAS1");
			printStringComparisonResultFor("Type:MEAS1", "AMPLITUDE", strResult);
			
			setType("MEAS1", "AREA");
			strResult = getType("MEAS1");
			printStringComparisonResultFor("Type:MEAS1", "AREA", strResult);
			
			strResult = getUnits("MEAS1");
			result = getValue("MEAS1");
			
			// Takes a snapshot and then clears it, so nothing is left on screen.
			SnapshotState = "ON";
			SnapshotState = "OFF";
		}
	}
}
