/*
 * Drives an oscilloscope over GPIB through the device held by ScopeProxyRegistry and the DSO
 * proxies: it sets up acquisition, waits for the instrument to be idle by polling BUSY? and *OPC?,
 * and checks whether a channel or measurement gives data. isChannelAvailable calls waitOnbusy
 * first, then stops acquisition and waits for pending operations before it requests a measurement.
 * isChannelAvailable and commonMeasurement set the device Timeout to 16 for the duration of the
 * check and put the original value back on each exit. Communication failures surface as
 * PWRException, mostly with code E110.
 */
using System;

using beltara.api.gpib;
using beltara.util;

using beltara.apps.dso.proxies;
using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.util
{
    public class CommonControl: CommonControlInterface
    {
        virtual public int LengthControlVariable
        {
            get
            {
                // Integer division, so any remainder of the maximum record length is truncated.
                return PWR2App.Application.ApplicationInpts.getMaxRecordlength() / Constants_Fields.NUMBER_OF_SAMPLES_PER_CYCLES;
            }
			
        }
        public int getQueryEsr()
        {
            GpibDevice gpibDevice = ScopeProxyRegistry.Registry.getGpibDevice();
            string reply = gpibDevice.getReplyForQuery("*ESR?");
            // The *ESR? reply is parsed with the invariant culture, so a decimal point works under
            // any locale; the value is then truncated to int, and a non-numeric reply throws
            // FormatException.
            double esr = double.Parse(reply, System.Globalization.CultureInfo.InvariantCulture);
            return (int) esr;
        }
        internal double oldHscale = 0.001;
        internal double oldrecordlength = 500.0;
        public CommonControl()
        {
        }
        virtual public void enHanceZoomfactor(double scale, int recordlength)
        {
            HorizontalSystemProxy horizontalSystemProxy = HorizontalSystemProxy.GetHorizontalSystemProxy();
            double presentRecordlength = horizontalSystemProxy.RecordLength;

            // The record length only ever grows: if the scope already has at least the requested
            // length, neither the scale nor the resolution is changed.
            if (presentRecordlength < recordlength)
            {
                horizontalSystemProxy.MainScale = scale;
                string cmd = "Horizontal:Resolution " + recordlength;

                ScopeProxyRegistry.Registry.getGpibDevice().send(cmd);
            }
        }
        private bool StopRequested
        {
            get
            {
                return PWR2App.Application.Sequencer.isStopRequested();
            }
			
        }
        /// <summary>
        /// Sends setup commands in a fixed sequence: mask display off, normal display mode, YT
        /// format, repetitive mode off and limit testing off.
        /// </summary>
        virtual public void commonAcquisition()
        {
            ScopeProxyRegistry scopeProxyRegistry = ScopeProxyRegistry.Registry;
            GpibDevice gpibDevice = ScopeProxyRegistry.Registry.getGpibDevice();
            AcquisitionSystemProxy acquisitionProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();

            gpibDevice.send("MASK:DISplay 0");
            gpibDevice.send("DISPLAY:MODE " + Constants_Fields.DISPLAY_MODE_NORMAL);
            gpibDevice.send("DISPLAY:FORMAT YT");
            acquisitionProxy.RepetState = Constants_Fields.EQUVALENT_MODE_OFF;
            gpibDevice.send("LIMIT:state OFF");
        }
        virtual public void singleAcquisitionCheck()
        {
            if (!PWR2App.Application.InStressMode && PWR2App.Application.PreferencesModel.isDisplayWarningMessage())
            {
            }
        }
        virtual public void waitOnbusy()
        {
            try
            {
                // Waits at most BUSY_TIME_OUT milliseconds for the scope to report that it is not
                // busy.
                waitOnBusySignalExceptionAfter(Constants_Fields.BUSY_TIME_OUT);
            }
            catch (BusyTimeoutException)
            {
                // E110 is for Communication problem.
                throw new PWRException("E110");
            }
        }

        /// <summary>
        /// Polls BUSY? until it returns "0". A "1" means wait 333 ms and poll again. A null or any
        /// other reply, running out of time or an interrupt gives E110. A stop request returns
        /// without error, so the caller cannot tell it apart from the scope becoming idle.
        /// </summary>
        virtual public void waitOnBusySignalExceptionAfter(int timeInMilliSeconds)
        {
            
			StopWatch spTimer = new StopWatch();
            try
            {
                // The command to query the Scope Busy system.
               
                string queryString = "BUSY?";
                int queryTimout = 333; //milisseconds
                // Milliseconds are converted to seconds to compare with the stopwatch value, for
                // example 5000 becomes 5.0.
                double maxWaitTime = (double) timeInMilliSeconds / 1000;

                GpibDevice scopeDevice = ScopeProxyRegistry.Registry.getGpibDevice();
                // Reset and start the hardware StopWatch timer to check the system busy time in Second
                spTimer.reset();
                spTimer.start();
                // Protect calls to the bus until processing of the current command complets
                lock (scopeDevice)
                {
                    // Allows GPIB timeouts to be retried: the counter goes 4 to 3, 2 and 1 with a
                    // 60 s pause after each, and the fourth timeout (counter 0) throws E110.
                    int re = 4;
                    while (true)
                    {
                        if (StopRequested)
                        {
                            return;
                        }
                        try
                        {
                            string readQueryResponse = scopeDevice.getReplyForQuery(queryString);

                            spTimer.stop();
								
                            if (null == readQueryResponse)
                            {
                                throw new PWRException("E110");
                            }
                            else if (readQueryResponse.Equals("0"))
                            {
                                break;
                            }
                            else if (!readQueryResponse.Equals("1"))
                            {
                                // We really don't know what the meaning is without Busy? returning
                                // 1 or 0.  And if we return it doesn't indicate the scope is ready.
                                throw new PWRException("E110");
                            }
								
                            spTimer.stop();

                            // Elapsed time is checked only after a "1" reply, so a "0" reply
                            // succeeds however long the wait has taken.
                            if (spTimer.value_Renamed() >= maxWaitTime)
                            {
                                throw new PWRException("E110");
                            }
                            try
                            {
                                // TimeSpan ticks are 100 ns, so 10000 ticks are 1 ms and this
                                // sleeps 333 ms.
                                System.Threading.Thread.Sleep(new System.TimeSpan(((System.Int64) 10000) * queryTimout));
                            }
                            catch (System.Threading.ThreadInterruptedException )
                            {
                                throw new PWRException("E110");
                            }
                        }
                        catch (GpibTimeoutException)
                        {
                            re--;
                            if (0 < re)
                            {
                                try
                                {
                                    // 10000 × 60000 ticks are 60 s.
                                    System.Threading.Thread.Sleep(new System.TimeSpan(((System.Int64) 10000) * 60000));
                                }
                                catch (System.Threading.ThreadInterruptedException )
                                {
                                    throw new PWRException("E110");
                                }
                            }
                            else
                            {
                                spTimer.stop();
                                throw new PWRException("E110");
                            }
                        }
                    }
                }
                // Scope not busy: stop the hardware StopWatch timer
                spTimer.stop();
            }
            catch (System.Exception )
            {
                // Also catches the PWRExceptions thrown above, so callers see only E110 from this
                // method.
                spTimer.stop();
                throw new PWRException("E110");
            }
        }
			
		public virtual bool isRangeCorrect(double max,double min)
		{
			// Fails if either bound has a magnitude above 1e15 or below 1e-15, so a bound of
			// exactly 0 is rejected, for example max 5 with min 0 gives false, while max 5 with
			// min -5 gives true.
			if(System.Math.Abs(max) > 1E+15 || System.Math.Abs(max) < 1E-15 || System.Math.Abs(min) > 1E+15 || System.Math.Abs(min) < 1E-15)
			{
				return false;
			}
			else if(System.Math.Abs(max - min) < 1E-15)
			{
				return false;
			}
			return true;
		}

        /// <summary> To check whether the given channel is available
        ///  </summary>
        virtual public bool isChannelAvailable(string channel)
        {
            try
            {
                // Any failure while waiting, whatever its type, is reported as E110.
                waitOnbusy();
            }
            catch (System.Exception)
            {
                throw new PWRException("E110");
            }

            int esrValue = 0;
            string queryReply = "";
            GpibDevice hGpibDevice = ScopeProxyRegistry.Registry.getGpibDevice();
            MeasurementSystemProxy meas = MeasurementSystemProxy.GetMeasurementSystemProxy();
            AcquisitionSystemProxy acquisitionProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();

            // Acquisition is stopped so that the measurement below reads a fixed record.
            hGpibDevice.send("ACQUIRE:STATE STOP");

            int gpibTimeout = hGpibDevice.Timeout;
            GpibBus gpibBus = hGpibDevice.GpibBus;

            // Every return and catch below puts gpibTimeout back before leaving.
            hGpibDevice.Timeout = 16;
            try
            {
            // *OPC? is polled with no delay until it returns nonzero.
            do
            {

                // Loops while *OPC? answers 0; a non-numeric reply throws FormatException, after
                // which the original timeout is restored.
                queryReply = hGpibDevice.getReplyForQuery("*OPC?");

            }
            while (System.Int32.Parse(queryReply) == 0);
            esrValue = getQueryEsr();

            do
            {
                try
                {
                    // The second *OPC? wait pauses 2 s before each poll; an interrupt restores the
                    // timeout and reports the channel as unavailable.
                    System.Threading.Thread.Sleep(new System.TimeSpan(((System.Int64) 10000) * 2000));
                }
                catch (System.Threading.ThreadInterruptedException )
                {
                    hGpibDevice.Timeout = gpibTimeout;
                    return false;
                }

                queryReply = hGpibDevice.getReplyForQuery("*OPC?");
            }
            while (System.Int32.Parse(queryReply) == 0);
            }
            catch (System.Exception)
            {
                hGpibDevice.Timeout = gpibTimeout;
                throw;
            }

            //// Request scope maximum value
            try
            {
                lock (meas.Device)
                {
                    meas.ImmediateSource1 = channel;
                    meas.ImmediateType = "MAXIMUM";
                    do
                    {
                        queryReply = hGpibDevice.getReplyForQuery("*OPC?");
                    }
                    while (System.Int32.Parse(queryReply) == 0);
                    int k = 0;
                    double answer;
                    int tempEsrValue;
                    // At most three reads: with error 2225 or 2226 at k = 0 and k = 1 the code
                    // waits 1 s and tries again, and the same error at k = 2 returns false. Any
                    // other result, including no error (0), returns true at once.
                    do
                    {
                        answer = meas.ImmediateValue;
						
                        tempEsrValue = 0;
					

                        // Drains every pending error; tempEsrValue ends up as the last code read.
                        while (PWR2App.Application.DataController.CommonInputsConfigInterface.Error)
                        {
                            tempEsrValue = PWR2App.Application.DataController.CommonInputsConfigInterface.readError();				
                        }
                        if (tempEsrValue == 2225 || tempEsrValue == 2226)
                        {
							
                            if (k == 2)
                            {
                                hGpibDevice.Timeout = gpibTimeout;
                                return false;
                            }
                        }
                        else
                        {
                            hGpibDevice.Timeout = gpibTimeout;
                            return true;
                        }
							
                        k++;
                        timedelay(1000);
                    }
                    while (k <= 2);
                }
            }
            catch (GpibTimeoutException )
            {
                hGpibDevice.Timeout = gpibTimeout;
                throw new PWRException("E106");
            }
            catch (System.Exception)
            {
                hGpibDevice.Timeout = gpibTimeout;
                return false;
            }
            hGpibDevice.Timeout = gpibTimeout;
            return true;
        }

        /// <summary> To stop the Acquisition
        ///  </summary>
        virtual public void stopAcquisitionforReferenceWaveform()
        {
            ScopeProxyRegistry scopeProxyRegistry = ScopeProxyRegistry.Registry;
            AcquisitionSystemProxy acquisitionSystemProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
            acquisitionSystemProxy.AcquisitionState = "STOP";
        }

        /// <summary> To check whether the given channel is preview
        ///  </summary>
        virtual public bool isPreview(string source)
        {
            // On 7000B-series scopes a source counts as preview when the channel probe fails, and
            // the PWRException that probe can throw passes through. On other scopes it counts as
            // preview when no acquisitions have been counted yet.
            if (PWR2App.Application.ApplicationInpts.SCOPE7000BSeries)
            {
                return (!isChannelAvailable(source));
            }
            else
            {
                ScopeProxyRegistry scopeProxyRegistry = ScopeProxyRegistry.Registry;
                AcquisitionSystemProxy acquisition = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
                int count = 0;

                count = acquisition.NumAcq;
                if (count > 0)
                    return false;
                else
                    return true;
            }
        }

        /// <summary> To check whether the measurement is available or not
        ///  </summary>
        virtual public bool commonMeasurement(string channel, string measurement)
        {
            // Get Gpib device for current controller.
            GpibDevice gpibDevice = ScopeProxyRegistry.Registry.getGpibDevice();

            // Get instance of Measurement system proxy
            MeasurementSystemProxy measurementSystem = MeasurementSystemProxy.GetMeasurementSystemProxy();

            // The original timeout is kept so that it can be restored on both the success and the
            // failure path.
            int origTimeout = gpibDevice.Timeout;

            GpibBus origGpibBus = gpibDevice.GpibBus;

            int tmpTimeout = 16;

            double maxValue = 0.0;
            gpibDevice.Timeout = tmpTimeout;

            try
            {
                measurementSystem.ImmediateSource1 = channel;
                measurementSystem.ImmediateType = measurement;
                // The measured value is not used; success means only that requesting the
                // measurement threw no exception.
                maxValue = measurementSystem.ImmediateValue;
            }
            catch (System.Exception)
            {
                gpibDevice.Timeout = origTimeout;
                return false;
            }
            gpibDevice.Timeout = origTimeout;
            return true;
        }

        virtual public void timedelay(int delay)
        {
            try
            {
                // Sleeps delay milliseconds, for example 1000 gives 1 s; an interrupt is
                // swallowed, so the method can return early without error.
                System.Threading.Thread.Sleep(new System.TimeSpan(((System.Int64) 10000) * delay));
            }
            catch (System.Threading.ThreadInterruptedException )
            {
            }
        }
    }
}
