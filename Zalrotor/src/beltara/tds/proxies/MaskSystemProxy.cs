/*
 * Maps the mask-group settings and queries onto text commands that go to the GPIB device given at
 * construction. Each setter builds a command string and sends it. Each getter sends a query and
 * then does one of three things with the reply: returns the string as it is, parses it with the
 * invariant culture, or compares it with accepted true tokens. Nothing is cached, so every
 * property access is a round trip to the device, and TBPosition makes two. Several settings use
 * separate members for reading and writing, such as MaskDisplayed and MaskDisplay.
 */
using System;

using beltara.api.gpib;
using beltara.apps.dso.proxies;

namespace beltara.tds.proxies
{
	
	/// <summary>  Proxy for the commands in the Mask Group.
	/// 
	/// 
	/// 
	/// </summary>
	public class MaskSystemProxy:AbstractGpibProxy, MaskSystemInterface
	{
		virtual public string AutosetMode
		{
			get
			{
				// The reply is returned exactly as the device sends it, with no trimming or
				// parsing.
				string reply = Device.getReplyForQuery("MASK:AUTOSET:MODE?");
				return reply;
			}
			
			set
			{
				Device.send("MASK:AUTOSET:MODE " + value);
			}
			
		}
		virtual public string AutosetStandard
		{
			get
			{
				string reply = Device.getReplyForQuery("MASK:AUTOSET:STANDARD?");
				return reply;
			}
			
			set
			{
				Device.send("MASK:AUTOSET:STANDARD " + value);
			}
			
		}
		virtual public int CountTotal
		{
			get
			{
				string replyString;
				
				replyString = Device.getReplyForQuery("MASK:COUNt:TOTal?");
				// Parsing with the invariant culture makes '.' the decimal mark. The cast then
				// truncates toward zero, so 1.5E3 becomes 1500 and 2.9 becomes 2. A non-numeric
				// reply makes Double.Parse throw FormatException.
				double replyNum = System.Double.Parse(replyString, System.Globalization.CultureInfo.InvariantCulture);
				int intNum = (int) replyNum;
				return intNum;
			}
			
		}
		virtual public int CountWaveforms
		{
			get
			{
				
				string replyString;
				
				replyString = Device.getReplyForQuery("MASK:COUNt:WAVEFORMS?");
				// This uses the same parse-and-truncate path as CountTotal.
				double replyNum = System.Double.Parse(replyString, System.Globalization.CultureInfo.InvariantCulture);
				int intNum = (int) replyNum;
				return intNum;
			}
			
		}
		virtual public double MarginPercent
		{
			get
			{
				
				string replyString;
				
				replyString = Device.getReplyForQuery("MASK:MARGIN:PERCENT?");
				double replyNum = System.Double.Parse(replyString, System.Globalization.CultureInfo.InvariantCulture);
				return replyNum;
			}
			
			set
			{
				
				// The invariant culture means 2.5 is sent as '2.5' whatever the locale of the
				// machine.
				Device.send("MASK:MARGIN:PERCENT " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		virtual public string MaskStandard
		{
			get
			{
				
				string reply = Device.getReplyForQuery("MASK:STANDARD?");
				return reply;
			}
			
			set
			{
				
				Device.send("MASK:STANDARD " + value);
			}
			
		}
		virtual public bool PassFailState
		{
			get
			{
				
				//This group has queries that have multiple forms of response 
				
				string reply = Device.getReplyForQuery("MASK:PASSFAIL:STATE?");
				// Matching is exact and case-sensitive. Only ENA, ON or 1 give true, and any other
				// reply, including one with surrounding whitespace, gives false.
				if (reply.Equals("ENA") || reply.Equals("ON") || reply.Equals("1"))
					return true;
				else
					return false;
			}
			
			set
			{
				
				// The state is written as the number 1 or 0, not as ON or OFF.
				if (value)
					Device.send("MASK:PASSFAIL:STATE 1");
				else
					Device.send("MASK:PASSFAIL:STATE 0");
			}
			
		}
		virtual public string PassFailStatus
		{
			get
			{
				
				string reply = Device.getReplyForQuery("MASK:PASSFAIL:STATUS?");
				return reply;
			}
			
		}
		virtual public int PassFailThreshold
		{
			get
			{
				
				string replyString;
				
				
				replyString = Device.getReplyForQuery("MASK:PASSFAIL:THRESHOLD?");
				double replyNum = System.Double.Parse(replyString, System.Globalization.CultureInfo.InvariantCulture);
				int intNum = (int) replyNum;
				return intNum;
			}
			
			set
			{
				
				Device.send("MASK:PASSFAIL:THRESHOLD " + value);
			}
			
		}
		virtual public int PassFailWaveform
		{
			get
			{
				
				
				string replyString;
				
				replyString = Device.getReplyForQuery("MASK:PASSFAIL:WAVEFORM?");
				double replyNum = System.Double.Parse(replyString, System.Globalization.CultureInfo.InvariantCulture);
				
				int intNum = (int) replyNum;
				return intNum;
			}
			
			set
			{
				
				// This setter sends MASK:PASSFAIL:WAVEFORM, the same header the getter
				// queries.
				Device.send("MASK:PASSFAIL:WAVEFORM " + value);
			}
			
		}
		virtual public string Source
		{
			get
			{
				
				string reply = Device.getReplyForQuery("MASK:SOURCE?");
				return reply;
			}
			
			set
			{
				
				Device.send("MASK:SOURCE " + value);
			}
			
		}
		virtual public double TBPosition
		{
			get
			{
				
				// Reading Source sends an extra query before MASK? goes out.
				string source = Source;
				string reply = Device.getReplyForQuery("MASK?");
				string newreply;
				// This skips the source name plus one separator character, then keeps the text up
				// to the next ';'. For example, with source CH1 and a reply containing
				// 'CH1;5.0E1;', newreply becomes '5.0E1' and the result is 50. If the source text
				// is not found, IndexOf gives -1 and the scan starts at source.Length. If no ';'
				// follows, Substring throws.
				int index = reply.IndexOf(source) + source.Length + 1;
                newreply = reply.Substring(index);
				int end = newreply.IndexOf(";");
                newreply = newreply.Substring(0, end - 0);
				double theNum = System.Double.Parse(newreply, System.Globalization.CultureInfo.InvariantCulture);
				return theNum;
			}
			
			set
			{
				
				Device.send("MASK:TBPOSITION " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			
		}
		virtual public bool AutosetOffsetadj
		{
			get
			{
				
				string reply = Device.getReplyForQuery("MASK:AUTOSET:OFFSETADJ?");
				// Unlike PassFailState, this getter does not accept ENA, so only ON or 1 read as
				// true.
				if (reply.Equals("ON") || reply.Equals("1"))
					return true;
				else
					return false;
			}
			
			set
			{
				
				if (value)
				{
					Device.send("MASK:AUTOSET:OFFSETADJ 1");
				}
				else
				{
					Device.send("MASK:AUTOSET:OFFSETADJ 0");
				}
			}
			
		}
		virtual public bool BellOn
		{
			get
			{
				
				//responses OFF, 0, ON, 1
				
				string reply = Device.getReplyForQuery("MASK:PASSFAIL:BELL?");
				// This is the read side of the write-only Bell property further down.
				if (reply.Equals("ON") || reply.Equals("1"))
					return true;
				else
					return false;
			}
			
		}
		virtual public bool CountStateActive
		{
			get
			{
				
				//Responses OFF, 0, ON, 1
				
				string reply = Device.getReplyForQuery("MASK:COUNT:STATE?");
				if (reply.Equals("ON") || reply.Equals("1"))
					return true;
				else
					return false;
			}
			
		}
		virtual public bool MarginEnabled
		{
			get
			{
				
				//Responses OFF | 0 | ON | 1
				
				string reply = Device.getReplyForQuery("MASK:MARGIN:STATE?");
				// ENA counts as true here, as it does in MaskFilterEnabled and MaskInverted.
				if (reply.Equals("ENA") || reply.Equals("ON") || reply.Equals("1"))
					return true;
				else
					return false;
			}
			
		}
		virtual public bool MaskDisplayed
		{
			get
			{
				
				//Responses OFF, 0, ON, 1
				
				string reply = Device.getReplyForQuery("MASK:DISPLAY?");
				if (reply.Equals("ON") || reply.Equals("1"))
					return true;
				else
					return false;
			}
			
		}
		virtual public bool MaskFilterEnabled
		{
			get
			{
				
				string reply = Device.getReplyForQuery("MASK:FILTER?");
				if (reply.Equals("ENA") || reply.Equals("ON") || reply.Equals("1"))
					return true;
				else
					return false;
			}
			
		}
		virtual public bool MaskInverted
		{
			get
			{
				
				//1 or 0, ON or OFF, ENA or DIS
				
				string reply = Device.getReplyForQuery("MASK:INVERT?");
				if (reply.Equals("ENA") || reply.Equals("ON") || reply.Equals("1"))
					return true;
				else
					return false;
			}
			
		}
		virtual public string Bell
		{
			
			set
			{
				
				// The value is sent verbatim, so the caller must supply the token the device
				// expects.
				Device.send("MASK:PASSFAIL:BELL " + value);
			}
			
		}
		virtual public bool CountState
		{
			
			set
			{
				
				if (value)
					Device.send("MASK:COUNT:STATE 1");
				else
					Device.send("MASK:COUNT:STATE 0");
			}
			
		}
		virtual public int DeleteMask
		{
			
			set
			{
				
				// The value becomes the mask number in the header, so 3 sends 'MASK:MASK3 DELETE'.
				Device.send("MASK:MASK" + value + " DELETE");
			}
			
		}
		virtual public bool MarginState
		{
			
			set
			{
				
				if (value)
					Device.send("MASK:MARGIN:STATE 1");
				else
					Device.send("MASK:MARGIN:STATE 0");
			}
			
		}
		virtual public bool MaskDisplay
		{
			
			set
			{
				
				if (value)
					Device.send("MASK:DISplay 1");
				else
					Device.send("MASK:DISplay 0");
			}
			
		}
		virtual public bool MaskFilterEnable
		{
			
			set
			{
				
				// This setting is written as ENABLE or DISABLE, while the other boolean setters
				// send 1 or 0.
				if (value)
					Device.send("MASK:FILTER ENABLE");
				else
					Device.send("MASK:FILTER DISABLE");
			}
			
		}
		virtual public bool MaskInvert
		{
			
			set
			{
				
				if (value)
					Device.send("MASK:INVERT 1");
				else
					Device.send("MASK:INVERT 0");
			}
			
		}
		
		
		public MaskSystemProxy(GpibDevice aDevice)
		{
			// Every member talks through this device, so it must be set before any property or
			// method is used.
			Device = aDevice;
		}
		
		public virtual int getMaskCount(int maskIndex)
		{
			
			string replyString;
			
			// The maskIndex is spliced into the header, so 2 queries 'MASK:MASK2:COUNT?'. The
			// reply is parsed and truncated the same way as in CountTotal.
			replyString = Device.getReplyForQuery("MASK:MASK" + maskIndex + ":COUNT?");
			double replyNum = System.Double.Parse(replyString, System.Globalization.CultureInfo.InvariantCulture);
			int intNum = (int) replyNum;
			return intNum;
		}
		
		public virtual string getMaskPoints(int maskIndex)
		{
			
			// The raw point list is returned, and splitting it into coordinates is left to the
			// caller.
			string reply = Device.getReplyForQuery("MASK:MASK" + maskIndex + ":POINTS?");
			return reply;
		}
		
		public virtual string getMaskPointsPcnt(int maskIndex)
		{
			
			string reply = Device.getReplyForQuery("MASK:MASK" + maskIndex + ":POINTSPCNT?");
			return reply;
		}
		
		public virtual int getNr_pt(int maskIndex)
		{
			
			string replyString;
			
			replyString = Device.getReplyForQuery("MASK:MASK" + maskIndex + ":NR_PT?");
			// The point count is parsed and truncated the same way as the other numeric queries.
			double replyNum = System.Double.Parse(replyString, System.Globalization.CultureInfo.InvariantCulture);
			int intNum = (int) replyNum;
			return intNum;
		}
		
		public virtual void setCountReset()
		{
			
			// This sends the reset command only; the counts are not read back here.
			Device.send("MASK:COUNT RESET");
		}
		
		public virtual void setMaskPoints(int maskIndex, string maskdefinition)
		{
			
			// The maskdefinition string follows the header after one space, unchanged, so it must
			// already be in the device's point-list syntax.
			Device.send("MASK:MASK" + maskIndex + ":POINTS " + maskdefinition);
		}
		
		public virtual void setMaskPointsPcnt(int maskIndex, string maskdefinition)
		{
			
			// This works like setMaskPoints but uses the POINTSPCNT header.
			Device.send("MASK:MASK" + maskIndex + ":POINTSPCNT " + maskdefinition);
		}
		
		public virtual void  verifyProxyCommands()
		{
			
			// This only writes a line to the console and sends no command to the device.
			System.Console.Out.WriteLine("Begin HorizontalSystemProxy verification");
		}
	}
}
