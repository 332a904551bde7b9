/*
 * Wraps the scope's limit-test settings as properties and methods that send LIMIT commands to a
 * GPIB device and return its replies. Each getter sends the command path followed by "?" through
 * Device.getReplyForQuery, and each setter sends the same path, a space, then the value through
 * Device.send. The constructor must set Device before any member runs, because every member goes
 * through it. verifyProxyCommands runs a round-trip self-test: it writes a value, reads it back at
 * once and prints whether the reply matches what it expects.
 */
using System;

using CTL = beltara.apps.dso.proxies.ScopeProxyRegistry;

namespace beltara.tds.proxies
{
	


    using beltara.api.gpib;
	using beltara.apps.dso.proxies;
	
	/// <summary> Proxy version of LimitTestSystem
	/// 
	/// </summary>
	public class LimitTestSystemProxy:AbstractGpibProxy, LimitTestSystemInterface
	{
		//////////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////////
		// Functionality
		//////////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////////
		public virtual System.String BellState
		{
			get
			{
				// The reply is returned as received, with no trimming or conversion, so callers
				// see exactly what the device sent.
				System.String answer = Device.getReplyForQuery("LIMIT:BELL?");
				return answer;
			}
			
			set
			{
				// The value is appended verbatim after a space, so BellState = "ON" sends
				// "LIMIT:BELL ON"; it is not checked here.
				Device.send("LIMIT:BELL " + value);
			}
		}
		
		public virtual System.String HardcopyState
		{
			get
			{
				System.String answer = Device.getReplyForQuery("LIMIT:HARDCOPY?");
				return answer;
			}
			
			set
			{
				Device.send("LIMIT:HARDCOPY " + value);
			}
		}
		
		public virtual System.String State
		{
			get
			{
				System.String answer = Device.getReplyForQuery("LIMIT:STATE?");
				return answer;
			}
			
			set
			{
				Device.send("LIMIT:STATE " + value);
			}
		}
		
		public virtual System.String TemplateDestination
		{
			get
			{
				System.String answer = Device.getReplyForQuery("LIMIT:TEMPLATE:DESTINATION?");
				return answer;
			}
			
			set
			{
				Device.send("LIMIT:TEMPLATE:DESTINATION " + value);
			}
		}
		
		public virtual System.String TemplateSource
		{
			get
			{
				System.String answer = Device.getReplyForQuery("LIMIT:TEMPLATE:SOURCE?");
				return answer;
			}
			
			set
			{
				Device.send("LIMIT:TEMPLATE:SOURCE " + value);
			}
		}
		
		public virtual double TemplateToleranceHorizontal
		{
			get
			{
				System.String answer = Device.getReplyForQuery("LIMIT:TEMPLATE:TOLERANCE:HORIZONTAL?");
				// The reply uses a period decimal, so it is parsed with the invariant culture.
				// The setter also formats with the invariant culture.
				double answerDouble = System.Double.Parse(answer, System.Globalization.CultureInfo.InvariantCulture);
				return answerDouble;
			}
			
			set
			{
				Device.send("LIMIT:TEMPLATE:TOLERANCE:HORIZONTAL " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
		}
		
		public virtual double TemplateToleranceVertical
		{
			get
			{
				System.String answer = Device.getReplyForQuery("LIMIT:TEMPLATE:TOLERANCE:VERTICAL?");
				// A reply that is not a number makes Double.Parse throw, and that exception
				// reaches the caller unhandled.
				double answerDouble = System.Double.Parse(answer, System.Globalization.CultureInfo.InvariantCulture);
				return answerDouble;
			}
			
			set
			{
				Device.send("LIMIT:TEMPLATE:TOLERANCE:VERTICAL " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
		}
		
		//////////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////////
		// Constructor(s)
		//////////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////////
		/// <summary> Default constructor</summary>
		public LimitTestSystemProxy(GpibDevice aDevice):base()
		{
			// Only the device reference is stored; no command reaches the scope until a member is
			// used.
			Device = aDevice;
			return ;
		}
		
		//////////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////////
		// Local methods
		//////////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////////
		/// <summary> Query methods</summary>
		public virtual System.String getCompare(System.String waveform)
		{
			// The waveform name becomes part of the command path, so getCompare("CH1") sends
			// "LIMIT:COMPARE:CH1?".
			System.String answer = Device.getReplyForQuery("LIMIT:COMPARE:" + waveform + "?");
			return answer;
		}
		
		/// <summary> Command methods</summary>
		public virtual void  setCompare(System.String waveform, System.String reference)
		{
			// For example, setCompare("CH1", "REF2") sends "LIMIT:COMPARE:CH1 REF2".
			Device.send("LIMIT:COMPARE:" + waveform + " " + reference);
		}
		
		public virtual void  storeTemplate()
		{
			Device.send("LIMIT:TEMPLATE STORE");
		}
		
		public virtual void  verifyProxyCommands()
		{
			System.Console.Out.WriteLine("Begin LimitTestSystemProxy verification");
			System.String receivedString;
			double receivedValue;
			ScopeProxyRegistry ctlRegistry = CTL.Registry;
			// Verbose output on the system proxy is turned off here and is not turned back on when
			// the checks finish.
			ctlRegistry.ScopeSystemProxy.setVerbose(false);
			
			//////////////////////////////////////////////////////////////////////////////
			// Limit Test Group Tests...
			//////////////////////////////////////////////////////////////////////////////
			BellState = "ON";
			// On/off settings are written as "ON" and "OFF" but expected back as "1" and "0", so a
			// device that echoed "ON" would be reported as a mismatch.
			receivedString = BellState;
            printStringComparisonResultFor("BellState", "1", receivedString);

            BellState = "OFF";
            receivedString = BellState;
            printStringComparisonResultFor("BellState", "0", receivedString);
			
            // Each setting is written with two different values in turn, so a reply that never
            // changes cannot pass both checks.
            setCompare("CH1", "REF2");
            receivedString = getCompare("CH1");
            printStringComparisonResultFor("Compare:CH1", "REF2", receivedString);

            setCompare("CH1", "REF1");
            receivedString = getCompare("CH1");
            printStringComparisonResultFor("Compare:CH1", "REF1", receivedString);

            HardcopyState = "ON";
            receivedString = HardcopyState;
            printStringComparisonResultFor("HardcopyState", "1", receivedString);

            HardcopyState = "OFF";
            receivedString = HardcopyState;
            printStringComparisonResultFor("HardcopyState", "0", receivedString);

            State = "ON";
            receivedString = State;
            printStringComparisonResultFor("State", "1", receivedString);

            State = "OFF";
            receivedString = State;
            printStringComparisonResultFor("State", "0", receivedString);

            TemplateDestination = "REF1";
            receivedString = TemplateDestination;
            printStringComparisonResultFor("TemplateDestination", "REF1", receivedString);

            TemplateDestination = "REF2";
            receivedString = TemplateDestination;
            printStringComparisonResultFor("TemplateDestination", "REF2", receivedString);

            TemplateSource = "CH1";
            receivedString = TemplateSource;
            printStringComparisonResultFor("TemplateSource", "CH1", receivedString);

            TemplateSource = "CH2";
            receivedString = TemplateSource;
            printStringComparisonResultFor("TemplateSource", "CH2", receivedString);

            TemplateToleranceHorizontal = 1.234;
            receivedValue = TemplateToleranceHorizontal;
            // The readback goes through the getter's invariant-culture parse, so the comparison is
            // made on the parsed double, not on the reply text.
            printDoubleComparisonResultFor("TemplateToleranceHorizontal", 1.234, receivedValue, 1.01);
            TemplateToleranceVertical = 1.234;
            receivedValue = TemplateToleranceVertical;
            printDoubleComparisonResultFor("TemplateToleranceVertical", 1.234, receivedValue, 1.01);
            // The scope is left with the last values written: bell, hardcopy and state OFF, CH1
            // compared with REF1, template destination REF2 and source CH2, and both tolerances at
            // 1.234.
            System.Console.Out.WriteLine("LimitTestSystemProxy verification complete\n");
        }
	}
}
