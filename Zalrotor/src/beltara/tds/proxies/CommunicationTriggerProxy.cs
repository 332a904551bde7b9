using System;
using beltara.api.gpib;
using beltara.apps.dso.proxies;



/// <summary>
/// The TRIGgerer.COMM commands set and query the basic specifications for the three types of triggering for communication signals: 
/// pulses, NRZ-coded, and SONET.
/// 
/// Grammar Tree
/// 
///   TRIGger:{ A | B }:COMMunication:AMI:PULSEform? 
///   
///   TRIGger:{ A | B }:COMMunication:AMI:THReshold:{ TWO | ONE | OFf | NULL }?
///   TRIGger:{ A | B }:COMMunication:AMI:THReshold:{ TWO | ONE | OFf | NULL } { Voltage }
///   TRIGger:{ A | B }:COMMunication:BITRate { Rate }
///   TRIGger:{ A | B }:COMMunication:BITRate?
///   TRIGger:{ A | B }:COMMunication:CMI:PULSEform? 
///   TRIGger:{ A | B }:COMMunication:NRZ:PULSEform? 
///   TRIGger:{ A | B }:COMMunication:NRZ:PULSEform { PATTERN1 | PATTERN2 | PATTERN3 | PATTERN4 | ... }
///   TRIGger:{ A | B }:COMMunication:CODe?
///   TRIGger:{ A | B }:COMMunication:CODe { NRZ | AMI | CMI }
///   TRIGger:{ A | B }:COMMunication:SOUrce?
///   TRIGger:{ A | B }:COMMunication:SOUrce { CH1 | CH2 | CH3 | CH4 }
///   TRIGger:{ A | B }:COMMunication:STANDard?
///   TRIGger:{ A | B }:COMMunication:STANDard { CUST | GIGE | ... }
///   TRIGger:{ A | B }:COMmunication:SOUrce:TYPE?
///   TRIGger:{ A | B }:COMmunication:SOUrce:TYPE { CH | EXT | EXT5 }
/// </summary>


namespace beltara.tds.proxies
{
    /// <summary>
    /// Proxy for communication-signal trigger commands. aTrigger is put straight into the header,
    /// so it must name a trigger that the instrument accepts, for example A, B or MAIN as used in
    /// the self-test.
    /// </summary>
    public class CommunicationTriggerProxy : AbstractGpibProxy, beltara.apps.dso.proxies.CommunicationTriggerInterface
        {
	  #region Constructor
	  public CommunicationTriggerProxy(GpibDevice aDevice) 
		{
		  Device = aDevice;
		}	  
	  #endregion
	  #region Command Methods 
	  public virtual String getAmiPulseform(String aTrigger)
		  {
			String form = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":COMMUNICATION:AMI:PULSEFORM?");
			return form;
		 }

	  /// <summary>
	  /// aLevel picks which threshold is queried and forms part of the header. The reply must parse
	  /// as a number, or Double.Parse throws.
	  /// </summary>
	  public virtual double getAmiThreshold(String aTrigger, String aLevel)
		  {
			double level;
			String state;
			String commandString = "TRIGGER:" + aTrigger + ":COMMUNICATION:AMI:THRESHOLD:" + aLevel + "?";
			state = Device.getReplyForQuery(commandString);
			level = System.Double.Parse(state, System.Globalization.CultureInfo.InvariantCulture);
			return level;
		  }

	  /// <summary>
	  /// The reply is parsed with the invariant culture; a reply that is not a number throws.
	  /// </summary>
	  public virtual double getBitRate(String aTrigger)
		  {
			double rateVal;
			String query = ("TRIGGER:" + aTrigger + ":COMMUNICATION:BITRATE?");
			
			String rate = Device.getReplyForQuery(query);
			  rateVal = double.Parse(rate, System.Globalization.CultureInfo.InvariantCulture);
			return rateVal;
		  }

	  public virtual String getCmiPulseform(String aTrigger)
		  {
			String form = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":COMMUNICATION:CMI:PULSEFORM?");
			return form;
	  }

	  public virtual String getCommunicationCode(String aTrigger)
		{
			String code = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":COMMUNICATION:CODE?");
			return code;
	  }

	  public virtual String getCommunicationStandard(String aTrigger)
		  {
			String standard = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":COMMUNICATION:STANDARD?");
			return standard;
	  }

	  public virtual String getNrzPulseform(String aTrigger)
		  {
			String form = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":COMMUNICATION:NRZ:PULSEFORM?");
			return form;
	  }

	  public virtual String getSource(String aTrigger)
		  {
			String channel = Device.getReplyForQuery("TRIGGER:" + aTrigger + ":COMMUNICATION:SOURCE?");
			return channel;
	  }
        /// <summary>
        /// Uses the short mnemonic forms; these are valid because the instrument ignores case and
        /// accepts short forms.
        /// </summary>
        public virtual String getSourceType(String aTrigger){
        String type = Device.getReplyForQuery("TRIGger:" + aTrigger + ":COMMunication:SOUrce:TYPE?");
        return type;
    }

	  public virtual void setAmiPulseform(String aTrigger, String aStandard)
		  {
			String command = "TRIGGER:" + aTrigger + ":COMMUNICATION:AMI:PULSEFORM " + aStandard;
			Device.send(command);
	  }

	  /// <summary>
	  /// aVoltage is formatted with the invariant culture, so the command has a dot decimal in
	  /// every locale.
	  /// </summary>
	  public virtual void setAmiThreshold(String aTrigger, String aLevel, double aVoltage)
		  {
			String commandString = "TRIGGER:" + aTrigger + ":COMMUNICATION:AMI:THRESHOLD:" + aLevel + " " + aVoltage.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Device.send(commandString);
	  }

	  public virtual void setBitRate(String aTrigger, double aRate)
		  {
			String commandString = "TRIGGER:" + aTrigger + ":COMMUNICATION:BITRATE "+ aRate.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Device.send(commandString);
	  }

	  public virtual void setCmiPulseform(String aTrigger, String aStandard)
		  {
			String command = "TRIGGER:" + aTrigger + ":COMMUNICATION:CMI:PULSEFORM " + aStandard;
			Device.send(command);
	  }

	  public virtual void setCommunicationCode(String aTrigger, String aCode)
		  {
			String command = "TRIGGER:" + aTrigger + ":COMMUNICATION:CODE " + aCode;
			Device.send(command);
	  }

	  public virtual void setCommunicationStandard(String aTrigger, String aStandard)
		  {
			String command = "TRIGGER:" + aTrigger + ":COMMUNICATION:STANDARD " + aStandard;
			Device.send(command);
	  }
    
	  public virtual void setNrzPulseform(String aTrigger, String aStandard)
		  {
			String command = "TRIGGER:" + aTrigger + ":COMMUNICATION:NRZ:PULSEFORM " + aStandard;
			Device.send(command);
	  }

	  public virtual void setSource(String aTrigger, String aChannel)
		  {
			String command = "TRIGGER:" + aTrigger + ":COMMUNICATION:SOURCE " + aChannel;
			Device.send(command);
	  }
  public virtual void setSourceType(String aTrigger, String newSourceType){
    String command = "TRIGGER:" + aTrigger + ":COMMunication:SOUrce:TYPE " + newSourceType;
    Device.send(command);
    }
	  #endregion
	  #region Verification Methods
	  /// <summary>
	  /// Self-test for the trigger settings on the MAIN trigger. It leaves the settings at the
	  /// values written here, and source type is not exercised.
	  /// </summary>
	  public virtual void verifyProxyCommands()
		  {
			  System.Console.Out.WriteLine("Begin CommunicationTriggerProxy verification");
			  beltara.apps.dso.proxies.ScopeProxyRegistry proxyRegistry = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry;
			  proxyRegistry.ScopeSystemProxy.setVerbose(false);
			  
			  setAmiPulseform("MAIN", "MINUSONE");
			  String rs = getAmiPulseform("MAIN");
			  // The device returns the short form of MINUSONE, so "MINUSO" is the expected text.
			  printStringComparisonResultFor("AmiPulseform", "MINUSO", rs);

			  setAmiThreshold("MAIN", "HIGH", 1.234);
			  double rvalue = getAmiThreshold("MAIN", "HIGH");
			  printDoubleComparisonResultFor("AmiThreshold", 1.234, rvalue, 1.01);

			  setBitRate("MAIN", 1.345);
			  rvalue = getBitRate("MAIN");
			  printDoubleComparisonResultFor("BitRate", 1.345, rvalue, 1.01);

			  setCmiPulseform("MAIN", "MINUSO");
			  rs = getCmiPulseform("MAIN");
			  printStringComparisonResultFor("CmiPulseform", "MINUSO", rs);

			  setCommunicationCode("MAIN", "CMI");
			  rs = getCommunicationCode("MAIN");
			  printStringComparisonResultFor("CommunicationCode", "CMI", rs);

			  setCommunicationStandard("MAIN", "E3");
			  rs = getCommunicationStandard("MAIN");
			  printStringComparisonResultFor("CommjnicationStandard", "E3", rs);

			  setNrzPulseform("MAIN", "PATTERN3");
			  rs = getNrzPulseform("MAIN");
			  printStringComparisonResultFor("NrzPulseform", "PATTERN3", rs);

			  setSource("MAIN", "CH2");
			  rs = getSource("MAIN");
			  printStringComparisonResultFor("Source", "CH2", rs);
			  System.Console.Out.WriteLine("CommunicationTriggerProxy verification complete\n");

		   }
	    #endregion
    }
}
