using System;
using System.Globalization;

using beltara.apps.dso.proxies;
using beltara.api;
using beltara.api.gpib;
using beltara.api.tds.waveform;

namespace beltara.tds.proxies
{
	/// <summary>WaveformAccessProxy implements an object with which one may perform waveform
	/// exchanges with a TDS device.  The object is initialized
	/// using a GpibDevice object, which defines, initializes, and connects
	/// to the Gpib bus appropriately.  Because this proxy extends from GpibProxy,
	/// it contains and makes available to any extended proxies the GpibDevice
	/// object.  In this way, all proxies may use the same device for Gpib communication.
	/// WaveformAccessProxy defines and uses the constructs and referential instruments given
	/// in the 070-8727-xx TDS Programming Manual.
	/// </summary>
	public class WaveformAccessProxy: AbstractGpibProxy, WaveformAccessInterface
	{
		//Data Type constants for 2 vs. 4 byte
		private const int BYTE = 0;
		private const int SHORT = 1;
		private const int INT = 2;
		private const int FLOAT = 3;
		private const int DOUBLE = 4;

		private VerticalSystemInterface verticalSystemProxy;

		/// <summary>Gets VerticalSystemInterface proxy object. </summary>
		/// <value>Returns VerticalSystemInterface proxy object. </value>
		public virtual VerticalSystemInterface VerticalSystemProxy
		{
			get
			{
				if (null == verticalSystemProxy)
				{
					verticalSystemProxy = ScopeProxyRegistry.Registry.VerticalSystemProxy;
				};
				return verticalSystemProxy;
			}
			
		}
		/// <summary> Returns the proxy of the current registry. </summary>
		public static WaveformAccessProxy GetWaveformAccessProxy()
		{
			return (WaveformAccessProxy)beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.WaveformAccessProxy;
		}

		/// <summary>Constructor.</summary>
		public WaveformAccessProxy(GpibDevice aDevice)
		{
			base.Device = aDevice;
		}
		/// <summary>Saves waveform data to a given WaveformExporter's destination.
		/// </summary>
		/// <param name="anExporter">Parameter containing waveform data to be saved.  
		/// Specifies destination for export as well. </param>
		/// <returns>none</returns>
		public virtual void debugExportWaveformFor(WaveformExporter anExporter)
		{
			//NOTE: To avoid infinite loops in methods that change TDS state:  while waiting for a response
			//(or an event for that matter) have a timeout!

			string dest = anExporter.DestinationName;
			Waveform wvfm = anExporter.Waveform;
			int type = wvfm.DataType;
			int length;
			string stringSize;
			string response;

			string TargetResponse = "";
			string SourceResponse = "";
			string WFMPREResponse = "";
			string CURVEResponse = "";

			string sendString="";

			Device.lock_Renamed();

			lock (Device)
			{
				length = int.Parse(Device.getReplyForQuery("ALLOCATE:WAVEFORM:"+dest+"?"));
				if (0 < length)
				{
					sendString = "DATA:SOURCE " + dest + ";ENCDG ASCII;WIDTH 2;START 1;STOP 55";//ASCii-char format
					Device.send(sendString);
					Device.send("DATA:SOURCE?");
					SourceResponse = Device.receive();
					Device.send("WFMPRE?");
					WFMPREResponse = Device.receive();
					Device.send("CURVE?");
					CURVEResponse = Device.receive();
				}
			}

			System.Console.Out.WriteLine("\nexportWavformFor(" + dest + ")\n>Going In<\n  Current size " + length + "\n  TARGET? " + TargetResponse + "\n  SOURCE? " + SourceResponse + "\n  WFMPRE? " + WFMPREResponse + "\n  CURVE?  " + CURVEResponse);

			lock (Device)
			{
				sendString = "DATA:TARGET " + dest + ";ENCDG RIBINARY;WIDTH 2;START 1;STOP " + wvfm.Length;//;BIN-RI format
				Device.send(sendString);
				Device.send("DATA:TARGET?");
				TargetResponse = Device.receive();
				
				// PT_OFF is the offset counted in samples: HorizontalOffset -0.001 with
				// HorizontalScale 0.00001 gives PT_OFF 100. YOFF is likewise sent in digitizing
				// levels, not volts.
				sendString = "WFMPRE:PT_OFF " + (int) (-wvfm.HorizontalOffset/wvfm.HorizontalScale) + ";XINCR " + wvfm.HorizontalScale + ";XUNIT \"" + wvfm.HorizontalUnits + "\";YMULT " + wvfm.VerticalScale + ";YOFF " + (wvfm.VerticalOffset/wvfm.VerticalScale) + ";YUNIT \""+ wvfm.VerticalUnits + "\";YZERO 0;PT_FMT " + wvfm.PointFormat;
				Device.send(sendString);

				// SCPI TMC spec requires being able read original eot mode directly from scope
				Device.EotMode = 0;

				// The header is "#", then the number of digits in the byte count, then the byte
				// count itself. At 2 bytes per point, 500 points gives 1000 bytes and the header
				// "CURVE #41000".
				int numCharsInLength = Convert.ToString(wvfm.Length*2).Length;
				int len = wvfm.Length;

				response = "CURVE #" + numCharsInLength + "" + 2 * len;

				Device.send(response);

				Device.EotMode = 1;

				//Let writeDataShorts throw GpibBusException
				switch (type)
				{
					case SHORT: 
						Device.GpibBus.writeDataShorts(((ShortWaveform) wvfm).getData(), wvfm.Length);
						break;
					
					case INT: 
						Device.GpibBus.writeDataShorts(((IntWaveform) wvfm).getData(), wvfm.Length);
						break;
					
					case FLOAT: 
						Device.GpibBus.writeDataShorts(((FloatWaveform) wvfm).Data, wvfm.Length);
						break;
					
					case DOUBLE: 
						Device.GpibBus.writeDataShorts(((DoubleWaveform) wvfm).Data, wvfm.Length); break;
					
				} //END SWITCH
			}// END LOCK GpibDevice

			lock (Device)
			{
				sendString = "DATA:SOURCE " + dest + ";ENCDG ASCII;WIDTH 2;START 1;STOP 55";//ASCII-char format
				Device.send(sendString);
				Device.send("DATA:SOURCE?");
				SourceResponse = Device.receive();
				Device.send("WFMPRE?");
				WFMPREResponse = Device.receive();
				Device.send("CURVE?");
				CURVEResponse = Device.receive();
			} // END LOCK  Device

			System.Console.Out.WriteLine(">Comming Out<\n  TARGET? " + TargetResponse + "\n  SOURCE? " + SourceResponse + "\n  WFMPRE? " + WFMPREResponse + "\n  CURVE?  " + CURVEResponse);

			Device.unlock();
		}//end exportWaveformFor

		/// <summary>Saves waveform data to a given WaveformExporter's destination.
		/// </summary>
		/// <param name="anExporter">Parameter containing waveform data to be saved.  
		/// Specifies destination for export as well. </param>
		/// <returns>none</returns>
		public virtual void exportWaveformFor(WaveformExporter anExporter)
		{
			//NOTE: To avoid infinite loops in methods that change TDS state:  while
			//waiting for a response (or an event for that matter) have a timeout!
			exportWaveformFor(anExporter, 1,anExporter.Waveform.Length);
		}//end exportWaveformFor

		/// <summary>For 70k-33k the "extended record length for refs feature was added - 
		/// this required a means to export waveform subsets to alleviate the need for exporting
		/// an entire record each time the record length changes.
		/// </summary>
		public virtual void exportWaveformFor7k(WaveformExporter anExporter, int startIndex, int exportLength)
		{
			//NOTE: To avoid infinite loops in methods that change TDS state:  while waiting for a response
			//(or an event for that matter) have a timeout!

			GpibDevice gpib = Device;
			VerticalSystemInterface vSys = this.VerticalSystemProxy;
			string dest = anExporter.DestinationName;  //i.e. ref1
			Waveform wvfm = anExporter.Waveform;
			int type = wvfm.DataType;
			int length;
			string stringSize;
			string response;

			lock (gpib)
			{
				gpib.lock_Renamed();

				//ALLOCATE:WAVEFORM <wfm>? response from TDS is 'ALLOCATE:WAVEFORM <wfm>,ascii [real point length]'

				try
				{
				stringSize = gpib.getReplyForQuery("ALLOCATE:WAVEFORM:"+dest+"?");
				// The reply holds the name and the length separated by a space. Only the text
				// after the first space is parsed, so a reply with no space is parsed whole.
				length = int.Parse(stringSize.Substring(stringSize.IndexOf(' ')+1));//i.e. 500

				// The reference is rebuilt only when its allocated length differs from the
				// requested one. When they match, the existing allocation is written over in
				// place.
				if (length != exportLength)
				{
					//show waveform if it is created, export new length, unshow waveform
					string displaySet = "";
					bool reshow = false;

					// The display state and vertical position are captured before DELETE, because
					// deleting the reference hides it and the position is lost.
					stringSize = vSys.getSelectedStateForWaveform(dest);
					if (stringSize.Equals("1") || stringSize.Equals("ON"))
					{
						reshow = true;
						displaySet = dest+":POSITION "+gpib.getReplyForQuery(dest+":POSITION?");
					}
					//re-exporting an existing waveform triggers TDS ALLOCATE:WAVEFORM <wfm>,byte [real point length]"
					//when EXT Rec Len is ON - REFs do not shrink due to that addition to SCPI
					//using ALLOCATE: where length of 0 would be bad if later TDS is turned to EXTREC=OFF
					//any existing REFs will clip data to 32K and no rescaling will be preformed on that data
					//
					//Solution:
					//Delete the waveform - because DATA:DEST now triggers growth of trace if > 10K pts
					//  because of this, set WFM preamble data and repeated 32500 points.
					//Re-select the waveform once created

					gpib.send("DELETE:WAVEFORM "+dest);
					gpib.send("DATA:DESTINATION "+dest+";START 1");

					// The point offset is shifted by the start index so point 1 of the placeholder
					// lines up with sample startIndex. With an offset of 100 samples and
					// startIndex 1, allocPtOff is 100; with startIndex 51 it is 50.
					int allocPtOff = (int) Math.Ceiling( (-wvfm.HorizontalOffset/wvfm.HorizontalScale) ) - startIndex + 1;
					// XZERO is the time of the rounded-up point offset, so XZERO and PT_OFF
					// describe one and the same time axis.
					double allocXZero = wvfm.HorizontalOffset + allocPtOff * wvfm.HorizontalScale; //add 1 since sending +1 to points
					gpib.send("WFMINPRE:PT_OFF "+ allocPtOff +";XZERO "+allocXZero.ToString(CultureInfo.InvariantCulture)+";PT_FMT "+wvfm.PointFormat+
										";ENCDG BIN;BN_FMT RI;BYT_OR MSB;NR_PT "+exportLength+";BYT_NR 2");//;BIN-RI format
					gpib.EotMode = 0;
					// A one-point, two-byte block: "#1" is one length digit, and "2" is the byte
					// count. The two bytes written after it are that single point.
					gpib.send("CURVE #12");
					gpib.EotMode = 1;

					sbyte[] data = { -128, 0 };
					gpib.writeBytes(data, 2);
					
					if (reshow)
					{
						//show the originally hidden waveform
						gpib.send(displaySet);
						gpib.send("SELECT:"+dest+" ON");
					}
				}
				
				//DATA:DESTINATION <wfm>;START <nr1>;STOP <nr1> - this sets the dataRange for WFMPRE:NR_PT
				//if they are equal - 1 pt is exported - f 2 pts are export then two pts are exported...etc.
				gpib.send("DATA:DESTINATION "+ dest +";START "+startIndex+";STOP "+Math.Min(startIndex+wvfm.Length-1,exportLength));

				response = "WFMINPRE:";
				//If Reference is horizontally scrolled off screen and 'selected' WFMINPRE<x>_NR_PT fails
				// _YOFF fails. Since matching horiz scrolling on the TDS is likely rare, a catch is carried
				// here.
				try { turnOnSource(dest); }
				catch (SourceInvalidException e) {}

				// Math.Ceiling rounds the point offset up to a whole sample. For example, 100.4
				// becomes 101, and XZERO is then recomputed from 101 points.
				int locPtOff = (int) Math.Ceiling( (-wvfm.HorizontalOffset/wvfm.HorizontalScale) );
				double locXZero = wvfm.HorizontalOffset + locPtOff * wvfm.HorizontalScale;

				//ENCoding - RIBIN is binary integer,  
				gpib.send(response+"PT_OFF "+ locPtOff +";XZERO "+locXZero.ToString(CultureInfo.InvariantCulture)+";XINCR "+wvfm.HorizontalScale.ToString(CultureInfo.InvariantCulture)+";XUNIT \""+wvfm.HorizontalUnits+"\";YMULT "+wvfm.VerticalScale.ToString(CultureInfo.InvariantCulture)+
								";YZERO "+(-wvfm.VerticalOffset).ToString(CultureInfo.InvariantCulture)+";YOFF 0;YUNIT \""+wvfm.VerticalUnits+"\";PT_FMT "+wvfm.PointFormat+
								";ENCDG BIN;BN_FMT RI;BYT_OR MSB;NR_PT "+wvfm.Length+";BYT_NR 2");//;BIN-RI format

				gpib.EotMode = 0;

				int numCharsInLength = Convert.ToString(wvfm.Length*2).Length;//wvfm.Length == range of data
				int len = wvfm.Length;

				response = "CURVE #" + numCharsInLength + "" + 2 * len;
				gpib.send(response);

				gpib.EotMode = 1;

				//Let writeDataShorts throw GpibBusException
				switch (type)
				{
					case SHORT: 
						gpib.GpibBus.writeDataShorts(((ShortWaveform) wvfm).getData(), wvfm.Length); break;
					case INT: 
						gpib.GpibBus.writeDataShorts(((IntWaveform) wvfm).getData(), wvfm.Length); break;
					case FLOAT: 
						gpib.GpibBus.writeDataShorts(((FloatWaveform) wvfm).Data, wvfm.Length); break;
					case DOUBLE: 
						gpib.GpibBus.writeDataShorts(((DoubleWaveform) wvfm).Data, wvfm.Length); break;
				} //END SWITCH
				}
				finally
				{
				// The device lock is released on the normal path and when a bus write throws.
				gpib.unlock();
				}
			}// END LOCK GpibDevice
		}//end exportWaveformFor



		/// <summary>
		/// Uploads wvfm into the reference dest, starting at point startIndex (1-based), into a
		/// reference of exportLength points. If the allocated length differs, the reference is
		/// first deleted and recreated as a one-point placeholder.
		/// </summary>
		public virtual void exportWaveformFor(WaveformExporter anExporter, int startIndex, int exportLength)
		{
			//NOTE: To avoid infinite loops in methods that change TDS state:  while waiting for a response
			//(or an event for that matter) have a timeout!

			GpibDevice gpib = Device;
			VerticalSystemInterface vSys = this.VerticalSystemProxy;
			string dest = anExporter.DestinationName;  //i.e. ref1
			Waveform wvfm = anExporter.Waveform;
			int type = wvfm.DataType;
			int length;
			string stringSize;
			string response;

			lock (gpib)
			{
				gpib.lock_Renamed();

				//ALLOCATE:WAVEFORM <wfm>? response from TDS is 'ALLOCATE:WAVEFORM <wfm>,ascii [real point length]'

				try
				{
				stringSize = gpib.getReplyForQuery("ALLOCATE:WAVEFORM:"+dest+"?");
				length = int.Parse(stringSize.Substring(stringSize.IndexOf(' ')+1));//i.e. 500

				if (length != exportLength)
				{
					//show waveform if it is created, export new length, unshow waveform
					string displaySet = "";
					bool reshow = false;

					stringSize = vSys.getSelectedStateForWaveform(dest);
					if (stringSize.Equals("1") || stringSize.Equals("ON"))
					{
						reshow = true;
						displaySet = dest+":POSITION "+gpib.getReplyForQuery(dest+":POSITION?");
					}
					//re-exporting an existing waveform triggers TDS ALLOCATE:WAVEFORM <wfm>,byte [real point length]"
					//when EXT Rec Len is ON - REFs do not shrink due to that addition to SCPI
					//using ALLOCATE: where length of 0 would be bad if later TDS is turned to EXTREC=OFF
					//any existing REFs will clip data to 32K and no rescaling will be preformed on that data
					//
					//Solution:
					//Delete the waveform - because DATA:DEST now triggers growth of trace if > 10K pts
					//  because of this, set WFM preamble data and repeated 32500 points.
					//Re-select the waveform once created

					gpib.send("DELETE:WAVEFORM "+dest);
					gpib.send("DATA:DESTINATION "+dest+";START 1");

					int allocPtOff = (int) Math.Ceiling( (-wvfm.HorizontalOffset/wvfm.HorizontalScale) ) - startIndex + 1;
					double allocXZero = wvfm.HorizontalOffset + allocPtOff * wvfm.HorizontalScale; //add 1 since sending +1 to points
					gpib.send("WFMINPRE:PT_OFF "+ allocPtOff +";XZERO "+allocXZero.ToString(CultureInfo.InvariantCulture)+";PT_FMT "+wvfm.PointFormat+
										";ENCDG BIN;BN_FMT RI;BYT_OR MSB;NR_PT "+exportLength+";BYT_NR 2");
					gpib.EotMode = 0;
					gpib.send("CURVE #12");
					gpib.EotMode = 1;

					sbyte[] data = { -128, 0 };
					gpib.writeBytes(data, 2);
					
					if (reshow)
					{
						//show the originally hidden waveform
						gpib.send(displaySet);
						gpib.send("SELECT:"+dest+" ON");
					}
				}
				
				//DATA:DESTINATION <wfm>;START <nr1>;STOP <nr1> - this sets the dataRange for WFMPRE:NR_PT
				//if they are equal - 1 pt is exported - f 2 pts are export then two pts are exported...etc.
				gpib.send("DATA:DESTINATION "+ dest +";START "+startIndex+";STOP "+Math.Min(startIndex+wvfm.Length-1,exportLength));

				response = "WFMINPRE:";
				//If Reference is horizontally scrolled off screen and 'selected' WFMINPRE<x>_NR_PT fails
				// _YOFF fails. Since matching horiz scrolling on the TDS is likely rare, a catch is carried
				// here.
				try { turnOnSource(dest); }
				catch (SourceInvalidException e) {}

				int locPtOff = (int) Math.Ceiling( (-wvfm.HorizontalOffset/wvfm.HorizontalScale) );
				double locXZero = wvfm.HorizontalOffset + locPtOff * wvfm.HorizontalScale;

				//ENCoding - RIBIN is binary integer,  
				gpib.send(response+"PT_OFF "+ locPtOff +";XZERO "+locXZero.ToString(CultureInfo.InvariantCulture)+";XINCR "+wvfm.HorizontalScale.ToString(CultureInfo.InvariantCulture)+";XUNIT \""+wvfm.HorizontalUnits+"\";YMULT "+wvfm.VerticalScale.ToString(CultureInfo.InvariantCulture)+
								";YZERO "+(-wvfm.VerticalOffset).ToString(CultureInfo.InvariantCulture)+";YOFF 0;YUNIT \""+wvfm.VerticalUnits+"\";PT_FMT "+wvfm.PointFormat+
								";ENCDG BIN;BN_FMT RI;BYT_OR MSB;NR_PT "+wvfm.Length+";BYT_NR 2");

				gpib.EotMode = 0;

				int numCharsInLength = Convert.ToString(wvfm.Length*2).Length;//wvfm.Length == range of data
				int len = wvfm.Length;

				response = "CURVE #" + numCharsInLength + "" + 2 * len;
				gpib.send(response);

				gpib.EotMode = 1;

				//Let writeDataShorts throw GpibBusException
				switch (type)
				{
					case SHORT: 
						gpib.GpibBus.writeDataShorts(((ShortWaveform) wvfm).getData(), wvfm.Length); break;
					case INT: 
						gpib.GpibBus.writeDataShorts(((IntWaveform) wvfm).getData(), wvfm.Length); break;
					case FLOAT: 
						gpib.GpibBus.writeDataShorts(((FloatWaveform) wvfm).Data, wvfm.Length); break;
					case DOUBLE: 
						gpib.GpibBus.writeDataShorts(((DoubleWaveform) wvfm).Data, wvfm.Length); break;
				} //END SWITCH
				}
				finally
				{
				gpib.unlock();
				}
			}// END LOCK GpibDevice
		}//end exportWaveformFor

		/// <summary>Imports waveform to location specified by the anImporter's Waveform Data Type.
		/// Data type will be either Short, Int, Float, or Double.
		/// </summary>
		/// <param name="anImporter">Defines the source, data type, and destination for data import</param>
		/// <returns>none</returns>
		public virtual void importWaveformFor(WaveformImporter anImporter)
		{
			try
			{
				// 32000000 stands in as the point cap, so in practice the whole stopped-percent
				// range is read.
				importWaveformFor(anImporter, 32000000);
			}
			catch (WaveformImportException wie)
			{
				throw wie;
			}
		}//end importWaveformFor



        /// <summary>Import waveforms while limiting the number of points transfered.  
		/// UNDEFINED WHEN VERY HIGH RESOLUTION DESRIED and maxPoints is 
		/// set very high, because we have to do the transfer from the TDS 500 points 
		/// at a time.  This means a lot of bus traffic, so this should only be done 
		/// if 500 points is not enough resolution to capture the details for frequency domain 
		/// analysis.  Use importWaveformFor(WaveformImporter anImporter) for such.  It performs 
		/// the tarnsfer one record at a time.
		/// 
		/// Imports waveform to location specified by the anImporter's Waveform Data Type.
		/// Data type will be either Short, Int, Float, or Double.
		/// 
		/// Uses the formula: y = (data - y-offset) * y-multiplication-factor to determine y value in real 
		/// world units.
		/// </summary>
		/// <param name="anImporter">Defines the source, data type, and destination for data import; 
		/// source must be either Ch 1, 2, 3, or 4.</param>
		/// <returns>none</returns>
		public virtual void importWaveformFor(WaveformImporter anImporter, int maxPoints)
		{
			WfmpreSystemInterface wfmpreSystem = ScopeProxyRegistry.Registry.WfmpreSystemProxy;
			bool caught = false;
			sbyte[] junk = new sbyte[128];
			String str = "";
			int i, originalPriority = 2;//2 == Normal
			int dataStop, dataStart, numPoints;


			String source = anImporter.SourceName;
			Waveform scopeData = anImporter.Waveform;
			int type = scopeData.DataType;

			lock (Device)
			{
				Device.lock_Renamed();
				try
				{
					// Priority is raised for the duration of the block transfer, and the old value
					// is restored after the try, whether or not a timeout occurred. If reading it
					// fails, Normal (2) is assumed.
					originalPriority = (int) SupportClass.ThreadClass.Current().Priority;
					SupportClass.ThreadClass.Current().Priority = System.Threading.ThreadPriority.Highest;
				}
				catch(Exception e)
				{
					System.Console.Error.WriteLine("Could not change priority \n");
				}
				try
				{	 
					// Reading a source that is not displayed would not return a curve, so the
					// import refuses it before the preamble is touched.
					if (!isSourceOn(source)) 
					{
						throw new WaveformImportException();
					}

					wfmpreSystem.Source = source;//subsequent read of property includes "VER:" (used below)
					wfmpreSystem.DataStart = 1;
					// The range is opened to the full record first, so NR_PT reports the whole
					// record and not the previous narrower range.
					wfmpreSystem.DataStop = 32000000;

					//recordLength used to set initial guestimates of start and stop as percentages

					numPoints = wfmpreSystem.getNr_pt(source);

					// Percentages of the full record. For example, with 10000 points, StartPercent
					// 10 and StopPercent 50, START is 1001, STOP is 5000, and the import covers
					// 4000 points.
					dataStop = (int) System.Math.Round(numPoints*anImporter.StopPercent/100.0);

					if (maxPoints < dataStop)
					{
						dataStop = maxPoints;
					}

					dataStart = (int) System.Math.Round (numPoints*anImporter.StartPercent/100.0) + 1;

					wfmpreSystem.DataStart = dataStart;
					wfmpreSystem.DataStop = dataStop;

					// The waveform is resized to the inclusive START..STOP count before reading,
					// so the buffers match the number of points that will arrive.
					if (scopeData.Length != dataStop - dataStart + 1)
					{
						scopeData.Length = dataStop - dataStart + 1;
					}

					double yMult = 0, yOffset = 0;
					String encdg = wfmpreSystem.getBn_Fmt();
					bool isFP = encdg.IndexOf("FP") >=0;
					if (isFP)
					{
						//retain length of scopeData for char length - because of that - only one log
						//10 char per byte greater than one range, but details are alloted the greater space
						int charsInLength = Convert.ToString(scopeData.Length *4).Length + 2;

						MeasurementSystemInterface measureSys = ScopeProxyRegistry.Registry.MeasurementSystemProxy;

						measureSys.ImmediateSource1 = source;
						measureSys.ImmediateType = "MAXIMUM";
						double yMax = measureSys.ImmediateValue;

						measureSys.ImmediateType = "MINIMUM";
						double yMin = measureSys.ImmediateValue;

						// Floating-point data is rescaled to integers spanning 38400 steps between
						// the measured minimum and maximum, centred on their midpoint. A flat
						// trace (max equal to min) uses the preamble YMULT instead.
						int range = 38400;//10 vert div * 128 steps/div * 30 -- adc dac bit width effective 
						yMult = (yMax-yMin)/range;
						if (0 == yMult) yMult = wfmpreSystem.getYmult();
						yOffset = -(yMax+yMin)/2;

						wfmpreSystem.Width = 4;

						if (!isSourceOn(source)) 
						{
							throw new WaveformImportException();
						}

						Device.send("CURVE?");
						Device.receiveSetup();

						Device.GpibBus.readDataBytes(junk, charsInLength);//read rest of curve after datalen

						switch(type)
						{
							case SHORT: 
								Device.GpibBus.readDataDoubles(((ShortWaveform) scopeData).getData(), 
									scopeData.Length, (1/yMult), yOffset); break;
							case INT: 
								Device.GpibBus.readDataDoubles(((IntWaveform) scopeData).getData(), 
									scopeData.Length, (1/yMult), yOffset); break;
							case FLOAT: 
								Device.GpibBus.readDataDoubles(((FloatWaveform) scopeData).Data, 
									scopeData.Length, (1/yMult), yOffset); break;
							case DOUBLE: 
								Device.GpibBus.readDataDoubles(((DoubleWaveform) scopeData).Data, 
									scopeData.Length, (1/yMult), yOffset); break;
						} //END SWITCH
					}
					else
					{
						// host limited to 10+9 char/pt  currently: 10+6 digits (+ cr/lf)
						//  e.g. "#7NR_PTS char/pt ....EOL"   256 chars before wrap with EOL
						int charsInLength = Convert.ToString(scopeData.Length *2).Length + 2;//wfmpre.nr_pt==range of data

						wfmpreSystem.setEncdg("RIBIN");
						wfmpreSystem.Width = 2;

						if (!isSourceOn(source)) 
						{
							throw new WaveformImportException();
						}

						Device.send("CURVE?");
						Device.receiveSetup();
						Device.GpibBus.readDataBytes(junk, charsInLength);//read rest of curve after datalen

						switch(type)
						{
							case SHORT: 
								Device.GpibBus.readDataShorts(((ShortWaveform) scopeData).getData(), scopeData.Length); break;
							case INT: 
								Device.GpibBus.readDataShorts(((IntWaveform) scopeData).getData(), scopeData.Length); break;
							case FLOAT: 
								Device.GpibBus.readDataShorts(((FloatWaveform) scopeData).Data, scopeData.Length); break;
							case DOUBLE: 
								Device.GpibBus.readDataShorts(((DoubleWaveform) scopeData).Data, scopeData.Length); break;
						} //END SWITCH
					}//endif (isFP)
					// Up to 128 trailing bytes (the terminator after the block) are drained so the
					// next query does not read them.
					Device.GpibBus.readDataBytes(junk, 128);

					//Use THIS opportunity to retrieve scaling factors for applet (allows for Offset to be defined)
					if (isFP)
					{
						scopeData.VerticalScale = yMult;
						scopeData.VerticalOffset = yOffset;
					}
					else
					{
						scopeData.VerticalScale = wfmpreSystem.getYmult();
						// The offset is put back into volts: YOFF is in levels, so it is
						// multiplied by YMULT and then YZERO is subtracted.
						scopeData.VerticalOffset = wfmpreSystem.getYoff()* scopeData.VerticalScale - wfmpreSystem.getYzero();
					}// END Axis (VERTICAL) specific constants
					
					scopeData.VerticalUnits = wfmpreSystem.getYunit();

					//  Axis (HORIZONTAL) specific constants
					scopeData.HorizontalScale = wfmpreSystem.getXincr();
					// The inverse of the PT_OFF sent on export: the time of point 0 is XZERO minus
					// PT_OFF samples.
					scopeData.HorizontalOffset = -wfmpreSystem.getPt_off() * scopeData.HorizontalScale + wfmpreSystem.getXzero();
					scopeData.HorizontalUnits = wfmpreSystem.getXunit();
					// ENDModules Axis (HORIZONTAL) specific constants

					scopeData.PointFormat = wfmpreSystem.getPt_fmt();

				}//END try
				catch (GpibTimeoutException gte)
				{
					Console.Error.WriteLine("GpibTimeoutException occurred... no wfm transfered");
					caught = true;
				}
				catch (WaveformImportException wie)
				{
					caught = true;
				}

				try
				{
					// The restore runs after a timeout too. The timeout is only rethrown, as
					// WaveformImportException, after the priority is restored and the device is
					// unlocked.
					SupportClass.ThreadClass.Current().Priority = (System.Threading.ThreadPriority) originalPriority;
				}
				catch(Exception e)
				{
					Console.Out.WriteLine("Could not return normal priority \n");
				}

				if (caught)
				{
					Device.unlock();
					throw new WaveformImportException();
				}
				else
				{
					Device.unlock();
				}
			}

		}//end importWaveformFor

		/// <summary>Determines if the scope has a reference waveform allocated in memory with aRefName</summary>
		/// <param name="aRefName">"REF1", "REF2", "REF3", or "REF4"</param>
		/// <returns>true if allocated, false otherwise</returns>
		public virtual bool isReferenceAllocated(string aRefName)
		{
			string recordLength;
			int length = 0;
			bool allocated = false;

			recordLength = Device.getReplyForQuery("ALLOCATE:WAVEFORM:"+aRefName+"?");

			// Only the text after the first space is parsed, so both a bare number and a
			// reply of the form "name length", as handled in the export, are accepted.
			length = int.Parse(recordLength.Substring(recordLength.IndexOf(' ')+1));

			if (0 == length)
			{
				allocated = false;
			}
			else
			{
				allocated = true;
			}

			return allocated;

		}//end isReferenceAllocated


		/// <summary>Determines whether the parameter is an affirmative source on which data may be imported or not
		/// </summary>
		/// <param name="aSource">String value representing the source of the importable data<ul>
		/// <li>For TDS500/600 - must be in range {"CH1", "CH2", "CH3", "CH4"} 
		/// <li>For TDS700/400 - must be in range {"CH1", CH2", "CH3", "CH4", "MATH1", "MATH2", "REF1", "REF2"}
		/// </ul></param>
		/// <returns>true if aSource is valid input source, false otherwise</returns>
		public virtual bool isSourceAcquired(string aSource)
		{
			string channels = "CH1 CH2 CH3 CH4";
			int index = -1;


			// The check is a substring match, so fragments such as "CH" or "H1" also count as
			// channels, and an empty string matches at index 0.
			index = channels.IndexOf(aSource.ToUpper());

			bool goodSource;
			if (-1 < index) goodSource = true;
			else goodSource = false;

			return goodSource;
		}//end isSourceAcquired

		/// <summary>Determines whether the parameter is an seen by the user on the display.
		/// </summary>
		/// <param name="aSource">String value representing the source of the importable data<ul>
		/// <li>Must be in range {"MATH1", "MATH2", "MATH3", "MATH4"}   //Army Math channels and REFs
		/// </ul></param>
		/// <returns>true if aSource is valid input source, false otherwise</returns>
		public virtual bool isSourceMath(string aSource)
		{
			string mathChannels = "MATH1 MATH2 MATH3 MATH4";//MDG_MATH == 2
			int index = -1;
			bool goodSource = false;

			index = mathChannels.IndexOf(aSource.ToUpper());
			if (-1 < index) goodSource = true;
			else goodSource = false;

			return goodSource;
		}//end isSourceMath

		/// <summary>Determines whether the parameter is an affirmative source on which data may be imported or not
		/// </summary>
		/// <param name="aSource">String value representing the source of the importable data<ul>
		/// <li>For TDS500/600 - must be in range {"CH1", "CH2", "CH3", "CH4"} 
		/// <li>For TDS700/400 - must be in range {"CH1", CH2", "CH3", "CH4", "MATH1", "MATH2", "REF1", "REF2"}
		/// </ul></param>
		/// <returns>true if aSource is valid input source, false otherwise</returns>
		public virtual bool isSourceOn(string aSource)
		{
			VerticalSystemInterface vSys = this.VerticalSystemProxy;

			return vSys.isWaveformDisplayed(aSource);		
		}

		/// <summary>Determines whether the parameter is an affirmative source on which data may be imported or not
		/// </summary>
		/// <param name="aSource">String value representing the source of the importable data<ul>
		/// <li>Must be in range {"REF1", "REF2", "REF3", "REF4"}  overlaps isSourceMath() method - yet does not
		/// </ul></param>
		/// <returns>true if aSource is valid input source, false otherwise</returns>
		public virtual bool isSourceReference(string aSource)
		{
			string refChannels = "REF1 REF2 REF3 REF4";//MDG_REFERENCE == 3
			int index = -1;

			index = refChannels.IndexOf(aSource.ToUpper());
			bool goodSource;
			if (-1 < index) 
				goodSource = true;
			else 
				goodSource = false;
			return goodSource;
		}//end isSourceRef

		/// <summary>For 70k-33k the "extended record length for refs feature was added - 
		/// this required a means to export waveform subsets to alleviate the need for exporting
		/// an entire record each time the record length changes.
		/// 
		/// Exports the whole record through exportWaveformFor.
		/// </summary>
		public virtual void resetWaveformFor(WaveformExporter anExporter)
		{
			// Whole record: start at point 1 and size the reference to the waveform's own length.
			exportWaveformFor(anExporter, 1,anExporter.Waveform.Length);
		}//end resetWaveformFor

		/// <summary>For 70k-33k the "extended record length for refs feature was added - 
		/// this required a means to export waveform subsets to alleviate the need for exporting
		/// an entire record each time the record length changes.
		/// </summary>
		public virtual void resetWaveformFor(WaveformExporter anExporter, int startIndex, int exportLength)
		{
			//NOTE: To avoid infinite loops in methods that change TDS state:  while waiting for a response
			//(or an event for that matter) have a timeout!

			GpibDevice gpib = Device;
			VerticalSystemInterface vSys = this.VerticalSystemProxy;
			string dest = anExporter.DestinationName;
			Waveform wvfm = anExporter.Waveform;
			int type = wvfm.DataType;
			int length;
			string response;

			bool viewable = false;
			string visibility = "";
			string stringSize;
			string displaySet = "";

			lock (gpib)
			{
				gpib.lock_Renamed();

				//show waveform if it is created, export new length, unshow waveform
				response = vSys.getSelectedStateForWaveform(dest);
				if (response.Equals("1") || response.Equals("ON"))
				{
					viewable = true;
					displaySet = dest+":POSITION "+gpib.getReplyForQuery(dest+":POSITION?");
				}

				//re-exporting an existing waveform triggers TDS ALLOCATE:WAVEFORM <wfm>,byte [real point length]"
				//when EXT Rec Len is ON - REFs do not shrink due to that addition to SCPI
				//using ALLOCATE: where length of 0 would be bad if later TDS is turned to EXTREC=OFF
				//any existing REFs will clip data to 32K and no rescaling will be preformed on that data
				//
				//Solution:
				//Read the "ALLOCATE:WAVEFORM" for the 'real' length and Delete the waveform;
				// write with new sysID and NR_PT there as well as set real point length in
				// WFMINPRE:NR_PT  *** DATA:STOP sizes are 500-record fixed also.... ***
				//Re-select the waveform once created

				response = gpib.getReplyForQuery("ALLOCATE:WAVEFORM:"+dest+"?");
				length = int.Parse(response.Substring(response.IndexOf(' ')+1));
				gpib.send("DELETE:WAVEFORM "+dest);

				// The reference is recreated as a single point with zero offsets. Only the display
				// state is restored; the captured length and locPtOff are not used further.
				gpib.send("DATA:DESTINATION "+dest+";START "+exportLength);
				int locPtOff = (int) Math.Ceiling( (-wvfm.HorizontalOffset/wvfm.HorizontalScale) ) - startIndex+1;
				double locXZero = wvfm.HorizontalOffset + locPtOff * wvfm.HorizontalScale;
				response = "WFMINPRE:PT_OFF 0;XZERO 0;XINCR "+wvfm.HorizontalScale.ToString(CultureInfo.InvariantCulture)+";XUNIT \""+
					wvfm.HorizontalUnits+ "\";YZERO 0.0;YOFF 0;YMULT "+wvfm.VerticalScale.ToString(CultureInfo.InvariantCulture)+
					";YUNIT \""+wvfm.VerticalUnits+"\";PT_FMT "+wvfm.PointFormat+
					";ENCDG BIN;BN_FMT RI;BYT_OR MSB;NR_PT 1;BYT_NR 2";//;BIN-RI format
				gpib.send(response);
				gpib.EotMode = 0;
				gpib.send("CURVE #12");
				gpib.EotMode = 1;
				sbyte[] data = { -128, 0 };
				gpib.writeBytes(data, 2);
				
				if (viewable)
				{
					gpib.send(displaySet);
					gpib.send("SELECT:"+dest+" ON");
				}
				gpib.unlock();
			}
		}//end resetWaveformFor

		/// <summary> Set the input source of imported waveform and 
		/// information about the waveform, e.g. x and y scales.
		/// </summary>
		public virtual void selectSource(string aSource)
		{
			VerticalSystemInterface vSys = this.VerticalSystemProxy;
			vSys.SelectControl = aSource;
		}//end selectSource


		/// <summary>Pull waveform from screen.
		/// </summary>
		/// <param name="aSource">String value for "to be cleared" waveform, e.g. CH1, MATH1, or REF1</param>
		/// <returns>none</returns>
		public virtual void turnOffSource(string aSource)
		{
			// Only a displayed source is switched off, so turning off a hidden source sends
			// nothing.
			if (!isSourceOn(aSource))
			{
				//dont turnOffSource because it's already off!
			}
			else
			{
				VerticalSystemInterface vSys = this.VerticalSystemProxy;
				vSys.setSelectedStateForWaveform(aSource,"OFF");
			}
		}//end turnOffSource

		/// <summary>Ensure a waveform is on the scope.
		/// Turns on source for data view on the TDS scope.
		/// </summary>
		/// <param name="aSource">Data source to ensure affirmation on screen;
		/// input data type determines the possible range of aSource<ul>
		/// <li>For TDS500/600 - must be in range {"CH1", "CH2", "CH3", "CH4"} 
		/// <li>For TDS700/400 - must be in range {"CH1", CH2", "CH3", "CH4", "MATH1", "MATH2", "REF1", "REF2"}
		/// </ul></param>
		/// <returns>none</returns>
		public virtual void turnOnSource(string aSource)
		{
			lock (Device)
			{
				Device.lock_Renamed();

				string response;
				int intResponse;
				VerticalSystemInterface vSys;

				if (isSourceOn(aSource))
				{
					Device.unlock();
					return;
				}//end if (isSourceOn(source)) 

				// DESE 120 enables the command (bit 6, 64) and execution (bit 5, 32) error bits in
				// the event status register. This is the sum 64+32+16+8. The *ESR? read first
				// clears any earlier errors.
				Device.send("DESE 120");//Command 4  and Excecution 5 bits
				response = Device.getReplyForQuery("*ESR?");

				vSys = this.VerticalSystemProxy;
				vSys.setSelectedStateForWaveform(aSource, "ON");

				// An ESR of exactly 64 means a command error. In that case the event queue is
				// drained twice before the application menu is reactivated.
				if (Device.getReplyForQuery("*ESR?").ToUpper().Equals("64".ToUpper()))//Command
				{
					//clear the queue - i.e. "Settings cannot be displayed"
					response = Device.getReplyForQuery("EVENT?");
					response = Device.getReplyForQuery("*ESR?");
					response = Device.getReplyForQuery("EVENT?");
					Device.send("APPMENU ACTIVATE");// veto CLusterOff command that was initiated from sonataWindow
				}
				else
				{
					response = Device.getReplyForQuery("EVENT?");//Execution
				}
				// The default event-status mask is restored before the result is parsed, so a
				// parse or an invalid-source throw still leaves DESE reset.
				Device.send("DESE " + Device.DefaultDeseValue);//for device initialization

				// The last EVENT? reply must be a bare integer. Zero means no event; any other
				// code fails with SourceInvalidException after the device is unlocked.
				intResponse = int.Parse(response);

				if (0 != intResponse)
				{
					Device.unlock();
					throw new SourceInvalidException("Source: " + aSource + " invalid. \n");
				}
				Device.unlock();
			}//end lock
		}//end turnOnSource

	}//end class WaveformAccessProxy
}
