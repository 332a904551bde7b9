using System;
using beltara.api.gpib;
using beltara.apps.dso.proxies;

namespace beltara.tds.proxies
{
    /// <summary>
    /// Proxy for the AcquisitionSystem commands
    /// </summary>
    public class AcquisitionSystemProxy : AbstractGpibProxy, beltara.apps.dso.proxies.AcquisitionSystemInterface
    {
		/// <summary>
		/// The ACQuire:MODE command has the same effect as the front panel controls
		/// Sets or queries the acquisition mode of an instrument
		/// </summary>
		public virtual System.String AcquisitionMode
		{
			get
			{
				System.String tempString = Device.getReplyForQuery("ACQUIRE:MODE?");
				return tempString;
			}			
			set
			{
				// The value goes out unchecked, and an invalid mode is left for the instrument to
				// reject.
				Device.send("ACQUIRE:MODE " + value);
			}
		}
		
		/// <summary>
		/// The ACQuire:STATE command has the same effect as the front panel controls
		/// Sets or queries the current mode of operation of the instrument
		/// </summary>
		public virtual System.String AcquisitionState
		{
			get
			{
				System.String tempString = Device.getReplyForQuery("ACQUIRE:STATE?");
				return tempString;
			}			
			set
			{
				Device.send("ACQUIRE:STATE " + value);
			}
		}
		
		/// <summary>
		/// Sets or queries the autosave state
		/// </summary>
		public virtual System.String AutosaveState
		{
			get
			{
				System.String tempString = Device.getReplyForQuery("ACQUIRE:AUTOSAVE?");
				return tempString;
			}			
			set
			{
				Device.send("ACQUIRE:AUTOSAVE " + value);
			}
		}
		
		/// <summary>
        /// The ACQuire:NUMACq? query returns the number of acquisitions since starting acquisition
		/// </summary>
		public virtual int NumAcq
		{
			get
			{
				System.String tempString = Device.getReplyForQuery("ACQUIRE:NUMACQ?");
				// Int32.Parse throws if the reply is empty or not a plain integer, so a timeout or
				// error reply surfaces here as an exception.
				int tempInt = Int32.Parse(tempString);
				return tempInt;
			}			
		}
		
        /// <summary>
        /// The ACQuire:NUMAVg command has the same effect as the front panel controls
        /// Sets or queries the number of waveform acquisitions that make up each averaged waveform
        /// </summary>
        public virtual int NumAvg
        {
            get
            {
                System.String tempString = Device.getReplyForQuery("ACQUIRE:NUMAVG?");
                int tempInt = Int32.Parse(tempString);
                return tempInt;
            }
            set
            {
				Device.send("ACQUIRE:NUMAVG " + value);
            }
        }
		
        /// <summary>
        /// The ACQuire:NUMEnv command has the same effect as the front panel controls
        /// Sets or queries the number of waveform acquisitions that make up each enveloped waveform
        /// </summary>
        public virtual int NumEnv
        {
            get
            {
                System.String tempString = Device.getReplyForQuery("ACQUIRE:NUMENV?");
                int tempInt = Int32.Parse(tempString);
                return tempInt;
            }
            set
            {
				Device.send("ACQUIRE:NUMENV " + value);
            }
        }
		
		/// <summary>
		/// The ACQuire:REPET command has the same effect as the front panel controls
		/// Sets or queries what state the Repetitive Signal pushbutton control will be in when changing from ROLL mode
		/// </summary>
		public virtual System.String RepetState
		{
			get
			{
				System.String tempString = Device.getReplyForQuery("ACQUIRE:REPET?");
				return tempString;
			}			
			set
			{
				Device.send("ACQUIRE:REPET " + value);
			}
		}
		
		/// <summary>
		/// The ACQuire:STOPAfter command has the same effect as the front panel controls
		/// Sets or queries the condition that stops acquisition
		/// </summary>
		public virtual System.String StopCondition
		{
			get
			{
				System.String tempString = Device.getReplyForQuery("ACQUIRE:STOPAFTER?");
				return tempString;
			}			
			set
			{
				Device.send("ACQUIRE:STOPAFTER " + value);
			}
		}
		
        /// <summary> Returns the proxy of the current registry. </summary>
        public static AcquisitionSystemProxy GetAcquisitionSystemProxy()
        {
            return (AcquisitionSystemProxy)beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.AcquisitionSystemProxy;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aDevice">GpibDevice to be used</param>
        public AcquisitionSystemProxy(beltara.api.gpib.GpibDevice aDevice) : base()
        {
            // Every property call goes through this device, so it must be set before any property
            // is used.
            Device = aDevice;
        }
        
		/// <summary>
		/// Sends a series of commands and prints the results.
		/// This method is only for test purposes.
		/// </summary>
        public virtual void  verifyProxyCommands()
        {
            System.Console.Out.WriteLine("Begin AcquisitionSystemProxy verification");
            
            //Turn off verbose output of the scope system proxy
            ScopeProxyRegistry theSCPIReg = ScopeProxyRegistry.Registry;
            // Verbose output is turned off so the comparison lines are not mixed with command
            // traces from the scope system proxy.
            theSCPIReg.ScopeSystemProxy.setVerbose(false);

            
            //Set/get AcquisitionMode
            AcquisitionMode = "PEAKDETECT";
            System.String tempString = AcquisitionMode;
            // The instrument replies with the short form of the keyword, so the expected text is
            // "PEAK", not the "PEAKDETECT" that was sent.
            printStringComparisonResultFor("AcquisitionMode", "PEAK", tempString);
            AcquisitionMode = "SAMPLE";
            tempString = AcquisitionMode;
            printStringComparisonResultFor("AcquisitionMode", "SAM", tempString);
            
            //Set/get AcquisitionState
            AcquisitionState = "STOP";
            tempString = AcquisitionState;
            // ACQUIRE:STATE? reports the state as 0 or 1 rather than echoing STOP or RUN.
            printStringComparisonResultFor("AcquisitionState", "0", tempString);
            AcquisitionState = "RUN";
            tempString = AcquisitionState;
            printStringComparisonResultFor("AcquisitionState", "1", tempString);

            //Set/get AutosaveState
            AutosaveState = "ON";
            tempString = AutosaveState;
            // Boolean settings come back as 1 or 0, never as ON or OFF.
            printStringComparisonResultFor("AutosaveState", "1", tempString);
            AutosaveState = "OFF";
            tempString = AutosaveState;
            printStringComparisonResultFor("AutosaveState", "0", tempString);
            
            //Get NumAcq
            int tempInt;
            // The count depends on how long acquisition has been running, so there is no fixed
            // value to compare against; this only checks that the query answers with an integer.
            tempInt = NumAcq;
            
            //Set/get NumAvg
            NumAvg = 78;
            tempInt = NumAvg;
            printIntComparisonResultFor("NumAvg", 78, tempInt);
            NumAvg = 2;
            tempInt = NumAvg;
            printIntComparisonResultFor("NumAvg", 2, tempInt);

            //Set/get NumEnv
            NumEnv = 78;
            tempInt = NumEnv;
            printIntComparisonResultFor("NumEnv", 78, tempInt);
            NumEnv = 2;
            tempInt = NumEnv;
            printIntComparisonResultFor("NumEnv", 2, tempInt);
            
            //Set/get RepetState
            RepetState = "ON";
            tempString = RepetState;
            printStringComparisonResultFor("RepetState", "1", tempString);
            RepetState = "OFF";
            tempString = RepetState;
            printStringComparisonResultFor("RepetState", "0", tempString);
            
            //Set/get StopCondition
            StopCondition = "SEQUENCE";
            tempString = StopCondition;
            // The expected replies are the short forms of SEQUENCE and RUNSTOP.
            printStringComparisonResultFor("StopCondition", "SEQ", tempString);
            StopCondition = "RUNSTOP";
            tempString = StopCondition;
            printStringComparisonResultFor("StopCondition", "RUNST", tempString);

            System.Console.Out.WriteLine("AcquisitionSystemProxy verification complete\n");
        }
    }
}
