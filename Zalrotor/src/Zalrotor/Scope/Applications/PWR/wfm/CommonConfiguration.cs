using System;
using System.Diagnostics;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.util;
using beltara.tds.proxies;
using beltara.apps.dso.proxies;
using beltara.api.gpib;
namespace Zalrotor.Scope.Applications.PWR.wfm
{
	
	/// <summary> This class acts as a source of input for every measurement taken or performed through Common Control software.</summary>
	public class CommonConfiguration
	{
		//Strings to store units
		private const System.String VUnit = "V";
		private const System.String AUnit = "A";

		/// <summary> Voltage soure required based on External query on
		/// the selected measurement is made.
		/// </summary>		
		private bool voltageSourceReq = false;
		
		/// <summary>
		/// CurrentSource required based on external
		/// query made.
		/// </summary>
		private bool currentSourceReq = false;
		
		private bool sourceCommonConfigReq = false;
		
		private bool edgeSourceReq = false;
		
		/// <summary> GetProxies to respective object</summary>
		private beltara.tds.proxies.VerticalSystemProxy m_objVerProxy;
		private beltara.tds.proxies.ZoomSystemProxy m_objZoomProxy;
		private beltara.tds.proxies.CursorSystemProxy m_objCurProxy;
		private beltara.tds.proxies.MeasurementSystemProxy m_objMeasProxy;
		
		/// <summary> External Attenuation Factor of the measurement</summary>
		private double externalAttenuationFactor = 1;
		
		/// <summary> Common Configuration Interface instance</summary>
		private CommonInputsConfigInterface commIntface;
		
		/// <summary> previous current source</summary>
		private System.String prevMeasCurSrc;
		
		/// <summary> previous current probe type</summary>
		private System.String prevMeasIProbeType;
		
		/// <summary> previous voltage source</summary>
		private System.String prevMeasVolSrc;
		
		/// <summary> previous attenuation</summary>
		private double prevMeasExtAttenFact;
		
		/// <summary> voltage source</summary>
		private System.String voltageSource;

		/// <summary>current source</summary>
		private System.String currentSource;
		
		/// <summary> edge source</summary>
		private System.String edgeSource;


		/// <summary> Used for Bug #146013 and #143603</summary>
		protected internal bool ignorePreviousState = true;
		
		/// <summary> State of the Source</summary>
		private System.String sourceType;
		
		/// <summary>Device Instance Gpib Proxy refers to</summary>
		internal GpibDevice myDevice;

        private bool voltSourceUnitsChangeNotReq = false;

		public CommonConfiguration()
		{
			InitBlock();
			initialize();
		}

		private void  InitBlock()
		{
			commIntface = getCommonInputsConfigProvider();
		}

		/// <summary>This is to perform setups based on the source type</summary>
		public virtual void  performSetup()
		{
			System.String preVoltageSrc = Constants_Fields.EMPTY_STRING;
			System.String preCurrentSrc = PrevMeasCurSrc;
			System.String inputName = Constants_Fields.EMPTY_STRING;
			System.String inputiProbe = Constants_Fields.EMPTY_STRING;
			
			myDevice.send("HORIZONTAL:ROLL OFF");
			int error = 0;
			

			//As per Bug 143603 and 146013, the below statement has been added to ensure that all the variables retain their
			//inital values on coming out of IdleState
			if (isIgnorePreviousState())
			{
				initialize();
				setIgnorePreviousState(false);
			}
			
			// to verify if the source is from live or from Recall.  flag true for Live false for Recall
			bool measSetSrc = false;
			
			commIntface = getCommonInputsConfigProvider();
			if (commIntface.CommonConfigCurrentSourceReq)
			{
				inputName = SelectedCurrentSource;
				
				// Math current sources are never probe-configured here.
				if (Constants_Fields.SOURCE_TYPE_LIVE.Equals(getSourceType()) && !SelectedCurrentSource.ToLower().StartsWith("math"))
				{
					// to check whether the current source is done live or through recall
					measSetSrc = true;
					
					inputiProbe = commIntface.CommonConfigIProbeType;
					
					// A change of current channel applies the shunt, AM503S or non-Beltara factor only
					// for those probe types. An unchanged channel always reapplies the factor,
					// even for Beltara probe types where it is 1.
					if (!inputName.Equals(preCurrentSrc))
					{
						if (!inputiProbe.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE) && !inputiProbe.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_BELTARA_VPI))
						{
							setExtAttenuationFactor();
							iProbeSetup(inputName);
						}
						resetUnitAttenofPrevChannel();
					}
					else
					{
						setExtAttenuationFactor();
						iProbeSetup(inputName);
					}
					PrevMeasIProbeType = inputiProbe;
					PrevMeasCurSrc = inputName;
				}
				
				System.String str = null;
				// Both replies are discarded. The queries read the status and event queue before
				// the channel is turned on, so the error loop below sees only errors raised by
				// that step.
				str = myDevice.getReplyForQuery("*esr?");
				str = myDevice.getReplyForQuery("Allev?");
				m_objVerProxy.setSelectedStateForWaveform(inputName, Constants_Fields.ON);
				try
				{
					// A 1 s pause (10,000,000 ticks of 100 ns) lets the instrument report errors
					// for the channel switch before the queue is polled.
					System.Threading.Thread.Sleep(new System.TimeSpan(10000000L));
				}
				catch (System.Threading.ThreadInterruptedException e)
				{
					SupportClass.WriteStackTrace(e, System.Console.Error);
				}
				// Drains every queued error. Only 2248, and for math sources 2401, 2402 and 2410
				// to 2413, abort the setup; all other codes are read and dropped.
				while (PWR2App.Application.DataController.CommonInputsConfigInterface.Error)
				{
					error = PWR2App.Application.DataController.CommonInputsConfigInterface.readError();
					// Every abort clears edgeSourceReq and voltSourceUnitsChangeNotReq first, so a
					// failed setup does not carry them into the next call.
					if (2248 == error)
					{
						edgeSourceReq = false;
						voltSourceUnitsChangeNotReq = false;
						throw new PWRException("E112");
					}
					if (isLiveSourceMath(inputName))
					{
						if (2401 == error || 2402 == error || 2410 == error || 2411 == error || 2412 == error || 2413 == error)
						{
							voltSourceUnitsChangeNotReq = false;
							edgeSourceReq = false;
							throw new PWRException("E114");
						}
					}
				}
				PrevMeasCurSrc = inputName;
			}
			
			if (commIntface.CommonConfigVoltageSourceReq)
			{
				preVoltageSrc = SelectedVoltageSource;

				// A math voltage source whose definition mentions "Ref" is rejected before
				// anything is switched on.
				if (preVoltageSrc.Equals(Constants_Fields.MATH1) || preVoltageSrc.Equals(Constants_Fields.MATH2) || preVoltageSrc.Equals(Constants_Fields.MATH3) || preVoltageSrc.Equals(Constants_Fields.MATH4))
				{
					System.String definition = m_objVerProxy.getDefinitionForMath(preVoltageSrc);
					if (!(definition.IndexOf("Ref") == - 1))
					{
						voltSourceUnitsChangeNotReq = false;
						edgeSourceReq = false;
						throw new PWRException("E115");
					}
				}
				// The previous channel's units are reset here only when the current-source block
				// did not already do it during this call.
				if (!measSetSrc && Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE.Equals(getSourceType()))
				{
					if (!isLiveSourceMath(prevMeasVolSrc) && !voltSourceUnitsChangeNotReq) resetUnitAttenofPrevChannel();
				}
				
				if (Constants_Fields.SOURCE_TYPE_LIVE.Equals(getSourceType()))
				{
					if (!isLiveSourceMath(preVoltageSrc) && !voltSourceUnitsChangeNotReq)
					{
						// The query reply comes back quoted, so the comparison text includes the
						// quotes. Units are sent only when they differ, to avoid a redundant
						// command.
						if (!(getProbefuncExtUnitsForChannel(preVoltageSrc).Equals("\"V" + "\"")))
							setProbefuncExtUnitsForChannel(preVoltageSrc, VUnit);
					}
				}
				
				System.String str = null;
				str = myDevice.getReplyForQuery("*esr?");
				str = myDevice.getReplyForQuery("Allev?");
				m_objVerProxy.setSelectedStateForWaveform(preVoltageSrc, Constants_Fields.ON);
				try
				{
					System.Threading.Thread.Sleep(new System.TimeSpan(10000000L));
				}
				catch (System.Threading.ThreadInterruptedException e)
				{
					SupportClass.WriteStackTrace(e, System.Console.Error);
				}
				while (PWR2App.Application.DataController.CommonInputsConfigInterface.Error)
				{
					error = PWR2App.Application.DataController.CommonInputsConfigInterface.readError();
					
					if (2248 == error)
					{
						voltSourceUnitsChangeNotReq = false;
						edgeSourceReq = false;
						throw new PWRException("E112");
					}
					/* Start of Fix for Bug#260798 and Bug#260876 */
					 //voltSourceUnitsChangeNotReq added to ignore this error restriction as in the measurements 4.2.18(energy
					// *current shunt*500mA),4.2.18(energy) we expect the error-2400 to happen , replicated this issue
					//in Rev-1
					
					if (isLiveSourceMath(preVoltageSrc))
					{
						// voltSourceUnitsChangeNotReq is set for measurements that expect error
						// 2400. Only the 24xx codes listed here abort, and only for math sources.
						if (2401 == error || 2402 == error || 2410 == error || 2411 == error || 2412 == error || 2413 == error)
						{
							voltSourceUnitsChangeNotReq = false;
							edgeSourceReq = false;
							throw new PWRException("E114");
						}
					}
					/* End */
				}
				PrevMeasVolSrc = preVoltageSrc;
			}
			
			// The edge source is switched on only after the current and voltage sources succeed.
			// edgeSourceReq is cleared on every exit, so each setup must request it again.
			if (edgeSourceReq)
			{
				switchonEdgeSource();
			}
			edgeSourceReq = false;
		}
		
		/// <summary> 'set if the source is to be common configured or not with this setter before
		/// // performSetup() method is called
		/// </summary>		//
		public virtual void  setSourceCommonConfigReq(bool newSourceCommonConfigReq)
		{
			this.sourceCommonConfigReq = newSourceCommonConfigReq;
		}
		
		/// <summary> This is a supporting method which determines if the source is to be common
		/// configured or not before performSetup() method is called
		/// </summary>
		/// <returns> = true : if source common configuration is required
		/// = false: if source common configuration is not required
		/// </returns>
		private bool isSourceCommonConfigReq()
		{
			return sourceCommonConfigReq;
		}
		
		/// <summary> To complete the operation of i probe setup in scope</summary>
		private void  iProbeSetup(System.String src)
		{
			// Scales the channel so the displayed range stays the same after the attenuation
			// changes. Example: scale 0.5 with the old factor 1 and the new factor 10 gives
			// 0.5*10/1 = 5.
			System.String objectType = src;
			double attenuation = ExtAttentuationFactor;
			double scale = m_objVerProxy.getScaleForChannel(objectType);
			double scaleNew = (scale * attenuation) / m_objVerProxy.getProbefuncExtattenForChannel(objectType);
			// The scale is rewritten only when the attenuation actually changes, so repeated calls
			// do not compound it.
			if (attenuation != m_objVerProxy.getProbefuncExtattenForChannel(objectType))
			{
				m_objVerProxy.setProbefuncExtattenForChannel(objectType, attenuation);
				try
				{
					// A 2 s pause (20,000,000 ticks) lets the instrument finish the attenuation
					// change before the new scale is sent.
					System.Threading.Thread.Sleep(new System.TimeSpan(20000000L));
				}
				catch (System.Threading.ThreadInterruptedException e)
				{
					SupportClass.WriteStackTrace(e, System.Console.Error);
				}
				m_objVerProxy.setScaleForChannel(objectType, scaleNew);
			}
			//  store exteranl attenuation factor -we may need to modify this scale in the measurement
			setProbefuncExtUnitsForChannel(objectType, AUnit);
			PrevMeasExtAttenFact = attenuation;
		}
		
		/// <summary> This method determines if the exteranl attenation factor is to be set based
		/// // on the type of I Probe we have.
		/// </summary>
		private void  setExtAttenuationFactor()
		{
			System.String iProbeType = commIntface.CommonConfigIProbeType;
			double attenuation, currentShuntTransferImpedanceAsDouble, am503SProbeRangeAsDouble, nonBeltaraConnectMuxFactor;
			attenuation = 1;
			
			if (iProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE) || iProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_BELTARA_VPI))
			{
				attenuation = 1;
			}
			else if (iProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT))
			{
				currentShuntTransferImpedanceAsDouble = commIntface.CurrentShuntTransferImpedance;
				// The factor is the reciprocal of the transfer impedance. Example: 0.1 gives a
				// factor of 10. An impedance of zero gives infinity, because the division is
				// floating-point.
				attenuation = 1 / currentShuntTransferImpedanceAsDouble;
			}
			else if (iProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_AM503S))
			{
				// The 1mA/mV scale of the AM503i is the only equivalent to a probe ratio of 1X
				// The probe ratio calculation for the AM503i is [current scale setting]/(1mA/mV) .
				// We cannot use the ratio from the PROBEFUNC:EXTRATIO? query from the AM503i since it
				// will report the ratio for a scope with no current probe connected - and that will
				// be wrong for the AM503i scope
				am503SProbeRangeAsDouble = commIntface.AM503SProbeRangeAsDouble;
				// Example: a range setting of 0.05 gives 0.05/0.01 = 5.
				attenuation = am503SProbeRangeAsDouble / 0.01;
			}
			else if (iProbeType.Equals(Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT))
			{
				nonBeltaraConnectMuxFactor = commIntface.NonBeltaraConnectMuxFactor;
				// Any probe type not matched above keeps the factor 1.
				attenuation = nonBeltaraConnectMuxFactor;
			}
			externalAttenuationFactor = attenuation;
		}
		
		/// <summary> Turn off the scope gating. If we needed, at some point we could get the
		/// current state before we turn it off. Then we could restore the old
		/// state if we needed to restore it after each measurement. Right now
		/// Accucal isn't a valid measurement, so we don't need to restore the
		/// current value.
		/// </summary>
		public virtual void  scopeGatingOff()
		{
			m_objMeasProxy.GatingState = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CURSOR_GATING_STATE_OFF;
		}
		
		/// <summary> Turn off the scope Cursor Mode. If we needed, at some point we could get the
		/// current state before we turn it off. Then we could restore the old
		/// state if we needed to restore it after each measurement. Right now
		/// Accucal isn't a valid measurement, so we don't need to restore the
		/// current value.
		/// </summary>
		public virtual void  cursorModeOff()
		{
			m_objCurProxy.Function = "OFF";
		}
		
		/// <summary> Turn off all the math waveforms.
		/// </summary>
		public virtual void  resetMathChannel()
		{
			// This fetches the proxy afresh instead of using m_objVerProxy, so it works even
			// before initialize has run.
			VerticalSystemProxy vpry = VerticalSystemProxy.GetVerticalSystemProxy();
			vpry.setSelectedStateForWaveform(Constants_Fields.MATH1, Constants_Fields.OFF);
			vpry.setSelectedStateForWaveform(Constants_Fields.MATH2, Constants_Fields.OFF);
			vpry.setSelectedStateForWaveform(Constants_Fields.MATH3, Constants_Fields.OFF);
			vpry.setSelectedStateForWaveform(Constants_Fields.MATH4, Constants_Fields.OFF);
		}
		
		/// <summary> Turn off the scope zoom mode. If we needed, at some point we could get the
		/// current state before we turn it off. Then we could restore the old
		/// state if we needed to restore it after each measurement. Right now
		/// Accucal isn't a valid measurement, so we don't need to restore the
		/// current value.
		/// </summary>
		public virtual void  zoomModeOff()
		{
			m_objZoomProxy.State = "OFF";
		}
		
		/// <summary> Turn off all the refF channels because the ACCUCAL doesn't use ref
		/// waveforms. If we needed, at some point we could get the current
		/// state before we turn it off. Then we could restore the old state if
		/// we needed to restore it after each measurement. Right now Accucal isn't
		/// a valid measurement, so we don't need to restore the current value.
		/// </summary>
		public virtual void  resetRefChannel()
		{
			m_objVerProxy.setSelectedStateForWaveform(Constants_Fields.REF1, Constants_Fields.OFF);
			m_objVerProxy.setSelectedStateForWaveform(Constants_Fields.REF2, Constants_Fields.OFF);
			m_objVerProxy.setSelectedStateForWaveform(Constants_Fields.REF3, Constants_Fields.OFF);
			m_objVerProxy.setSelectedStateForWaveform(Constants_Fields.REF4, Constants_Fields.OFF);
		}

		public virtual PWR.interfaces.config.CommonInputsConfigInterface getCommonInputsConfigProvider()
		{
			return PWR2App.Application.DataController.CommonInputsConfigInterface;
		}

		private System.String getProbefuncExtUnitsForChannel(System.String aChannel)
		{
			// The reply keeps the instrument's quotes, for example "V" with quotes.
			System.String units = ScopeProxyRegistry.Registry.getGpibDevice().getReplyForQuery(aChannel + ":PROBEFUNC:EXTUnits?");
			return units;
		}

		/// <summary> Sets the external units of the probe function for the given channel</summary>
		private void  setProbefuncExtUnitsForChannel(System.String aChannel, System.String units)
		{
			// The units are wrapped in quotes because the instrument command takes a quoted string
			// argument.
			System.String command = aChannel + ":PROBEFUNC:EXTUnits \"" + units + "\"";
			ScopeProxyRegistry.Registry.getGpibDevice().send(command);
		}
		
		/// <summary> Determines whether the newMathSource is live atl1, alt2, alt3 or alt4</summary>
		/// <param name="newMathSource">
		/// </param>
		/// <returns> = true : if newMathSource is any of atl1,atl2, atl3, atl4 
		/// = false: Otherwise
		/// </returns>
		private bool isLiveSourceMath(System.String newMathSource)
		{
			// Only the four MATH constants count. Null or any other name gives false.
			if (PWR.interfaces.constants.Constants_Fields.MATH1.Equals(newMathSource) || Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MATH2.Equals(newMathSource) || Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MATH3.Equals(newMathSource) || Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MATH4.Equals(newMathSource))
				return true;
			return false;
		}
		
		/// <summary> Supporting method to retrieve the source type</summary>
		/// <returns> source type
		/// </returns>
		private System.String getSourceType()
		{
			// When common configuration is required, the shared configuration's value overrides
			// the value given to setSourceType.
			if (isSourceCommonConfigReq())
			{
				return getCommonInputsConfigProvider().CommonConfigSourceType;
			}
			else
			{
				return sourceType;
			}
		}
		
		/// <summary> Returns the edge source
		/// 
		/// 
		/// </summary>
		private System.String getEdgeSource()
		{
			return edgeSource;
		}
		
		/// <summary> Setting methods</summary>
		public virtual System.String CurrentSource
		{
			set
			{
				this.currentSource = value;
			}
			
		}
		public virtual bool CurrentSourceReq
		{
			set
			{
				currentSourceReq = value;
			}
			
		}
		public virtual System.String VoltageSource
		{
			set
			{
				this.voltageSource = value;
			}
			
		}
		public virtual bool VoltageSourceReq
		{
			set
			{
				voltageSourceReq = value;
			}
			
		}
		public virtual bool EdgeSourceReq
		{
			set
			{
				edgeSourceReq = value;
			}
		}
		private double ExtAttentuationFactor
		{
			get
			{
				return externalAttenuationFactor;
			}
		}
		private System.String SelectedCurrentSource
		{
			get
			{
				if (isSourceCommonConfigReq())
				{
					return getCommonInputsConfigProvider().CommonConfigCurrentSource;
				}
				else
				{
					return this.currentSource;
				}
			}
		}
		private System.String SelectedVoltageSource
		{
			get
			{
				if (isSourceCommonConfigReq())
				{
					return getCommonInputsConfigProvider().CommonConfigVoltageSource;
				}
				else
				{
					return voltageSource;
				}
			}
		}

		private System.String PrevMeasCurSrc
		{
			get
			{
				return this.prevMeasCurSrc;
			}
			set
			{
				this.prevMeasCurSrc = value;
			}
		}
		
		private System.String PrevMeasIProbeType
		{
			get
			{
				return this.prevMeasIProbeType;
			}
			set
			{
				this.prevMeasIProbeType = value;
			}
		}
		
		private bool IProbeTypeChanged
		{
			// This always returns false.
			get { return false; }
		}
		
		private System.String PrevMeasVolSrc
		{
			get
			{
				return this.prevMeasVolSrc;
			}
			set
			{
				this.prevMeasVolSrc = value;
			}
		}
		
		private double PrevMeasExtAttenFact
		{
			get
			{
				return prevMeasExtAttenFact;
			}
			set
			{
				this.prevMeasExtAttenFact = value;
			}
		}

		/// <summary> Resets the attenuation of the previous src channel.
		/// Previous source name is not stored in this Common Config but stored as a Kvpair
		/// in the measurement's dataController field.So Instead of fetching previous source name
		/// for every new source request, it becomes the responsibility of measurement to store the new
		/// source name as reset unit once new source is requested.This method will then reset the atten of
		/// the stored source name.
		/// </summary>
		private void  resetUnitAttenofPrevChannel()
		{
		}
		
		/// <summary> Switch on the state of edge Source</summary>
		private void  switchonEdgeSource()
		{
			int error = Constants_Fields.INT_ZERO;
			
			//Check whether the given measurement source is valid
			if (isLiveSourceMath(edgeSource))
			{
				// A math edge source that refers to a reference waveform fails with E115, the same
				// rule as for the voltage source.
				System.String definition = m_objVerProxy.getDefinitionForMath(edgeSource);
				if (!(definition.IndexOf("Ref") == - 1))
				{
					voltSourceUnitsChangeNotReq = false;
					edgeSourceReq = false;
					throw new PWRException("E115");
				}
			}
			
			m_objVerProxy.setSelectedStateForWaveform(edgeSource, Constants_Fields.ON);
			try
			{
				System.Threading.Thread.Sleep(new System.TimeSpan(10000000L));
			}
			catch (System.Threading.ThreadInterruptedException e)
			{
				SupportClass.WriteStackTrace(e, System.Console.Error);
			}
			while (PWR2App.Application.DataController.CommonInputsConfigInterface.Error)
			{
				error = PWR2App.Application.DataController.CommonInputsConfigInterface.readError();
				if (2248 == error)
				{
					voltSourceUnitsChangeNotReq = false;
					edgeSourceReq = false;
					throw new PWRException("E112");
				}
				
				if (isLiveSourceMath(edgeSource))
				{
					if (2401 == error || 2402 == error || 2410 == error || 2411 == error || 2412 == error || 2413 == error)
					{
						voltSourceUnitsChangeNotReq = false;
						edgeSourceReq = false;
						throw new PWRException("E114");
					}
				}
			}
		}

		/// <summary> Setting methods</summary>
		public virtual void  setEdgeSource(System.String newEdgeSource)
		{
			edgeSource = newEdgeSource;
		}
		/// <summary> Determine if it's OK to overwrite the previous settings for a measurement, like
		/// current source, when the measurement is received
		/// 
		/// </summary>
		public virtual bool isIgnorePreviousState()
		{
			return ignorePreviousState;
		}
		/// <summary> Determine if it's OK to overwrite the previous settings for a measurement, like
		/// current source, when the measurement is received
		/// 
		/// </summary>
		public virtual void  setIgnorePreviousState(bool newIgnorePreviousState)
		{
			ignorePreviousState = newIgnorePreviousState;
		}
		
		/// <summary> Source of the variable indicating the Source-type</summary>
		/// <param name="newSourceType">source type value be it live or recall
		/// </param>
		public virtual void  setSourceType(System.String newSourceType)
		{
			sourceType = newSourceType;
		}

		public virtual bool VoltSourceUnitsChangeNotReq
		{
			set
			{
				this.voltSourceUnitsChangeNotReq = value;
			}
		}
		
		/// <summary> Intializes the required fields</summary>
		private void  initialize()
		{
			// This runs again from performSetup while ignorePreviousState is set. That refetches
			// the proxies and device and clears the previous source, probe type and attenuation,
			// so the next setup treats every channel as new.
			m_objVerProxy = VerticalSystemProxy.GetVerticalSystemProxy();
			m_objZoomProxy = ZoomSystemProxy.GetZoomSystemProxy();
			m_objCurProxy = CursorSystemProxy.GetCursorSystemProxy();
			m_objMeasProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
			prevMeasCurSrc = Constants_Fields.EMPTY_STRING;
			prevMeasIProbeType = Constants_Fields.EMPTY_STRING;
			prevMeasVolSrc = Constants_Fields.EMPTY_STRING;
			prevMeasExtAttenFact = 1;
            myDevice = ScopeProxyRegistry.Registry.getGpibDevice();
		}				
	}
}
