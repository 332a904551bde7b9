using System;
using beltara.apps.dso.proxies;
using GpibDevice = beltara.api.gpib.GpibDevice;
namespace beltara.tds.proxies
{
	
/// <summary> Provides the GPIB commands for the LogicTrigger.
/// 
/// Used for either a real scope or a simulated scope.
/// 
/// </summary>
	public class LogicTriggerProxy:AbstractGpibProxy, LogicTriggerInterface
	{
		
		/// <summary> Constructs a LogicTriggerProxy to communicate with the specified scope.
		/// 
		/// </summary>
		/// <param name="aDevice">the scope that will accept the GPIB commands
		/// </param>
		public LogicTriggerProxy(GpibDevice aDevice)
		{
			// Every command below is sent as "TRIGGER:<aTrigger>:LOGIC:..." to this device.
			// aTrigger and the other strings are inserted as given, without checks.
			Device = aDevice;
		}
		
		/// <summary> Gets the Logic Class of the specified Trigger.
		/// 
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <returns> STATE or PATTERN
		/// </returns>
		public virtual System.String getLogicClass(System.String aTrigger)
		{
			// This is a query: the trailing "?" makes the device return a reply instead of
			// applying a setting.
			System.String response = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":LOGIC:" + "CLASS?");
			return response;
		}
		
		/// <summary> Gets the Logic Function of the specified Trigger.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <returns> In a PATTERN, the logic function is one of NOTAND, AND, OR, NOTOR
		/// </returns>
		public virtual System.String getLogicFunction(System.String aTrigger)
		{
			System.String response = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":LOGIC:" + "FUNCTION?");
			return response;
		}
		
		/// <summary> Gets the Logic Input for the specified trigger.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="aChannel">the channel (for example CH1)
		/// </param>
		/// <returns> the Trigger logic input for current Trigger class
		/// </returns>
		public virtual System.String getLogicInput(System.String aTrigger, System.String aChannel)
		{
			// Queries "TRIGGER:MAIN:LOGIC:INPUT:CH1?" when aTrigger is "MAIN" and aChannel is
			// "CH1".
			System.String response = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":LOGIC:" + "INPUT:" + aChannel + "?");
			return response;
		}
		
		/// <summary> Gets the Logic Threshold for the specified source.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (probably MAIN or AUXILIARY)
		/// </param>
		/// <param name="aChannel">the channel (for example CH1 )
		/// </param>
		/// <returns> the threshold - on which logic pattern changes from LOW to HIGH
		/// </returns>
		public virtual double getLogicThreshold(System.String aTrigger, System.String aChannel)
		{
			System.String response = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":LOGIC:" + "THRESHOLD:" + aChannel + "?");
			// The reply is parsed with the invariant culture. A reply that is not a number makes
			// Double.Parse throw FormatException.
			double value_Renamed = System.Double.Parse(response, System.Globalization.CultureInfo.InvariantCulture);
			return value_Renamed;
		}
		
		/// <summary> Gets the Pattern Ch4 Input.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <returns> the input Ch4 for the Pattern class
		/// </returns>
		public virtual System.String getPatternCh4Input(System.String aTrigger)
		{
			// Only CH4 has its own pattern input query here; the other channels go through
			// getLogicInput.
			System.String response = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":LOGIC:" + "PATTERN:" + "INPUT:" + "CH4?");
			return response;
		}
		
		/// <summary> Gets the Pattern When for the specified trigger.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (probably MAIN or AUXILIARY)
		/// </param>
		/// <returns> Trigger on Time in a Pattern
		/// </returns>
		public virtual System.String getPatternWhen(System.String aTrigger)
		{
			System.String response = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":LOGIC:" + "PATTERN:" + "WHEN?");
			return response;
		}
		
		/// <summary> Gets the Pattern When Limit Value for the specified limit (TRUE, EVENTUALLY,
		/// LESSLIMIT, MORELIMIT, BETWEEN, OUTSIDE, FALSE, LESSTHAN, MORETHAN)
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="aLimit">one of ( TRUE, EVENTUALLY, LESSLIMIT, MORELIMIT, BETWEEN,
		/// OUTSIDE, FALSE, LESSTHAN, or MORETHAN)
		/// </param>
		/// <returns> value for the PatternWhen limit
		/// </returns>
		public virtual double getPatternWhenLimit(System.String aTrigger, System.String aLimit)
		{
			System.String response = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":LOGIC:" + "PATTERN:" + "WHEN:" + aLimit + "?");
			// The reply is parsed with the invariant culture, and a non-numeric reply throws
			// FormatException.
			double value_Renamed = System.Double.Parse(response, System.Globalization.CultureInfo.InvariantCulture);
			return value_Renamed;
		}
		
		/// <summary> Gets the Setup and Hold clock edge.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <returns> first Clock edge in a Setup and Hold Trigger
		/// </returns>
		public virtual System.String getSetupAndHoldClockEdge(System.String aTrigger)
		{
			System.String response = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":LOGIC:" + "SETHOLD:" + "CLOCK:" + "EDGE?");
			return response;
		}
		
		/// <summary> Gets the Setup and Hold Level for the clock edge or data.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="aSource">the sourcetype: CLOCK or DATA
		/// </param>
		/// <returns> the threshold voltage for the specified source type
		/// </returns>
		public virtual double getSetupAndHoldLevel(System.String aTrigger, System.String aSource)
		{
			// aSource fills the node before ":LEVEL?". For example, "CLOCK" gives
			// "TRIGGER:MAIN:LOGIC:SETHOLD:CLOCK:LEVEL?".
			System.String response = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":LOGIC:" + "SETHOLD:" + aSource + ":LEVEL?");
			double value_Renamed = System.Double.Parse(response, System.Globalization.CultureInfo.InvariantCulture);
			return value_Renamed;
		}
		
		/// <summary> Gets the Setup and Hold source for the clock edge or data.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="aSource">the sourcetype: CLOCK or DATA
		/// </param>
		/// <returns> the source channel for the specified source type
		/// </returns>
		public virtual System.String getSetupAndHoldSource(System.String aTrigger, System.String aSource)
		{
			System.String response = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":LOGIC:" + "SETHOLD:" + aSource + ":SOURCE?");
			return response;
		}
		
		/// <summary> Gets the Setup and Hold Time for a specified attribute.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="anAttribute">choices are CLOCK, DATA, HOLDTIME
		/// </param>
		/// <returns> the Setup and Hold Time
		/// </returns>
		public virtual double getSetupAndHoldTime(System.String aTrigger, System.String anAttribute)
		{
			// Unlike the level and source queries, the attribute is the last node, so "HOLDTIME"
			// gives "...:SETHOLD:HOLDTIME?".
			System.String response = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":LOGIC:" + "SETHOLD:" + anAttribute + "?");
			// The reply is parsed with the invariant culture, and a non-numeric reply throws
			// FormatException.
			double value_Renamed = System.Double.Parse(response, System.Globalization.CultureInfo.InvariantCulture);
			return value_Renamed;
		}
		
		/// <summary> Gets the State Ch4 Input for the specified trigger.  Used if Logic Class is STATE.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <returns> STATE Ch4
		/// </returns>
		public virtual System.String getStateCh4Input(System.String aTrigger)
		{
			System.String response = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":LOGIC:" + "STATE:" + "INPUT:" + "CH4?");
			return response;
		}
		
		/// <summary> Gets the State When for the specified trigger.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <returns> the name of the trigger (usually MAIN or AUXILIARY)
		/// </returns>
		public virtual System.String getStateWhen(System.String aTrigger)
		{
			System.String response = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":LOGIC:" + "STATE:" + "WHEN?");
			return response;
		}
		
		/// <summary> Sets the Logic Class for the specified trigger.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="aClass">the Class (usually STATE or PATTERN)
		/// </param>
		public virtual void  setLogicClass(System.String aTrigger, System.String aClass)
		{
			// A single space separates the header from the argument. For example,
			// "TRIGGER:MAIN:LOGIC:CLASS STATE".
			System.String command = "TRIGGER:" + aTrigger + ":LOGIC:" + "CLASS " + aClass;
			Device.send(command);
		}
		
		/// <summary> Sets the Logic Function for the specified trigger.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="aFunction">the Logic Function (in a PATTERN, one of NOTAND, AND, OR, NOTOR)
		/// </param>
		public virtual void  setLogicFunction(System.String aTrigger, System.String aFunction)
		{
			System.String command = "TRIGGER:" + aTrigger + ":LOGIC:" + "FUNCTION " + aFunction;
			Device.send(command);
		}
		
		/// <summary> Sets the Logic Input for the specified trigger.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="aChannel">the channel (CH1,CH2,CH3 or CH4)
		/// </param>
		/// <param name="aLogicValue">the logic value (either "LOW", "HIGH", or "X")
		/// </param>
		public virtual void  setLogicInput(System.String aTrigger, System.String aChannel, System.String aLogicValue)
		{
			System.String command = "TRIGGER:" + aTrigger + ":LOGIC:" + "INPUT:" + aChannel + " " + aLogicValue;
			Device.send(command);
		}
		
		/// <summary> Sets the Logic Threshold for the specified trigger.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="aChannel">the channel (CH1,CH2,CH3 or CH4)
		/// </param>
		/// <param name="aVoltage">the logic threshold voltage for the specified channel
		/// </param>
		public virtual void  setLogicThreshold(System.String aTrigger, System.String aChannel, double aVoltage)
		{
			// The voltage is turned into text with the invariant culture.
			System.String command = "TRIGGER:" + aTrigger + ":LOGIC:" + "THRESHOLD:" + aChannel + " " + aVoltage.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Device.send(command);
		}
		
		/// <summary> Sets the Pattern Ch4 Input for the specified trigger.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="aLogicValue">valid values are LOW, HIGH, or X
		/// </param>
		public virtual void  setPatternCh4Input(System.String aTrigger, System.String aLogicValue)
		{
			System.String command = "TRIGGER:" + aTrigger + ":LOGIC:" + "PATTERN:" + "INPUT:" + "CH4 " + aLogicValue;
			Device.send(command);
		}
		
		/// <summary> Sets the Pattern When for the specified trigger.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="aLogicValue">valid values are TRUE, EVENTUALLY, LESSLIMIT,
		/// MORELIMIT, BETWEEN, OUTSIDE, FALSE, LESSTHAN, MORETHAN
		/// </param>
		public virtual void  setPatternWhen(System.String aTrigger, System.String aLogicValue)
		{
			System.String command = "TRIGGER:" + aTrigger + ":LOGIC:" + "PATTERN:" + "WHEN " + aLogicValue;
			Device.send(command);
		}
		
		/// <summary> Sets the Pattern When Limit Value for the specified trigger.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="aLimit">valid values are TRUE, EVENTUALLY, LESSLIMIT, MORELIMIT, BETWEEN,
		/// OUTSIDE, FALSE, LESSTHAN, MORETHAN
		/// </param>
		/// <param name="aTimeInSeconds">time limit (accurate to scope's horizontal resolution)
		/// </param>
		public virtual void  setPatternWhenLimit(System.String aTrigger, System.String aLimit, double aTimeInSeconds)
		{
			// The time is turned into text with the invariant culture. For example, 0.0123 is
			// sent as "0.0123" in every locale.
			System.String command = "TRIGGER:" + aTrigger + ":LOGIC:" + "PATTERN:" + "WHEN:" + aLimit + " " + aTimeInSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Device.send(command);
		}
		
		/// <summary> Sets the Setup and Hold Clock Edge for the specified trigger.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="aValue">Valid values are RISE and FALL
		/// </param>
		public virtual void  setSetupAndHoldClockEdge(System.String aTrigger, System.String aValue)
		{
			System.String command = "TRIGGER:" + aTrigger + ":LOGIC:" + "SETHOLD:" + "CLOCK:" + "EDGE " + aValue;
			Device.send(command);
		}
		
		/// <summary> Sets the Setup and Hold Level for a specified source (clock edge or data).
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="aSource">the sourcetype: CLOCK or DATA
		/// </param>
		/// <param name="aVoltage">the setup and hold threshold voltage for the specified source
		/// </param>
		public virtual void  setSetupAndHoldLevel(System.String aTrigger, System.String aSource, double aVoltage)
		{
			// The voltage is formatted with the invariant culture when it is concatenated.
			System.String command = "TRIGGER:" + aTrigger + ":LOGIC:" + "SETHOLD:" + aSource + ":LEVEL " + aVoltage.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Device.send(command);
		}
		
		/// <summary> Sets the Setup and Hold Source of the clock edge or data.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="anAttribute">[CLOCK,DATA]
		/// </param>
		/// <param name="aChannel">the channel (CH1,CH2,CH3 or CH4)
		/// </param>
		public virtual void  setSetupAndHoldSource(System.String aTrigger, System.String anAttribute, System.String aChannel)
		{
			System.String command = "TRIGGER:" + aTrigger + ":LOGIC:" + "SETHOLD:" + anAttribute + ":SOURCE " + aChannel;
			Device.send(command);
		}
		
		/// <summary> Sets the Setup and Hold Thresholds to the Standard Setting for a 
		/// specified source (clock edge, data, or holdtime).  The default setting of 
		/// these pseudo objects is NULL.	There is no way to clear or "unsetthreshold" 
		/// these objects.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="anAttribute">the sourcetype:  CLOCK or DATA
		/// </param>
		/// <param name="aStandardVoltage">the setup and hold threshold voltage for 
		/// the specified source
		/// </param>
		public virtual void  setSetupAndHoldThresholdsToStandard(System.String aTrigger, System.String anAttribute, System.String aStandardVoltage)
		{
			// This sends the same LEVEL command as setSetupAndHoldLevel, but the argument is
			// passed as text without being converted.
			System.String command = "TRIGGER:" + aTrigger + ":LOGIC:" + "SETHOLD:" + anAttribute + ":LEVEL " + aStandardVoltage;
			Device.send(command);
		}
		
		/// <summary> Sets the Setup and Hold Time for the specified trigger.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="anAttribute">the attribute [CLOCK, DATA, HOLDTIME]
		/// </param>
		/// <param name="aTimeInSeconds">the setup and hold time in seconds (accurate to scope resolution)
		/// </param>
		public virtual void  setSetupAndHoldTime(System.String aTrigger, System.String anAttribute, double aTimeInSeconds)
		{
			// The attribute is the last header node, followed by the time formatted with the
			// invariant culture.
			System.String command = "TRIGGER:" + aTrigger + ":LOGIC:" + "SETHOLD:" + anAttribute + " " + aTimeInSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Device.send(command);
		}
		
		/// <summary> Sets the State Ch4 Input for the specified trigger.  This only applies when the 
		/// Logic Class is STATE, since in a PATTERN trigger, all the channels are used..
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="aLogicValue">valid values are LOW, HIGH, FALL, RISE, or X
		/// </param>
		public virtual void  setStateCh4Input(System.String aTrigger, System.String aLogicValue)
		{
			System.String command = "TRIGGER:" + aTrigger + ":LOGIC:" + "STATE:" + "INPUT:" + "CH4 " + aLogicValue;
			Device.send(command);
		}
		
		/// <summary> Sets the State When for the specified trigger.
		/// 
		/// </summary>
		/// <param name="aTrigger">the name of the trigger (usually MAIN or AUXILIARY)
		/// </param>
		/// <param name="aLogicValue">valid values are TRUE, FALSE
		/// </param>
		public virtual void  setStateWhen(System.String aTrigger, System.String aLogicValue)
		{
			System.String command = "TRIGGER:" + aTrigger + ":LOGIC:" + "STATE:" + "WHEN " + aLogicValue;
			Device.send(command);
		}
		
		/// <summary> Outputs to stdout the result of verifying tests for each of the proxy's
		/// command.
		/// </summary>
		public virtual void  verifyProxyCommands()
		{
			System.Console.Out.WriteLine("Begin LogicTriggerProxy verification");
			System.String aResult;
			double aNumber;
			
			// Verbose output is turned off before the checks so that only the comparison results
			// are printed.
			ScopeProxyRegistry.Registry.ScopeSystemProxy.setVerbose(false);
			
			// Each step sets a value and reads it straight back, so the steps run on the scope in
			// this order and change its live trigger setup.
			setLogicClass("MAIN", "STATE");
			aResult = getLogicClass("MAIN");
			printStringComparisonResultFor("LogicClass", "STATE", aResult);
			
			setLogicFunction("MAIN", "NAND");
			aResult = getLogicFunction("MAIN");
			// The expected strings here are the reply forms that are compared, which can differ
			// from the word that was sent (for example "NAN", "LESST", "FALS").
			printStringComparisonResultFor("LogicFunction", "NAN", aResult);
			
			setLogicInput("MAIN", "CH1", "X");
			aResult = getLogicInput("MAIN", "CH1");
			printStringComparisonResultFor("LogicInput", "X", aResult);
			
			setLogicThreshold("MAIN", "CH2", 1.234);
			aNumber = getLogicThreshold("MAIN", "CH2");
			printDoubleComparisonResultFor("LogicThreshold", 1.234, aNumber, 1.01);
			
			setPatternCh4Input("MAIN", "LOW");
			aResult = getPatternCh4Input("MAIN");
			printStringComparisonResultFor("PatternCh4Input", "LOW", aResult);
			
			setPatternWhen("MAIN", "LESSTHAN");
			aResult = getPatternWhen("MAIN");
			printStringComparisonResultFor("PatternWhen", "LESST", aResult);
			
			setPatternWhenLimit("MAIN", "LESSLIMIT", .0123);
			aNumber = getPatternWhenLimit("MAIN", "LESSLIMIT");
			printDoubleComparisonResultFor("PatternWhenLimit", .0123, aNumber, 1.01);
			
			setSetupAndHoldClockEdge("MAIN", "FALL");
			aResult = getSetupAndHoldClockEdge("MAIN");
			printStringComparisonResultFor("SetupAndHoldClockEdge", "FALL", aResult);
			
			setSetupAndHoldLevel("MAIN", "CLOCK", .0123);
			aNumber = getSetupAndHoldLevel("MAIN", "CLOCK");
			printDoubleComparisonResultFor("SetupAndHoldLevel", .0123, aNumber, 1.01);
			
			setSetupAndHoldSource("MAIN", "DATA", "CH3");
			aResult = getSetupAndHoldSource("MAIN", "DATA");
			printStringComparisonResultFor("SetupAndHoldSource", "CH3", aResult);
			
			setSetupAndHoldTime("MAIN", "HOLDTIME", .0123);
			aNumber = getSetupAndHoldTime("MAIN", "HOLDTIME");
			printDoubleComparisonResultFor("SetupAndHoldTime", .0123, aNumber, 1.01);
			
			setStateCh4Input("MAIN", "FALL");
			aResult = getStateCh4Input("MAIN");
			printStringComparisonResultFor("StateCh4Input", "FALL", aResult);
			
			setStateWhen("MAIN", "FALSE");
			aResult = getStateWhen("MAIN");
			printStringComparisonResultFor("StateWhen", "FALS", aResult);
			
			System.Console.Out.WriteLine("LogicTriggerProxy verification complete\n");
		}
	}
}
