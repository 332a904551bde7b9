/*
 * Prepares an oscilloscope for a deskew run between the two channels named in a
 * DeskewConfigInterface. The constructor stores the config and calls initialize. initialize
 * fetches the acquisition, horizontal, measurement, waveform, scope and vertical proxies and the
 * GPIB device, which the later methods all use. Each setup variant first runs scopeAutoset on only
 * the two configured sources and then waits. It then sizes each channel's vertical scale from a
 * peak-to-peak measurement, sets the trigger and horizontal settings, and ends in 128-sample
 * averaged acquisition. verticalAutoset tunes one channel's scale and offset by repeated min/max
 * measurements, and setDeskewTozero clears the deskew of both sources.
 */
using System;
using System.Collections;
using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using beltara.apps.dso.algo.wam.util;
using beltara.api.gpib;
using beltara.apps.dso.proxies;
namespace Zalrotor.Scope.Applications.PWR.deskew
{
	
	public class DeskewScopeSetup
	{
		/// <summary>
		/// Upper bound on adjustment passes in verticalAutoset; if all 50 passes run without a
		/// break, the final rescale after the loop still happens.
		/// </summary>
		protected internal const int MAX_ITER = 50;
		protected internal const double MIN_CHANGE = 0.1;
		internal MeasurementSystemProxy m_objMeasProxy;
		internal WaveformAccessProxy m_objWfmProxy;
		internal AcquisitionSystemProxy m_objAcqProxy;
		internal HorizontalSystemProxy m_objHorizProxy;
		internal ScopeSystemProxy m_objScopeProxy;
		/// <summary>
		/// Raw GPIB link, used for the trigger and autosave commands that are sent as text rather
		/// than through a proxy property.
		/// </summary>
		internal GpibDevice myDevice;
		private VerticalSystemProxy m_obVertProxy;
		
		private DeskewConfigInterface aConfigInput;
		
		/// <summary>
		/// The config is stored before initialize runs because every setup method reads FromSource
		/// and ToSource from it on each call.
		/// </summary>
		public DeskewScopeSetup(DeskewConfigInterface configInputs)
		{
			aConfigInput = configInputs;
			initialize();
		}
		
		/// <summary>
		/// Variant with both channels at vertical position -4, trigger position 10, a 500-point
		/// record at main scale 20e-9, and averaging of 128 set both before and after the vertical
		/// changes.
		/// </summary>
		public virtual void  hounddogsetup()
		{
			
			scopeAutoset();
			waitScope(2000);
			
			
			//Please note that the autoset is not reliable at this point
			//autoset is done at the begining of this function.
			string fromSource = aConfigInput.FromSource;
			string toSource = aConfigInput.ToSource;
			
			m_objMeasProxy.ImmediateSource1 = fromSource;
			m_objMeasProxy.ImmediateType = "PK2PK";
			// A quarter of the measured peak-to-peak makes the signal span about four divisions;
			// for example, 2 peak-to-peak gives a scale of 0.5.
			double fromSourceSetScale = m_objMeasProxy.ImmediateValue / 4;
			
			m_objMeasProxy.ImmediateSource1 = toSource;
			m_objMeasProxy.ImmediateType = "PK2PK";
			double toSourceSetScale = m_objMeasProxy.ImmediateValue / 4;
			
			m_objAcqProxy.AcquisitionMode = "AVE";
			m_objAcqProxy.NumAvg = 128;
			
			m_obVertProxy.setPositionForChannel(fromSource, - 4);
			m_obVertProxy.setPositionForChannel(toSource, - 4);
			
			m_obVertProxy.setScaleForChannel(fromSource, fromSourceSetScale);
			m_obVertProxy.setScaleForChannel(toSource, toSourceSetScale);
			
			// The trigger is taken from the destination channel, and SETLEVEL asks the scope to
			// place the level for the signal now present.
			myDevice.send("TRIGGER:MAIN:EDGE:SOURCE " + toSource);
			myDevice.send("TRIGGER:MAIN SETLEVEL");
			
			m_objHorizProxy.TriggerPosition = 10;
			m_objHorizProxy.RecordLength = 500;
			m_objHorizProxy.MainScale = 20e-9;
			myDevice.send("ACQUIRE:AUTOSAVE ON");
			m_objAcqProxy.AcquisitionState = "ON";
			
			m_objAcqProxy.AcquisitionMode = "AVE";
			m_objAcqProxy.NumAvg = 128;
			waitScope(2000);
		}
		
		/// <summary>
		/// Same flow as hounddogsetup, but it uses sample mode until the end, vertical position 1,
		/// trigger position 40 and a 2000-point record; averaging of 128 is switched on only after
		/// acquisition starts.
		/// </summary>
		public virtual void  StingraySetup()
		{
			
			scopeAutoset();
			waitScope(2000);
			
			
			//Please note that the autoset is not reliable at this point
			//autoset is done at the begining of this function.
			string fromSource = aConfigInput.FromSource;
			string toSource = aConfigInput.ToSource;
			
			m_objMeasProxy.ImmediateSource1 = fromSource;
			m_objMeasProxy.ImmediateType = "PK2PK";
			double fromSourceSetScale = m_objMeasProxy.ImmediateValue / 4;
			
			m_objMeasProxy.ImmediateSource1 = toSource;
			m_objMeasProxy.ImmediateType = "PK2PK";
			double toSourceSetScale = m_objMeasProxy.ImmediateValue / 4;
			
			m_objAcqProxy.AcquisitionMode = "SAM";
			
			m_obVertProxy.setPositionForChannel(fromSource, 1);
			m_obVertProxy.setPositionForChannel(toSource, 1);
			
			m_obVertProxy.setScaleForChannel(fromSource, fromSourceSetScale);
			m_obVertProxy.setScaleForChannel(toSource, toSourceSetScale);
			
			myDevice.send("TRIGGER:MAIN:EDGE:SOURCE " + toSource);
			myDevice.send("TRIGGER:MAIN SETLEVEL");
			
			m_objHorizProxy.TriggerPosition = 40;
			m_objHorizProxy.RecordLength = 2000;
			m_objHorizProxy.MainScale = 20e-9;
			myDevice.send("ACQUIRE:AUTOSAVE ON");
			m_objAcqProxy.AcquisitionState = "ON";
			
			m_objAcqProxy.AcquisitionMode = "AVE";
			m_objAcqProxy.NumAvg = 128;
			waitScope(2000);
		}
		
		/// <summary>
		/// Each proxy comes from its static getter and the device from ScopeProxyRegistry. Every
		/// other method dereferences these fields, so this must run before them, which the
		/// constructor ensures.
		/// </summary>
		public virtual void  initialize()
		{
			m_objAcqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			m_objHorizProxy = HorizontalSystemProxy.GetHorizontalSystemProxy();
			m_objMeasProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
			m_objWfmProxy = WaveformAccessProxy.GetWaveformAccessProxy();
			m_objScopeProxy = ScopeSystemProxy.GetScopeSystemProxy();
			m_obVertProxy = VerticalSystemProxy.GetVerticalSystemProxy();
			myDevice = ScopeProxyRegistry.Registry.getGpibDevice();
			
			
			
		}
		
		/// <summary>
		/// A channel counts as shown when its selected state reads "1". The shown channels among
		/// Ch1 to Ch4 are switched off, the two sources switched on, and autoset called with an
		/// empty exclusion list. The recorded channels are then switched back on. A source that was
		/// hidden beforehand stays on afterwards.
		/// </summary>
		public virtual void  scopeAutoset()
		{
			PWR2App app = PWR2App.Application;
			ApplicationInputsInterface aInputs = app.ApplicationInpts;
			int i;
			string fromSource = aConfigInput.FromSource;
			string toSource = aConfigInput.ToSource;
			
			String[] channelNames = new String[]{"Ch1", "Ch2", "Ch3", "Ch4"};
			String[] devicechannelNames = new String[]{"Ch1", "Ch2"};
			
			
			
			Boolean[] tBool = new bool[4];
			ArrayList blackList = System.Collections.ArrayList.Synchronized(new ArrayList(10));
			
			for(i = 0;i < 4;i++)
			{
				if ("1".Equals(m_obVertProxy.getSelectedStateForWaveform(channelNames[i])))
					tBool[i] = true;
				else
					tBool[i] = false;
			}
			
			for(i = 0;i < 4;i++)
			{
				if (tBool[i])
				{
					m_obVertProxy.setSelectedStateForWaveform(channelNames[i], "OFF");
				}
			}
			
			m_obVertProxy.setSelectedStateForWaveform(fromSource, "ON");
			m_obVertProxy.setSelectedStateForWaveform(toSource, "ON");
			
			
			m_objScopeProxy.autoset(blackList);
			
			for(i = 0;i < 4;i++)
			{
				if (tBool[i])
				{
					m_obVertProxy.setSelectedStateForWaveform(channelNames[i], "ON");
				}
			}
			
		}
		
		/// <summary>
		/// Deskew is zeroed only when both sources have acquired data; if either has not, neither
		/// channel is changed.
		/// </summary>
		public virtual void  setDeskewTozero()
		{
			string fromSource = aConfigInput.FromSource;
			string toSource = aConfigInput.ToSource;
			if (!m_objWfmProxy.isSourceAcquired(fromSource) || !m_objWfmProxy.isSourceAcquired(toSource))
			{
				return ;
			}
			
			m_obVertProxy.setDeskewForChannel(fromSource, (double) 0.0);
			m_obVertProxy.setDeskewForChannel(toSource, (double) 0.0);
		}
		
		// TDS7000 Support Setup
		public virtual void  tds7000setup()
		{
			
			// Differs from hounddogsetup in trigger position 50 and in setting averaging only at
			// the end, not before the vertical changes.
			scopeAutoset();
			waitScope(2000);
			
			
			//Please note that the autoset is not reliable at this point
			//autoset is done at the begining of this function.
			string fromSource = aConfigInput.FromSource;
			string toSource = aConfigInput.ToSource;
			
			m_objMeasProxy.ImmediateSource1 = fromSource;
			m_objMeasProxy.ImmediateType = "PK2PK";
			double fromSourceSetScale = m_objMeasProxy.ImmediateValue / 4;
			
			m_objMeasProxy.ImmediateSource1 = toSource;
			m_objMeasProxy.ImmediateType = "PK2PK";
			double toSourceSetScale = m_objMeasProxy.ImmediateValue / 4;
			
			m_obVertProxy.setPositionForChannel(fromSource, - 4);
			m_obVertProxy.setPositionForChannel(toSource, - 4);
			
			m_obVertProxy.setScaleForChannel(fromSource, fromSourceSetScale);
			m_obVertProxy.setScaleForChannel(toSource, toSourceSetScale);
			
			myDevice.send("TRIGGER:MAIN:EDGE:SOURCE " + toSource);
			myDevice.send("TRIGGER:MAIN SETLEVEL");
			
			m_objHorizProxy.TriggerPosition = 50;
			m_objHorizProxy.RecordLength = 500;
			m_objHorizProxy.MainScale = 20e-9;
			myDevice.send("ACQUIRE:AUTOSAVE ON");
			m_objAcqProxy.AcquisitionState = "ON";
			
			m_objAcqProxy.AcquisitionMode = "AVE";
			m_objAcqProxy.NumAvg = 128;
			waitScope(2000);
		}
		
		/// <summary>
		/// Adjusts one channel until its waveform fits the screen, then sets the final scale and
		/// offset from a fresh min/max reading.
		/// </summary>
		public virtual void  verticalAutoset(System.String sourceName)
		{
			
			m_objAcqProxy.StopCondition = "RUNSTOP";
			m_objAcqProxy.AcquisitionState = "RUN";
			
			double maxVal = 0;
			double minVal = 0;
			double setScale;
			
			int maxFlag = 0;
			int minFlag = 0;
			
			int i;
			// The measurement device stays locked through the loop and the final re-measure. Other
			// code locking the same device cannot change the measurement source or type between
			// these reads.
			lock (m_objMeasProxy.Device)
			{
				for (i = 0; i < MAX_ITER; ++i)
				{
					// The flags are reset on each pass so that a code read on an earlier pass
					// cannot steer this one; 0 means no error was read.
					maxFlag = 0;
					minFlag = 0;
					
					// First step is to set the scale depending the Min-Max values..
					
					m_objMeasProxy.ImmediateSource1 = sourceName;
					m_objMeasProxy.ImmediateType = "MAXIMUM";
					maxVal = m_objMeasProxy.ImmediateValue;
					// Drains every pending error; the flag keeps only the last code read.
					while (PWR2App.Application.DataController.CommonInputsConfigInterface.Error)
					{
						maxFlag = PWR2App.Application.DataController.CommonInputsConfigInterface.readError();
					}
					m_objMeasProxy.ImmediateType = "MINIMUM";
					minVal = m_objMeasProxy.ImmediateValue;
					while (PWR2App.Application.DataController.CommonInputsConfigInterface.Error)
					{
						minFlag = PWR2App.Application.DataController.CommonInputsConfigInterface.readError();
					}
					
					// Handling Max/Min Conflict Set the verdical scale accordingly.
					
					if ((maxFlag == 547) || (minFlag == 547) || ((maxFlag == 548) && (minFlag == 549)))
					{
						double curVertScale = m_obVertProxy.getScaleForChannel(sourceName);
						m_obVertProxy.setScaleForChannel(sourceName, curVertScale * 2);
					}
					else if (maxFlag == 548)
					{
						double offset;
						// With equal max and min, the offset steps up by the larger of 0.4 and
						// half its magnitude: offset 2 becomes 3, and offset 0 becomes 0.4.
						// Otherwise it moves to the midpoint, so max 3 and min 1 give 2.
						if (maxVal == minVal)
						{
							offset = m_obVertProxy.getOffsetForChannel(sourceName);
							double offSetAdj = Math.Max(0.4, Math.Abs(offset / 2));
							offset += offSetAdj;
						}
						else
						{
							offset = (maxVal + minVal) / 2;
						}
						m_obVertProxy.setPositionForChannel(sourceName, 0);
						m_obVertProxy.setOffsetForChannel(sourceName, offset);
						
						// Check for the wave form size if we have to double the scale
						double curVertScale = m_obVertProxy.getScaleForChannel(sourceName);
						// A span of more than 7 times the scale also doubles the scale: a span of
						// 1.6 at scale 0.2 is 8, so the scale becomes 0.4.
						if (((maxVal - minVal) / curVertScale) > 7)
						{
							m_obVertProxy.setScaleForChannel(sourceName, curVertScale * 2);
						}
					}
						// Handling Min out of bound
					else if (minFlag == 549)
					{
						double offset;
						if (maxVal == minVal)
						{
							offset = m_obVertProxy.getOffsetForChannel(sourceName);
							double offSetAdj = Math.Max(0.4, Math.Abs(offset / 2));
							offset -= offSetAdj;
						}
						else
						{
							offset = (maxVal + minVal) / 2;
						}
						m_obVertProxy.setPositionForChannel(sourceName, 0);
						m_obVertProxy.setOffsetForChannel(sourceName, offset);
						
						// Check for the wave form size if we have to double the scale
						double curVertScale = m_obVertProxy.getScaleForChannel(sourceName);
						if (((maxVal - minVal) / curVertScale) > 7)
						{
							m_obVertProxy.setScaleForChannel(sourceName, curVertScale * 2);
						}
					}
					else
					{
						// Code 2225 ends the method at once, so the final re-measure and rescale
						// after the loop are skipped.
						if ((maxFlag == 2225) || (minFlag == 2225))
						{
							return ;
						}
						
						double curVertScale = m_obVertProxy.getScaleForChannel(sourceName);
						
						// No need to check for the max< min as we are already doing
						// this above. Although this condition will also protect if
						// the returned value is NAN
						
						double setVolt = (maxVal - minVal) / curVertScale;
						// A span under 2.5 times the scale halves the scale and measures again;
						// any other ratio, NaN included, leaves the loop.
						if (setVolt < 2.5)
						{
							m_obVertProxy.setScaleForChannel(sourceName, (double) curVertScale / 2);
						}
						else
						{
							break;
						}
						
					}
					
				}
				
				// The final settings are based on these readings taken after the last change, not
				// on the loop's values.
				m_objMeasProxy.ImmediateType = "MAXIMUM";
				maxVal = m_objMeasProxy.ImmediateValue;
				m_objMeasProxy.ImmediateType = "MINIMUM";
				minVal = m_objMeasProxy.ImmediateValue;
			}
			
			m_obVertProxy.setPositionForChannel(sourceName, 0);
			// A scale of span/8 fills eight divisions, and the offset is the midpoint: max 3 and
			// min -1 give scale 0.5 and offset 1.
			m_obVertProxy.setScaleForChannel(sourceName, (maxVal - minVal) / 8);
			setScale = (maxVal + minVal) / 2;
			m_obVertProxy.setOffsetForChannel(sourceName, setScale);
			return ;
		}
		
		/// <summary>
		/// Sleeps for waitvalue milliseconds, since 10000 ticks of 100 ns make one millisecond;
		/// 2000 gives two seconds. Exceptions are written to standard error and not rethrown.
		/// </summary>
		public virtual void  waitScope(int waitvalue)
		{
			try
			{
				System.Threading.Thread.Sleep(new System.TimeSpan(10000L * waitvalue));
			}
			catch (System.Exception e)
			{
				SupportClass.WriteStackTrace(e, Console.Error);
			}
			
		}
	}
	
	[Serializable]
	public class DeskewException:System.Exception
	{
		public DeskewException()
			: base()
		{
		}
        
		public DeskewException(System.String s):base(s)
		{
		}
	}
}
