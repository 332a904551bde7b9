/*
 * Builds pulse-trigger commands and queries as text and sends them through the GPIB device that
 * the constructor stores in the inherited Device property. Each getter appends "?" to its header,
 * calls getReplyForQuery, and either returns the reply text or parses it as a double with the
 * invariant culture. Each setter appends a space and the value, then calls send without reading
 * any reply. The only state the class uses is Device, and every method depends on it.
 * verifyProxyCommands drives set-then-get pairs against the MAIN trigger and prints each outcome
 * through the base-class comparison helpers.
 */
namespace beltara.tds.proxies
{
	using System;
	
	using AbstractGpibProxy = beltara.apps.dso.proxies.AbstractGpibProxy;
	using GpibDevice = beltara.api.gpib.GpibDevice;
	using PulseTriggerInterface = beltara.apps.dso.proxies.PulseTriggerInterface;
	using ScopeProxyRegistry = beltara.apps.dso.proxies.ScopeProxyRegistry;
	
	/// <summary>
	/// Remote proxy for pulse-trigger settings. Each method builds one command under
	/// TRIGGER:&lt;aTrigger&gt;:PULSE, so aTrigger selects which trigger is addressed, for example
	/// MAIN.
	/// </summary>
	public class PulseTriggerProxy:AbstractGpibProxy, PulseTriggerInterface
	{
		/// <summary>
		/// Every later command and query goes through the device stored here, so a single proxy
		/// instance talks to exactly one instrument.
		/// </summary>
		public PulseTriggerProxy(GpibDevice aDevice)
		{
			Device = aDevice;
		}
		
		/// <summary>
		/// Text getters do no parsing or normalising, so callers see whatever form the instrument
		/// replies in, such as an abbreviated word.
		/// </summary>
		public virtual string getGlitchFilter(string aTrigger)
		{
			string result;
			// aTrigger is inserted verbatim with no validation. A null value becomes an empty
			// segment, giving "TRIGGER::PULSE:...".
			string command = "TRIGGER:" + aTrigger + ":PULSE:GLITCH:FILTER?";
			// The trailing "?" turns the header into a query, so a reply is read back; the
			// matching setter uses the same header with a space and value instead.
			result = Device.getReplyForQuery(command);
			return result;
		}
		
		public virtual string getGlitchPolarity(string aTrigger)
		{
			string result;
			string command = "TRIGGER:" + aTrigger + ":PULSE:GLITCH:POLARITY?";
			result = Device.getReplyForQuery(command);
			return result;
		}
		
		/// <summary>
		/// Numeric getters all share this shape: build the query, read the reply, parse it. For
		/// example, a reply of "1.234" returns 1.234.
		/// </summary>
		public virtual double getGlitchWidth(string aTrigger)
		{
			string result;
			string command = "TRIGGER:" + aTrigger + ":PULSE:GLITCH:WIDTH?";
			result = Device.getReplyForQuery(command);
			// The reply is parsed with the invariant culture. A non-numeric reply throws
			// FormatException to the caller.
			double num = System.Double.Parse(result, System.Globalization.CultureInfo.InvariantCulture);
			return num;
		}
		
		/// <summary>
		/// Returns the current pulse class as text; the self-check expects the short form after
		/// setting it with the full word.
		/// </summary>
		public virtual string getPulseClass(string aTrigger)
		{
			string result;
			string command = "TRIGGER:" + aTrigger + ":PULSE:CLASS?";
			result = Device.getReplyForQuery(command);
			return result;
		}
		
		/// <summary>
		/// Reads the source channel; with source CH3 selected, the reply is compared against "CH3"
		/// directly in the self-check.
		/// </summary>
		public virtual string getPulseSource(string aTrigger)
		{
			string result;
			string command = "TRIGGER:" + aTrigger + ":PULSE:SOURCE?";
			result = Device.getReplyForQuery(command);
			return result;
		}
		
		public virtual string getRuntPolarity(string aTrigger)
		{
			string result;
			string command = "TRIGGER:" + aTrigger + ":PULSE:RUNT:POLARITY?";
			result = Device.getReplyForQuery(command);
			return result;
		}
		
		/// <summary>
		/// For example, getRuntThreshold("MAIN", "LOW") sends
		/// "TRIGGER:MAIN:PULSE:RUNT:THRESHOLD:LOW?" and parses the numeric reply.
		/// </summary>
		public virtual double getRuntThreshold(string aTrigger, string aLevel)
		{
			string result;
			// aLevel names the threshold, for example LOW, and forms the last header segment
			// before the query mark.
			string command = "TRIGGER:" + aTrigger + ":PULSE:RUNT:THRESHOLD:" + aLevel + "?";
			result = Device.getReplyForQuery(command);
			double num = System.Double.Parse(result, System.Globalization.CultureInfo.InvariantCulture);
			return num;
		}
		
		public virtual string getRuntWhen(string aTrigger)
		{
			string result;
			string command = "TRIGGER:" + aTrigger + ":PULSE:RUNT:WHEN?";
			result = Device.getReplyForQuery(command);
			return result;
		}
		
		public virtual double getRuntWidth(string aTrigger)
		{
			string result;
			string command = "TRIGGER:" + aTrigger + ":PULSE:RUNT:WIDTH?";
			result = Device.getReplyForQuery(command);
			double num = System.Double.Parse(result, System.Globalization.CultureInfo.InvariantCulture);
			return num;
		}
		
		/// <summary>
		/// Sends "TRIGGER:&lt;aTrigger&gt;:PULSE:SLEWRATE:DELTATIME?" and parses the reply, which
		/// the self-check compares against the 0.012 it wrote.
		/// </summary>
		public virtual double getSlewrateDeltaTime(string aTrigger)
		{
			string result;
			string command = "TRIGGER:" + aTrigger + ":PULSE:SLEWRATE:DELTATIME?";
			result = Device.getReplyForQuery(command);
			double num = System.Double.Parse(result, System.Globalization.CultureInfo.InvariantCulture);
			return num;
		}
		
		public virtual string getSlewratePolarity(string aTrigger)
		{
			string result;
			string command = "TRIGGER:" + aTrigger + ":PULSE:SLEWRATE:POLARITY?";
			result = Device.getReplyForQuery(command);
			return result;
		}
		
		/// <summary>
		/// Mirrors getRuntThreshold but under the SLEWRATE branch, so the same aLevel words form
		/// the last header segment.
		/// </summary>
		public virtual double getSlewrateThreshold(string aTrigger, string aLevel)
		{
			string result;
			string command = "TRIGGER:" + aTrigger + ":PULSE:SLEWRATE:THRESHOLD:" + aLevel + "?";
			result = Device.getReplyForQuery(command);
			double num = System.Double.Parse(result, System.Globalization.CultureInfo.InvariantCulture);
			return num;
		}
		
		public virtual string getSlewrateWhen(string aTrigger)
		{
			string result;
			string command = "TRIGGER:" + aTrigger + ":PULSE:SLEWRATE:WHEN?";
			result = Device.getReplyForQuery(command);
			return result;
		}
		
		public virtual string getTimeoutPolarity(string aTrigger)
		{
			string result;
			string command = "TRIGGER:" + aTrigger + ":PULSE:TIMEOUT:POLARITY?";
			result = Device.getReplyForQuery(command);
			return result;
		}
		
		/// <summary>
		/// Parses the timeout time reply with the invariant culture, matching the formatting used
		/// by setTimeoutTime.
		/// </summary>
		public virtual double getTimeoutTime(string aTrigger)
		{
			string result;
			string command = "TRIGGER:" + aTrigger + ":PULSE:TIMEOUT:TIME?";
			result = Device.getReplyForQuery(command);
			double num = System.Double.Parse(result, System.Globalization.CultureInfo.InvariantCulture);
			return num;
		}
		
		/// <summary>
		/// Unlike the threshold getters, there is no fixed THRESHOLD segment here; the limit word
		/// directly follows WIDTH.
		/// </summary>
		public virtual double getWidthLimit(string aTrigger, string aLimit)
		{
			string result;
			// aLimit is the header segment itself, for example LOWLIMIT, giving
			// "TRIGGER:MAIN:PULSE:WIDTH:LOWLIMIT?".
			string command = "TRIGGER:" + aTrigger + ":PULSE:WIDTH:" + aLimit + "?";
			result = Device.getReplyForQuery(command);
			double num = System.Double.Parse(result, System.Globalization.CultureInfo.InvariantCulture);
			return num;
		}
		
		public virtual string getWidthPolarity(string aTrigger)
		{
			string result;
			string command = "TRIGGER:" + aTrigger + ":PULSE:WIDTH:POLARITY?";
			result = Device.getReplyForQuery(command);
			return result;
		}
		
		public virtual string getWidthWhen(string aTrigger)
		{
			string result;
			string command = "TRIGGER:" + aTrigger + ":PULSE:WIDTH:WHEN?";
			result = Device.getReplyForQuery(command);
			return result;
		}
		
		/// <summary>
		/// Setters follow one shape: header, a single space, then the argument. String arguments
		/// such as aSelection are appended verbatim, so their spelling and case reach the
		/// instrument unchanged.
		/// </summary>
		public virtual void  setGlitchFilter(string aTrigger, string aSelection)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:GLITCH:FILTER " + aSelection;
			// send reads no reply, so this call does not confirm that the setting took effect; the
			// self-check reads values back for that.
			Device.send(command);
		}
		
		public virtual void  setGlitchPolarity(string aTrigger, string aSelection)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:GLITCH:POLARITY " + aSelection;
			Device.send(command);
		}
		
		public virtual void  setGlitchWidth(string aTrigger, double aTimeInSeconds)
		{
			// aTimeInSeconds is formatted with the invariant culture. For example, 1.234 is sent as
			// "TRIGGER:MAIN:PULSE:GLITCH:WIDTH 1.234".
			string command = "TRIGGER:" + aTrigger + ":PULSE:GLITCH:WIDTH " + aTimeInSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Device.send(command);
		}
		
		public virtual void  setPulseClass(string aTrigger, string aClass)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:CLASS " + aClass;
			Device.send(command);
		}
		
		/// <summary>
		/// For example, aChannel "CH3" on trigger MAIN sends "TRIGGER:MAIN:PULSE:SOURCE CH3".
		/// </summary>
		public virtual void  setPulseSource(string aTrigger, string aChannel)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:SOURCE " + aChannel;
			Device.send(command);
		}
		
		public virtual void  setRuntPolarity(string aTrigger, string aSelection)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:RUNT:POLARITY " + aSelection;
			Device.send(command);
		}
		
		public virtual void  setRuntThreshold(string aTrigger, string aLevel, double aVoltage)
		{
			// The level segment and the value are separated by a single space. For example, LOW
			// and 1.012 give "...RUNT:THRESHOLD:LOW 1.012".
			string command = "TRIGGER:" + aTrigger + ":PULSE:RUNT:THRESHOLD:" + aLevel + " " + aVoltage.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Device.send(command);
		}
		
		public virtual void  setRuntThresholdsToStandard(string aTrigger, string aStandardVoltage)
		{
			// Uses the fixed BOTH segment so one command sets both thresholds. aStandardVoltage is
			// passed through as text, not as a number.
			string command = "TRIGGER:" + aTrigger + ":PULSE:RUNT:THRESHOLD:BOTH " + aStandardVoltage;
			Device.send(command);
		}
		
		public virtual void  setRuntWhen(string aTrigger, string aLogicValue)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:RUNT:WHEN " + aLogicValue;
			Device.send(command);
		}
		
		/// <summary>
		/// Formatting with the invariant culture keeps a dot as the decimal separator under any
		/// current culture; for example, 0.012 is sent as "...RUNT:WIDTH 0.012".
		/// </summary>
		public virtual void  setRuntWidth(string aTrigger, double aTimeInSeconds)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:RUNT:WIDTH " + aTimeInSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Device.send(command);
		}
		
		public virtual void  setSlewrateDeltaTime(string aTrigger, double aTimeInSeconds)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:SLEWRATE:DELTATIME " + aTimeInSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Device.send(command);
		}
		
		public virtual void  setSlewratePolarity(string aTrigger, string aSelection)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:SLEWRATE:POLARITY " + aSelection;
			Device.send(command);
		}
		
		/// <summary>
		/// Same layout as setRuntThreshold: the level segment, one space, then the
		/// invariant-formatted voltage.
		/// </summary>
		public virtual void  setSlewrateThreshold(string aTrigger, string aLevel, double aVoltage)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:SLEWRATE:THRESHOLD:" + aLevel + " " + aVoltage.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Device.send(command);
		}
		
		/// <summary>
		/// Like setRuntThresholdsToStandard, this uses the fixed BOTH segment and passes the
		/// voltage through as text without reformatting it.
		/// </summary>
		public virtual void  setSlewrateThresholdsToStandard(string aTrigger, string aStandardVoltage)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:SLEWRATE:THRESHOLD:BOTH " + aStandardVoltage;
			Device.send(command);
		}
		
		public virtual void  setSlewrateWhen(string aTrigger, string aSelection)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:SLEWRATE:WHEN " + aSelection;
			Device.send(command);
		}
		
		public virtual void  setTimeoutPolarity(string aTrigger, string aSelection)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:TIMEOUT:POLARITY " + aSelection;
			Device.send(command);
		}
		
		public virtual void  setTimeoutTime(string aTrigger, double aTimeInSeconds)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:TIMEOUT:TIME " + aTimeInSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Device.send(command);
		}
		
		/// <summary>
		/// For example, aLimit "LOWLIMIT" with 0.012 sends "TRIGGER:MAIN:PULSE:WIDTH:LOWLIMIT
		/// 0.012".
		/// </summary>
		public virtual void  setWidthLimit(string aTrigger, string aLimit, double aTimeInSeconds)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:WIDTH:" + aLimit + " " + aTimeInSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Device.send(command);
		}
		
		public virtual void  setWidthPolarity(string aTrigger, string aSelection)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:WIDTH:POLARITY " + aSelection;
			Device.send(command);
		}
		
		public virtual void  setWidthWhen(string aTrigger, string aSelection)
		{
			string command = "TRIGGER:" + aTrigger + ":PULSE:WIDTH:WHEN " + aSelection;
			Device.send(command);
		}

		/// <summary>
		/// Self-check against the MAIN trigger. Each step writes a setting and then reads it back.
		/// Expected strings are the short forms passed to the comparison helper, for example "REJ"
		/// for REJECT.
		/// </summary>
		public virtual void verifyProxyCommands()
		{
			// The start and end banners bracket the comparison lines this method prints.
			System.Console.Out.WriteLine("Begin PulseTriggerProxy verification");
			
			string scopeValue;
			double dvalue;

			// Fetches the shared registry so that the system proxy's output can be adjusted before
			// the checks run.
			ScopeProxyRegistry registry = ScopeProxyRegistry.Registry;
			// Verbose output from the system proxy is switched off so that only the comparison
			// lines appear between the banners.
			registry.ScopeSystemProxy.setVerbose(false);

			//    'Glitch trigger settings'
			
			setGlitchFilter("MAIN", "REJECT");
			// Each read directly follows its write, so the value compared is the instrument's view
			// of the setting just sent.
			scopeValue = getGlitchFilter("MAIN");
			printStringComparisonResultFor("GlitchFilter", "REJ", scopeValue);

			setGlitchPolarity("MAIN", "EITHER");
			scopeValue = getGlitchPolarity("MAIN");
			printStringComparisonResultFor("GlitchPolarity", "EIT", scopeValue);
			
			setGlitchWidth("MAIN", 1.234);
			dvalue = getGlitchWidth("MAIN");
			// Numeric checks hand the written value, the read-back value and 1.01 to the
			// base-class helper; the same 1.01 is used for every numeric check in this method.
			printDoubleComparisonResultFor("GlitchWidth", 1.234, dvalue, 1.01);

			//      'Pulse class for a pulse trigger'
			setPulseClass("MAIN", "SLEWRATE");
			// The read-back is compared to the short form "SLEWR" rather than the full word that
			// was sent.
			scopeValue = getPulseClass("MAIN");
			printStringComparisonResultFor("PulseClass", "SLEWR", scopeValue);
					
			// CH3 is already short, so the expected string matches the value written.
			setPulseSource("MAIN", "CH3");
			scopeValue = getPulseSource("MAIN");
			printStringComparisonResultFor("PulseSource", "CH3", scopeValue);
			
			setRuntPolarity("MAIN", "EITHER");
			scopeValue = getRuntPolarity("MAIN");
			printStringComparisonResultFor("RuntPolarity", "EIT", scopeValue);

			
			// The threshold named LOW is written through the RUNT branch and then read back from
			// the same branch.
			setRuntThreshold("MAIN", "LOW", 1.012);
			dvalue = getRuntThreshold("MAIN", "LOW");
			printDoubleComparisonResultFor("RuntThreshold", 1.012, dvalue, 1.01);

			// WIDERTHAN is expected back in the short form "WIDER".
			setRuntWhen("MAIN", "WIDERTHAN");
			scopeValue = getRuntWhen("MAIN");
			printStringComparisonResultFor("RuntWhen", "WIDER", scopeValue);
			
			// This repeats the LOW runt threshold check with the same value, so the printout shows
			// the same comparison twice.
			setRuntThreshold("MAIN", "LOW", 1.012);
			dvalue = getRuntThreshold("MAIN", "LOW");
			printDoubleComparisonResultFor("RuntThreshold", 1.012, dvalue, 1.01);

			// Delta time is written as 0.012 and read back from the SLEWRATE branch.
			setSlewrateDeltaTime("MAIN", 0.012);
			dvalue = getSlewrateDeltaTime("MAIN");
			printDoubleComparisonResultFor("SlewrateDeltaTime", 0.012, dvalue, 1.01);

			setSlewratePolarity("MAIN", "EITHER");
			scopeValue = getSlewratePolarity("MAIN");
			printStringComparisonResultFor("SlewratePolarity", "EIT", scopeValue);
			
			setSlewrateThreshold("MAIN", "LOW", 1.012);
			dvalue = getSlewrateThreshold("MAIN", "LOW");
			printDoubleComparisonResultFor("SlewrateThreshold", 1.012, dvalue, 1.01);
			
			// SLOWERTHAN is expected back in the short form "SLOWER".
			setSlewrateWhen("MAIN", "SLOWERTHAN");
			scopeValue = getSlewrateWhen("MAIN");
			printStringComparisonResultFor("SlewrateWhen", "SLOWER", scopeValue);
			
			// STAYSLOW is expected back in the short form "STAYSL".
			setTimeoutPolarity("MAIN", "STAYSLOW");
			scopeValue = getTimeoutPolarity("MAIN");
			printStringComparisonResultFor("TimeoutPolarity", "STAYSL", scopeValue);
			
			// Uses the same 0.012 as the slew-rate delta time, written under the TIMEOUT branch.
			setTimeoutTime("MAIN", 0.012);
			dvalue = getTimeoutTime("MAIN");
			printDoubleComparisonResultFor("TimeoutTime", 0.012, dvalue, 1.01);
			
			setWidthLimit("MAIN", "LOWLIMIT", 0.012);
			dvalue = getTimeoutTime("MAIN");
			printDoubleComparisonResultFor("WidthLimit", 0.012, dvalue, 1.01);
			
			// NEGATIVE is expected back as "NEGA" and OUTSIDE as "OUT"; each expected short form
			// is passed to the helper exactly as written here.
			setWidthPolarity("MAIN", "NEGATIVE");
			scopeValue = getWidthPolarity("MAIN");
			printStringComparisonResultFor("WidthPolarity", "NEGA", scopeValue);
			
			setWidthWhen("MAIN", "OUTSIDE");
			scopeValue = getWidthWhen("MAIN");
			printStringComparisonResultFor("WidthWhen", "OUT", scopeValue);
			
			// The trailing "\n" leaves a blank line after this section of output.
			System.Console.Out.WriteLine("PulseTriggerProxy verification complete\n");
		}
	}
}
