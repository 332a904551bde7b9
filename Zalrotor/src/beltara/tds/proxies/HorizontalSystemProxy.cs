/*
 * Exposes an instrument's horizontal settings as properties that talk to the device over GPIB.
 * Each getter sends a query such as "HORIZ:RECORD?" and parses the reply, and each setter sends
 * the matching command with the value appended after a space. Doubles are parsed and formatted
 * with the invariant culture, integers go through Int32.Parse, and text settings are returned
 * unparsed. verifyProxyCommands exercises the properties by writing values, reading them back and
 * printing each comparison.
 */
namespace beltara.tds.proxies
{
    using System;
    using beltara.api.gpib;
    public class HorizontalSystemProxy : beltara.apps.dso.proxies.AbstractGpibProxy, beltara.apps.dso.proxies.HorizontalSystemInterface
    {
        public virtual double AcqDuration
        {
            get
            {
                string valueStr = Device.getReplyForQuery("HORIZ:ACQDURATION?");
                // Double.Parse uses the invariant culture, so a reply like "1.0E-3" reads the
                // same in every locale. A non-numeric reply throws FormatException to the caller.
                double returnVal = System.Double.Parse(valueStr, System.Globalization.CultureInfo.InvariantCulture);
                return (returnVal);
            }
        }
        public virtual int AcqLength
        {
            get
            {
                string valueStr;
                string queryStr = "HORIZ:ACQLENGTH?";
                valueStr = Device.getReplyForQuery(queryStr);
                // Int32.Parse accepts only an integer reply, so a reply such as "500.0" throws
                // FormatException. TriggerPosition, by contrast, rounds a fractional reply.
                int returnVal = System.Int32.Parse(valueStr);
                return (returnVal);
            }
        }
        public virtual string DelayMode
        {
            get 
			{
				// The reply is returned exactly as the instrument sends it. The checks in
				// verifyProxyCommands expect short forms, so setting "RUNSAFTER" reads back as
				// "RUNSA".
				string valueStr = Device.getReplyForQuery("HORIZONTAL:DELAY:MODE?");

				return (valueStr);
			}
			set 
			{
				// The value is appended unquoted and unchecked, so it must already be a token the
				// instrument accepts, such as "RUNSAFTER" or "TRIGAFTER".
				Device.send("HORIZONTAL:DELAY:MODE " + value);
			}
        }
        public virtual double DelayScale
        {
            get
            {
                // The query uses the short HORIZ header and the command uses the full HORIZONTAL
                // header; both go to the same device.
                string valueStr = Device.getReplyForQuery("HORIZ:DELAY:SCALE?");
                double returnVal = System.Double.Parse(valueStr, System.Globalization.CultureInfo.InvariantCulture);
                return (returnVal);
            }
            set
            {
                // The number is formatted with the invariant culture, so the command always has
                // a dot decimal separator.
                Device.send("HORIZONTAL:DELAY:SCALE " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }
        public virtual double DelayTime
        {
            get
            {
                string valueStr = Device.getReplyForQuery("HORIZ:DELAY:TIME?");
                double returnVal = System.Double.Parse(valueStr, System.Globalization.CultureInfo.InvariantCulture);
                return (returnVal);
            }
            set
            {
                Device.send("HORIZONTAL:DELAY:TIME " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }
        public virtual double DelayTimeRunsAfter
        {
            get
            {
                string valueStr = Device.getReplyForQuery("HORIZ:DELAY:TIME:RUNSAFTER?");
                double returnVal = System.Double.Parse(valueStr, System.Globalization.CultureInfo.InvariantCulture);
                return (returnVal);
            }
            set
            {

                Device.send("HORIZONTAL:DELAY:TIME:RUNSAFTER " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }
        public virtual double DelayTimeTrigAfter
        {
            get
            {
                string valueStr = Device.getReplyForQuery("HORIZ:DELAY:TIME:TRIGAFTER?");
                double returnVal = System.Double.Parse(valueStr, System.Globalization.CultureInfo.InvariantCulture);
                return (returnVal);
            }
            set
            {

                Device.send("HORIZONTAL:DELAY:TIME:TRIGAFTER " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }
        public virtual string ExtdAcqState
        {
            get 
			{
				// On/off settings read back as "1" or "0" rather than "ON" or "OFF", as the
				// verification expects.
				string valueStr = Device.getReplyForQuery("HORIZONTAL:EXTDACQ?");

				return (valueStr);
			}
			set 
			{
				Device.send("HORIZONTAL:EXTDACQ " + value);
			}
        }
        public virtual int FastframeCount
        {
            get
            {
                string valueStr = Device.getReplyForQuery("HORIZ:FASTFRAME:COUNT?");
                int returnVal = System.Int32.Parse(valueStr);
                return (returnVal);
            }
            set
            {
                // Integers are appended in their default string form, so 12 sends
                // "HORIZONTAL:FASTFRAME:COUNT 12".
                Device.send("HORIZONTAL:FASTFRAME:COUNT " + value);
            }
        }
        public virtual string FastframeFramelockState
        {
            get 
			{
				string valueStr = Device.getReplyForQuery("HORIZONTAL:FASTFRAME:FRAMELOCK?");

				return (valueStr);
			}
			set 
			{
				Device.send("HORIZONTAL:FASTFRAME:FRAMELOCK " + value);
			}
        }
        public virtual int FastframeLength
        {
            get
            {
                string valueStr = Device.getReplyForQuery("HORIZ:FASTFRAME:LENGTH?");
                int returnVal = System.Int32.Parse(valueStr);
                return (returnVal);
            }
            set
            {
                Device.send("HORIZONTAL:FASTFRAME:LENGTH " + value);
            }
        }
        public virtual int FastframePosition 
        {
            get 
            {
                string valueStr = Device.getReplyForQuery("HORIZ:FASTFRAME:POSITION?");
                int returnVal = System.Int32.Parse(valueStr);                
                return(returnVal);
            }
            set 
            {
				Device.send("HORIZONTAL:FASTFRAME:POSITION " + value);
			}
        }
        public virtual int FastframeRef
        {
            get
            {
                string valueStr = Device.getReplyForQuery("HORIZ:FASTFRAME:REF?");
                int returnVal = System.Int32.Parse(valueStr);
                return (returnVal);
            }
            set
            {
                Device.send("HORIZONTAL:FASTFRAME:REF " + value);
            }
        }
        public virtual string FastframeState
        {
            get 
			{
				string valueStr = Device.getReplyForQuery("HORIZONTAL:FASTFRAME:STATE?");

				return (valueStr);
			}
			set 
			{
				Device.send("HORIZONTAL:FASTFRAME:STATE " + value);
			}
        }
        public virtual string FastframeTimestampDelta
        {
            get 
			{
				// This property is read-only, and the timestamp is returned as raw reply text
				// without parsing.
				string valueStr = Device.getReplyForQuery("HORIZONTAL:FASTFRAME:TIMESTAMP:DELTA?");

				return (valueStr);
			}
        }
        public virtual string FastframeTimestampPosition
        {
            get 
			{
				string valueStr = Device.getReplyForQuery("HORIZONTAL:FASTFRAME:TIMESTAMP:POSITION?");

				return (valueStr);
			}
        }
        public virtual string FastframeTimestampRef
        {
            get 
			{
				string valueStr = Device.getReplyForQuery("HORIZONTAL:FASTFRAME:TIMESTAMP:REF?");

				return (valueStr);
			}
        }
        public virtual string FastframeTimestampState
        {
            get 
			{
				string valueStr = Device.getReplyForQuery("HORIZONTAL:FASTFRAME:TIMESTAMP?");

				return (valueStr);
			}
			set 
			{
				Device.send("HORIZONTAL:FASTFRAME:TIMESTAMP:STATE " + value);
			}
        }
        public virtual string FitToScreen
        {
            get 
			{
				string valueStr = Device.getReplyForQuery("HORIZONTAL:FITTOSCREEN?");

				return (valueStr);
			}
			set 
			{
				Device.send("HORIZONTAL:FITTOSCREEN " + value);
			}
        }
        public virtual string HorizontalMode
        {
            get 
			{
				string valueStr = Device.getReplyForQuery("HORIZONTAL:MODE?");

				return (valueStr);
			}
			set 
			{
				Device.send("HORIZONTAL:MODE " + value);
			}
        }
        public virtual double MainScale
        {
            get
            {
                string valueStr = Device.getReplyForQuery("HORIZONTAL:MAIN:SCALE?");
                
                double returnVal = System.Double.Parse(valueStr, System.Globalization.CultureInfo.InvariantCulture);
                return (returnVal);
            }
            set
            {
                // MainScale = 0.005 sends "HORIZONTAL:MAIN:SCALE 0.005" in any locale.
                Device.send("HORIZONTAL:MAIN:SCALE " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }
        public virtual double Position
        {
            get
            {
                string valueStr = Device.getReplyForQuery("HORIZONTAL:POSITION?");
                double returnVal = System.Double.Parse(valueStr, System.Globalization.CultureInfo.InvariantCulture);
                return (returnVal);
            }
            set
            {
                // Invariant formatting drops a zero fraction, so 23.0 is sent as
                // "HORIZONTAL:POSITION 23".
                Device.send("HORIZONTAL:POSITION " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }
        public virtual int RecordLength
        {
            get
            {
                string valueStr = Device.getReplyForQuery("HORIZ:RECORD?");
                int returnVal = System.Int32.Parse(valueStr);
                return (returnVal);
            }
            set
            {
                // The command uses the short HORIZ header; Resolution also writes through this
                // setter.
                Device.send("HORIZ:RECORD " + value);
            }
        }
        public virtual double Recordstart
        {
            get
            {
                string valueStr = Device.getReplyForQuery("HORIZONTAL:RECORDSTART?");
                double returnVal = System.Double.Parse(valueStr, System.Globalization.CultureInfo.InvariantCulture);
                return (returnVal);
            }
            set
            {
                Device.send("HORIZONTAL:RECORDSTART " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }
        public virtual int TriggerPosition
        {
            get
            {
                // Math.Round below rounds halves to the even neighbour, so "50.5" gives 50 and
                // "51.5" gives 52.
                string valueStr = Device.getReplyForQuery("HORIZ:TRIGGER:POSIT?");
                // The reply may be fractional, such as "50.0", so it is parsed as a double and
                // rounded to the nearest integer.
                int returnVal = (int) System.Math.Round(System.Double.Parse(valueStr, System.Globalization.CultureInfo.InvariantCulture));
                return (returnVal);
            }
            set
            {
                // The command uses the longer POSITION header with an integer value; setTriggerPos
                // sends the same command with a fractional value.
                Device.send("HORIZ:TRIGGER:POSITION " + value);
            }
        }
        /// <summary>
        /// This property is write-only: assigning a value sends the snapshot command, and there is
        /// no query.
        /// </summary>
        public virtual string FastframeTimestampSnapshot
        {
			set 
			{
				Device.send("HORIZONTAL:FASTFRAME:TIMESTAMP:SNAPSHOT " + value);
			}
        }
        /// <summary> Record length, as the resolution of the time base. </summary>
        public virtual int Resolution
        {
            set
            {
                // A write-only alias that sends HORIZ:RECORD through RecordLength.
                RecordLength = value;
            }
        }
        /// <summary> Returns the proxy of the current registry. </summary>
        public static HorizontalSystemProxy GetHorizontalSystemProxy()
        {
            // The cast throws InvalidCastException if the registry's horizontal proxy is not a
            // HorizontalSystemProxy.
            return (HorizontalSystemProxy)beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.HorizontalSystemProxy;
        }

        public HorizontalSystemProxy(beltara.api.gpib.GpibDevice aDevice)
		{
			// Every query and command of this proxy goes through this device.
			Device = aDevice;
		}
        public virtual string getFastframeTimestampBetween(int frame1, int frame2)
        {
            // Frame numbers are joined with a comma, so (1, 3) sends
            // "HORIZONTAL:FASTFRAME:TIMESTAMP:BETWEEN? 1,3"; the reply is returned unparsed.
            string valueStr = Device.getReplyForQuery("HORIZONTAL:FASTFRAME:TIMESTAMP:BETWEEN? "+ frame1 + "," + frame2 );
            return (valueStr);
        }
        public virtual string getFastframeTimestampFrame(int frame)
        {
            string valueStr = Device.getReplyForQuery("HORIZONTAL:FASTFRAME:TIMESTAMP:FRAME? "+ frame);
            return (valueStr);
        }
        public virtual double getTriggerPos()
        {
            string valueStr = Device.getReplyForQuery("HORIZ:TRIGGER:POSIT?");
            try 
            {
                double triggerPos = System.Double.Parse(valueStr, System.Globalization.CultureInfo.InvariantCulture);
                return triggerPos;
            } 
            catch (System.FormatException ex)
            {
                System.Console.Out.WriteLine(GetType().FullName + ": bad value received from scope := " + valueStr);
                SupportClass.WriteStackTrace(ex, System.Console.Error);
                return 50.0;
            }
        }
        public virtual void setTriggerPos(double aValue)
        {
            // The value is formatted with the invariant culture, so 12.5 sends
            // "HORIZ:TRIGGER:POSITION 12.5".
            Device.send("HORIZ:TRIGGER:POSITION " + aValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        public virtual void setTriggerPos(int aValue)
        {
            // The integer overload sends no decimal point, so 23 sends "HORIZ:TRIGGER:POSITION
            // 23".
            Device.send("HORIZ:TRIGGER:POSITION " + aValue);
        }
        public virtual void verifyProxyCommands()
        {
            System.Console.Out.WriteLine("Begin HorizontalSystemProxy verification");
            string tmpStr;
            double tmpDub;
            int tmpInt;
            beltara.apps.dso.proxies.ScopeProxyRegistry reg = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry;

            // turn off message printing about not being verbose. 
            // done here so that all constituent variables dont' need to call setVerbose 
            reg.ScopeSystemProxy.setVerbose(false);
            
            // AcqDuration and AcqLength are read-only, so they are compared with the fixed values
            // 0.005 and 500 without being set. The outcome therefore depends on how the instrument
            // is already configured.
            tmpDub = AcqDuration;
            printDoubleComparisonResultFor("AcqDuration",  0.005,  tmpDub, 1.01);

            tmpInt = AcqLength;
            printIntComparisonResultFor("AcqLength",  500,  tmpInt);

            // Each writable setting is set and then read back, and the instrument keeps the last
            // value written. After the run DelayMode is TRIGAFTER, FastFrame, ExtdAcq and
            // FitToScreen are off, HorizontalMode is MAIN and RecordLength is 2500.
            DelayMode = "RUNSAFTER";
            tmpStr = DelayMode;
            printStringComparisonResultFor("DelayMode", "RUNSA", tmpStr);
            DelayMode = "TRIGAFTER";
            tmpStr = DelayMode;
            printStringComparisonResultFor("DelayMode", "TRIGA", tmpStr);
            
            DelayScale = 1.234;
            tmpDub = DelayScale;
            printDoubleComparisonResultFor("DelayScale",  1.234,  tmpDub, 1.01);

            DelayTime = 1.234;
            tmpDub = DelayTime;
            printDoubleComparisonResultFor("DelayTime",  1.234,  tmpDub, 1.01);

            DelayTimeRunsAfter = 1.234;
            tmpDub = DelayTimeRunsAfter;
            printDoubleComparisonResultFor("DelayTimeRunsAfter",  1.234,  tmpDub, 1.01);

            DelayTimeTrigAfter = 1.234;
            tmpDub = DelayTimeTrigAfter;
            printDoubleComparisonResultFor("DelayTimeTrigAfter",  1.234,  tmpDub, 1.01);

            ExtdAcqState = "ON";
            tmpStr = ExtdAcqState;
            printStringComparisonResultFor("ExtdAcqState", "1", tmpStr);
            ExtdAcqState = "OFF";
            tmpStr = ExtdAcqState;
            printStringComparisonResultFor("ExtdAcqState", "0", tmpStr);
            
            FastframeCount = 12;
            tmpInt = FastframeCount;
            printIntComparisonResultFor("FastframeCount",  12,  tmpInt);

            FastframeLength = 250;
            tmpInt = FastframeLength;
            printIntComparisonResultFor("FastframeLength",  250,  tmpInt);

            // FastframePosition is written while FastFrame is on, and FastFrame is turned off only
            // afterwards.
            FastframeState = "ON";
            tmpStr = FastframeState;
            printStringComparisonResultFor("FastframeState", "1", tmpStr);

            FastframePosition = 2;
            tmpInt = FastframePosition;
            printIntComparisonResultFor("FastframePosition",  2,  tmpInt);

            FastframeState = "OFF";
            tmpStr = FastframeState;
            printStringComparisonResultFor("FastframeState", "0", tmpStr);
            
            FitToScreen = "ON";
            tmpStr = FitToScreen;
            printStringComparisonResultFor("FitToScreen", "1", tmpStr);
            FitToScreen = "OFF";
            tmpStr = FitToScreen;
            printStringComparisonResultFor("FitToScreen", "0", tmpStr);

            HorizontalMode = "DELAYED";
            tmpStr = HorizontalMode;
            printStringComparisonResultFor("HorizontalMode", "DELAYE", tmpStr);
            HorizontalMode = "MAIN";
            tmpStr = HorizontalMode;
            printStringComparisonResultFor("HorizontalMode", "MAI", tmpStr);
            
            MainScale = 0.005;
            tmpDub = MainScale;
            printDoubleComparisonResultFor("MainScale",  0.005,  tmpDub, 1.01);

            Position = 23.0;
            tmpDub = Position;
            printDoubleComparisonResultFor("Position",  23.0,  tmpDub, 1.01);

            RecordLength = 2500;
            tmpInt = RecordLength;
            printIntComparisonResultFor("RecordLength",  2500,  tmpInt);

            Recordstart  = 23.0;
            tmpDub = Recordstart;
            printDoubleComparisonResultFor("Recordstart",  23.0,  tmpDub, 1.01);

            // The integer 23 is written with the integer command and read back through the
            // rounding getter.
            TriggerPosition = 23;
            tmpInt = TriggerPosition;
            printIntComparisonResultFor("TriggerPosition",  23,  tmpInt);
            
            System.Console.Out.WriteLine("HorizontalSystemProxy verification complete\n");
        }
    }
}
