/*
 * Measures supply ripple on one scope channel by driving the instrument through cached proxy
 * objects and raw command strings sent to the device. preExecute runs importadjust, which derives
 * the timebase and sample rate from the ripple frequency and then takes three acquisitions. On
 * each one it computes mean and pk-pk in software with calculatemeanpktopk and rescales from them
 * with adjustimportscaleoffset, and at the end it reads the instrument's own pk-pk as the ripple
 * result. Those two methods share the import mean and pk-pk fields, so the computing one must run
 * first. The other helpers (autoAdjustment with autoAdjustPosition, rippleAutoset, scopeAutoset
 * with scopeRUNSTOPsetUP, and waveformcheck) set the vertical controls or check the signal from
 * the instrument's immediate measurements instead. Instrument steps are separated by fixed sleeps
 * from timedelay and by BUSY? or *OPC? polling, and the coupling field and the device timeout are
 * changed along the way.
 */
namespace Zalrotor.Scope.Applications.PWR.meas{
using System;
using System.Collections;
using PWR2App = Zalrotor.Scope.Applications.PWR.PWR2App;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using AbstractMeasurement = beltara.dso.meas.AbstractMeasurement;
using NumberToScientificFormatter = beltara.util.NumberToScientificFormatter;
using ErrorException = Zalrotor.Scope.Applications.PWR.util.ErrorException;
using AbstractGpibProxy = beltara.apps.dso.proxies.AbstractGpibProxy;
using AcquisitionSystemProxy = beltara.tds.proxies.AcquisitionSystemProxy;
using EdgeTriggerProxy = beltara.tds.proxies.EdgeTriggerProxy;
using HorizontalSystemProxy = beltara.tds.proxies.HorizontalSystemProxy;
using MeasurementSystemProxy = beltara.tds.proxies.MeasurementSystemProxy;
using ScopeSystemProxy = beltara.tds.proxies.ScopeSystemProxy;
using VerticalSystemProxy = beltara.tds.proxies.VerticalSystemProxy;
using PWRException = Zalrotor.Scope.Applications.PWR.util.PWRException;
using ResultRecord = Zalrotor.Scope.Applications.PWR.util.ResultRecord;
using CommonInputsConfigInterface = Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface;
using AbstractRippleConfigInterface = Zalrotor.Scope.Applications.PWR.interfaces.config.AbstractRippleConfigInterface;
using PropertySupport = Zalrotor.Scope.Applications.PWR.interfaces.PropertySupport;
using Constants = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants;
using WaveformChunkingModuleInterface = Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface;
using WaveformSpan = Zalrotor.Scope.Applications.PWR.wfm.WaveformSpan;
using WfmController = Zalrotor.Scope.Applications.PWR.wfm.WfmController;
using GpibDevice = beltara.api.gpib.GpibDevice;
using StaticAllocatedShortWaveform = beltara.api.tds.waveform.StaticAllocatedShortWaveform;
using ScopeProxyRegistry = beltara.apps.dso.proxies.ScopeProxyRegistry;
	/// <summary> Parent Algorithm for Ripple Measurement.
	/// 
	/// </summary>
	public abstract class AbstractRippleAlgorithm:PWRAlgorithm, AbstractRippleConfigInterface, PropertySupport
	{
		public const int MAX_ITER = 5;
		
		protected internal const double MIN_CHANGE = 0.1;
		
		///*-------------------------------------------------------------------------*/
		///*Algorithm Space variables                                                */
		///*-------------------------------------------------------------------------*/
		
		protected internal string coupling;
		
		protected internal string acqMode;
		
		protected internal string bandWidthLimit;
		
		public string channelSource;
		
		/// <summary>
		/// Ripple frequency in hertz. defaultSetup sets it to 10000 and
		/// setinputfrequencyforTimebase replaces it; importadjust derives the horizontal scale and
		/// the sample rate from it.
		/// </summary>
		public double AbstractcustomFrequencyValue;
		
		protected internal string defaultRippleSetup;
		
		protected internal string triggerCoupling;
		
		protected internal string triggerMode;
		
		protected internal string triggerSource;
		
		/// <summary>
		/// Last pk-pk ripple in volts, which importadjust reads from the instrument's immediate
		/// measurement at the end of a run.
		/// </summary>
		protected internal double rippleVoltage;
		
		/// <summary>
		/// Display text that importadjust builds from rippleVoltage; RippleResult returns it.
		/// </summary>
		protected internal string rippleresultvalue;
		
		protected internal string ripplermsvalue;
		
		protected internal string FreqType;
		
		protected internal double switchingFrequency;
		
		internal PWR2App app;
		
		internal CommonInputsConfigInterface aInput;
		
		internal NumberToScientificFormatter RippleFormater = new NumberToScientificFormatter(5);
		
		internal VerticalSystemProxy m_verticalProxy;
		
		internal HorizontalSystemProxy m_horizontalProxy;
		
		internal AcquisitionSystemProxy m_acqProxy;
		
		internal EdgeTriggerProxy m_edgeProxy;
		
		internal MeasurementSystemProxy m_measProxy;
		
		internal ScopeSystemProxy m_scopeProxy;
		
		/// <summary>
		/// Raw command channel to the instrument. Trigger level, trigger mode, horizontal
		/// resolution, sample rate, autoset and the BUSY? and *OPC? polls all go through it rather
		/// than through the proxies.
		/// </summary>
		internal GpibDevice myDevice;
		
		/// <summary>
		/// Mean and pk-pk in volts, computed in software by calculatemeanpktopk and consumed by
		/// adjustimportscaleoffset; resetall zeroes both.
		/// </summary>
		private double importmeanvalue = 0;
		
		private double importpkpkvalue = 0;
		
		/// <summary>
		/// Waveform last taken from the controller's source-one buffer. Its raw samples are scaled
		/// to volts with its own vertical scale and offset.
		/// </summary>
		private StaticAllocatedShortWaveform volWfm;
		
		/// <summary>
		/// Record length that importadjust compares with the application's maximum. Above that
		/// maximum the record length is clamped and the frequency-based timebase branch is skipped.
		/// </summary>
		private int actualrecordLength;
		
		/// <summary>
		/// One record is reused for every run; setRipplePKTPKResultvalue overwrites its value and
		/// unit in place.
		/// </summary>
		protected internal ResultRecord RipplePKTPKResultvalue = new ResultRecord();
		
		/// <summary>
		/// Caches the application singleton, its common-inputs interface, each instrument proxy and
		/// the device. Every later instrument call in this class depends on these, so the
		/// constructor runs this first.
		/// </summary>
		private void  InitBlock()
		{
			app = PWR2App.Application;
			aInput = app.DataController.CommonInputsConfigInterface;
			m_verticalProxy = VerticalSystemProxy.GetVerticalSystemProxy();
			m_horizontalProxy = HorizontalSystemProxy.GetHorizontalSystemProxy();
			m_acqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
			m_edgeProxy = EdgeTriggerProxy.GetEdgeTriggerProxy();
			m_measProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
			m_scopeProxy = ScopeSystemProxy.GetScopeSystemProxy();
			myDevice = ScopeProxyRegistry.Registry.getGpibDevice();
		}
		
		public virtual int ActualrecordLength
		{
			get
			{
				return actualrecordLength;
			}
			
			set
			{
				actualrecordLength = value;
			}
			
		}
		
		public virtual string ChannelSource
		{
			get
			{
				return channelSource;
			}
			
			set
			{
				channelSource = value;
			}
			
		}
		
		public virtual string RippleResult
		{
			get
			{
				return rippleresultvalue;
			}
			
		}
		
		/// <summary>
		/// Ripple works from a voltage source only, so this override and the next two report that
		/// no current source, no math voltage source and no reference waveform applies.
		/// </summary>
		public override bool CommonConfigCurrentSourceReq
		{
			get
			{
				return false;
			}
			
		}

		public override bool CommonConfigMathSourceReqForVoltage
		{
			get
			{
				return false;
			}
			
		}

		public override bool CommonConfigRefApplicable
		{
			get
			{
				return false;
			}
			
		}
		
		/// <summary>---------------------------------------------------------
		/// The default constructor. Initializes the proxies and the default
		/// ripple setup.
		/// ---------------------------------------------------------
		/// </summary>
		
		public AbstractRippleAlgorithm(AbstractMeasurement aParent)
			:base(aParent)
		{
			// The proxies and the application reference are cached before the defaults are
			// applied. defaultSetup is virtual, so a subclass override runs here, before that
			// subclass's own constructor body has executed.
			InitBlock();
			defaultSetup();
		}
		
		/// <summary>*******************************************************************************
		/// Sets offset, trigger level and scale from the imported mean and pk-pk values.
		/// *******************************************************************************
		/// </summary>
		public virtual void  adjustimportscaleoffset()
		{
			// Uses the import mean and pk-pk left by calculatemeanpktopk, so that method must run
			// first; importadjust calls the two in that order on each of its three passes.
			ScopeProxyRegistry regis = ScopeProxyRegistry.Registry;
			
			string src = ChannelSource;
			
			double curscale, curpos;
			double meanValue, pkpkValue;
			
			double UIS;
			
			m_measProxy.ImmediateSource1 = ChannelSource;
			
			
			//get the current settings
			
			curscale = m_verticalProxy.getScaleForChannel(ChannelSource);
			curpos = m_verticalProxy.getPositionForChannel(ChannelSource);
			
			meanValue = importmeanvalue;
			pkpkValue = importpkpkvalue;
			
			double value1 = meanValue;
			// The trigger level and the vertical offset are both set to the mean, so the trace is
			// centred on its DC level. checkforbusy waits for the instrument between the commands.
			myDevice.send("TRIGGER:MAIN:LEVEL " + value1.ToString(System.Globalization.CultureInfo.InvariantCulture));
			
			checkforbusy();
			m_verticalProxy.setOffsetForChannel(src, meanValue);
			checkforbusy();
			
			//*****************desk calling delay ********************
			timedelay(500);
			//*******************************************************
			
			if (isImportOffset(src))
			{
				// isImportOffset returns false in this class, so the halving happens only in a
				// subclass that overrides it.
				pkpkValue = pkpkValue / 2;
			}
			//fit in 3 divisions
			double valdiv;
			// Divisions to fill are three plus the distance the position moves the trace. Example:
			// pk-pk 0.6 V with position -1 gives 4 divisions and a proposed 0.15 V/div.
			valdiv = 3 + System.Math.Abs(curpos);
			UIS = pkpkValue / (valdiv);
			
			// The proposal passes through importvalidatescale, which may return the current scale
			// instead.
			double newscale = importvalidatescale(src, meanValue, UIS, valdiv, curscale);
			checkforbusy();
			m_verticalProxy.setScaleForChannel(src, newscale);
			checkforbusy();
			
			// The level is sent again after rescaling, with the same mean value.
			value1 = meanValue;
			myDevice.send("TRIGGER:MAIN:LEVEL " + value1.ToString(System.Globalization.CultureInfo.InvariantCulture));
			
			//*****************desk calling delay ********************
			timedelay(500);
			//*******************************************************
		}
		
		/// <summary>
		/// Moves the trace back to position zero only when the current position is above zero by
		/// more than DOUBLE_DELTA; a negative position is left as it is. The delay after the move
		/// is zero.
		/// </summary>
		protected internal virtual void  adjustPosition(string Source)
		{
			double curpos;
			int delay;
			double newPos;
			
			curpos = m_verticalProxy.getPositionForChannel(Source);
			
			delay = 0;
			newPos = 0.0;
			
			if (curpos - 0.0 > Constants_Fields.DOUBLE_DELTA)
			{
				m_verticalProxy.setPositionForChannel(Source, newPos);
				//*****************desk calling delay ********************
				timedelay(delay);
				//*******************************************************
			}
		}
		
		/// <summary>
		/// Checks a proposed volts-per-division value for src and returns the scale to apply in
		/// channel units. The scale and the mean are divided by the probe factor (external
		/// attenuation times 1/gain from getProbefactor), so band comparisons use probe-tip values;
		/// every return except the fallback multiplies back.
		/// </summary>
		protected internal virtual double adjustScale(string src, double offsetValue, double verticalScale, double MeanValue, double division, double currentVerticalScale)
		{
			
			double valdiv = division;
			
			double offset = System.Math.Abs(offsetValue);
			
			double curscale, proattenextatten, curScaleForProbe;
			double offsetForProbe, newscaleForProbe = verticalScale;
			
			double offsetForZoomIn = 0.0;
			double newScaleForZoomIn = 0.0;
			double MeanValueForZoomIn;
			double vx = verticalScale;
			double voffset = 0.0;
			string impedance;
			
			bool fiftyohm = false, scaleohmtz = false;
			
			//get the  vertical settings
			curscale = currentVerticalScale;
			
			// read probe attenuation and gain
			proattenextatten = m_verticalProxy.getProbefuncExtattenForChannel(src)
					* getProbefactor(src);
			
			curScaleForProbe = curscale / proattenextatten;
			
			offsetForProbe = offset / proattenextatten;
			
			newscaleForProbe = verticalScale / proattenextatten;
			
			MeanValueForZoomIn = System.Math.Abs(MeanValue / proattenextatten);
			
			impedance = m_verticalProxy.getImpedanceForChannel(src);
			
			// The impedance flag is set for FIFTYOHM at up to 1.0 per division, or for ONEMHOM at
			// up to 10.0, both at the probe tip and compared case-insensitively.
			if (impedance.ToUpper().Equals(AbstractRippleConfigInterface_Fields.FIFTYOHM.ToUpper()) && newscaleForProbe <= 1.0)
			{
				fiftyohm = true;
			}
			if (impedance.ToUpper().Equals(AbstractRippleConfigInterface_Fields.ONEMHOM.ToUpper()) && newscaleForProbe <= 10.0)
			{
				fiftyohm = true;
			}
			
			// voffset is a floor scale chosen by the band the probe-tip mean falls in. The bounds
			// are strict, so a mean of zero, a mean exactly on a band edge or a mean at or above
			// V3_OFFSET leaves voffset at 0.
			if ((MeanValueForZoomIn > 0) && (MeanValueForZoomIn < AbstractRippleConfigInterface_Fields.V1_OFFSET))
				voffset = 0.001;
			if ((MeanValueForZoomIn > AbstractRippleConfigInterface_Fields.V1_OFFSET) && (MeanValueForZoomIn < AbstractRippleConfigInterface_Fields.V2_OFFSET))
				voffset = 0.101;
			if ((MeanValueForZoomIn > AbstractRippleConfigInterface_Fields.V2_OFFSET) && (MeanValueForZoomIn < AbstractRippleConfigInterface_Fields.V3_OFFSET))
				voffset = 1.01;
			
			// The proposed probe-tip scale picks a band offset. A scale at or below zero, or above
			// V3_SCALE, picks none and leaves offsetForZoomIn at 0.
			if ((newscaleForProbe > 0) && (newscaleForProbe <= AbstractRippleConfigInterface_Fields.V1_SCALE))
			{
				offsetForZoomIn = AbstractRippleConfigInterface_Fields.V1_OFFSET;
				newScaleForZoomIn = AbstractRippleConfigInterface_Fields.V1_SCALE;
			}
			if ((newscaleForProbe > AbstractRippleConfigInterface_Fields.V1_SCALE & newscaleForProbe <= AbstractRippleConfigInterface_Fields.V2_SCALE))
			{
				offsetForZoomIn = AbstractRippleConfigInterface_Fields.V2_OFFSET;
				newScaleForZoomIn = AbstractRippleConfigInterface_Fields.V2_SCALE;
			}
			if ((newscaleForProbe > AbstractRippleConfigInterface_Fields.V2_SCALE & newscaleForProbe <= AbstractRippleConfigInterface_Fields.V3_SCALE))
			{
				offsetForZoomIn = AbstractRippleConfigInterface_Fields.V3_OFFSET;
				newScaleForZoomIn = AbstractRippleConfigInterface_Fields.V3_SCALE;
			}
			//common zoomin point
			if (offset <= offsetForZoomIn)
				scaleohmtz = true;
			else
				scaleohmtz = false;
			
			// The checks run in order. Both flags return the proposal unchanged. A mean within
			// division times scale of the band offset returns the proposal. The impedance flag
			// alone returns the larger of voffset and the proposal. Anything else returns the
			// current scale.
			if (fiftyohm && scaleohmtz)
			{
				return vx;
			}
			
			if (System.Math.Abs(MeanValueForZoomIn - offsetForZoomIn) <= (newscaleForProbe * valdiv))
			{
				return newscaleForProbe * proattenextatten;
			}
			
			if ((fiftyohm) & !(scaleohmtz))
			{
				return (((voffset < newscaleForProbe)?newscaleForProbe:voffset) * proattenextatten);
			}
			
			// This fallback returns the current scale in channel units, like the other returns,
			// which multiply back by the attenuation.
			return curscale;
		}
		
		/*------------------------------
		* Name - autoAdjustment
		*
		* Function to find the new vertical settings.
		*  (
		*              1. vertical scale settings and
		*              2. position and validate the scale value for the given source
		* -------------------------------
		*/
		
		protected internal virtual void  autoAdjustment(string src)
		{
			// Makes two passes of rescaling and then recentring on src with the instrument's
			// immediate measurements. Each pass measures mean and pk-pk and sets the trigger level
			// to the mean. It then proposes a scale from the mean's distance to the offset plus
			// the pk-pk and applies what adjustScale returns. Last, it re-measures the mean, makes
			// that the offset and trigger level, and calls autoAdjustPosition.
			ScopeProxyRegistry regis = ScopeProxyRegistry.Registry;
			m_measProxy.ImmediateSource1 = src;
			
			double curscale, curpos, curoffset;
			double offsetValue, newscale;
			double value;
			
			double pkthtovol, pktopkForVolts;
			
			double meanValue, pkpkValue, UIS;
			
			// The second pass reads back the scale, position and offset that the first pass wrote.
			for (int iter = 0; iter < 2; iter++)
			{
				
				//get the  vertical settings
				curscale = m_verticalProxy.getScaleForChannel(src);
				
				curpos = m_verticalProxy.getPositionForChannel(src);
				
				curoffset = m_verticalProxy.getOffsetForChannel(src);
				
				try
				{
					errorCheck(src, AbstractRippleConfigInterface_Fields.MEANVALUE);
				}
				catch (ErrorException exe)
				{
					PWR2App.Application.Notifier.notifyError(exe.Message);
				}
				m_measProxy.ImmediateSource1 = src;
				// ImmediateType must be set before ImmediateValue is read, because the value
				// returned belongs to the type currently selected.
				m_measProxy.ImmediateType = AbstractRippleConfigInterface_Fields.MEANVALUE;
				meanValue = m_measProxy.ImmediateValue;
				
				m_measProxy.ImmediateType = AbstractRippleConfigInterface_Fields.PKTOPKVALUE;
				
				try
				{
					errorCheck(src, AbstractRippleConfigInterface_Fields.PKTOPKVALUE);
				}
				catch (ErrorException exe)
				{
					PWR2App.Application.Notifier.notifyError(exe.Message);
				}
				pkpkValue = m_measProxy.ImmediateValue;
				
				value = meanValue;
				myDevice.send("TRIGGER:MAIN:LEVEL " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
				
				//get offset value
				curoffset = m_verticalProxy.getOffsetForChannel(src);
				
				
				// Example: mean 2.0 V, offset 1.5 V, pk-pk 0.4 V and position 0 give 0.9 V over 3
				// divisions, which proposes 0.3 V/div.
				pkthtovol = meanValue - curoffset;
				pkthtovol = System.Math.Abs(pkthtovol);
				
				// When ismaxOffset reports true, only half the pk-pk is added.
				if (ismaxOffset(src))
				{
					pkpkValue = pkpkValue / 2;
				}
				pktopkForVolts = pkthtovol + pkpkValue;
				
				//fit in 3 divisions
				double valdiv;
				valdiv = 3 + System.Math.Abs(curpos);
				
				UIS = pktopkForVolts / (valdiv);
				
				//validate scale
				newscale = adjustScale(src, curoffset, UIS, meanValue, valdiv, curscale);
				
				m_verticalProxy.setScaleForChannel(src, newscale);
				
				// The mean measured after this wait is taken at the new scale, and it becomes the
				// offset.
				timedelay(500);
				try
				{
					errorCheck(src, AbstractRippleConfigInterface_Fields.MEANVALUE);
				}
				catch (ErrorException exe)
				{
					PWR2App.Application.Notifier.notifyError(exe.Message);
				}
				//find offset value
				m_measProxy.ImmediateType = AbstractRippleConfigInterface_Fields.MEANVALUE;
				
				offsetValue = m_measProxy.ImmediateValue;
				
				value = offsetValue;
				myDevice.send("TRIGGER:MAIN:LEVEL " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
				
				//update new offset
				m_verticalProxy.setOffsetForChannel(src, offsetValue);
				
				//*****************desk calling delay ********************
				timedelay(500);
				//*******************************************************
				
				autoAdjustPosition(src);
			}
		}
		
		public void  errorCheck(string src1, string src2)
		{
		}
		
		/*------------------------------
		* Name -	autoAdjustPosition
		* <p>
		* Reads the mean and pk-pk values and, when the mean is away from the
		* current offset, moves the position so the waveform stays on screen.
		* </p>                 */
		
		protected internal virtual void  autoAdjustPosition(string source)
		{
			// Shifts the vertical position only when the measured mean is more than 0.05 from the
			// current offset and curpos is below DOUBLE_DELTA, which includes negative positions.
			string src = source;
			m_measProxy.ImmediateSource1 = src;
			
			double curpos;
			double pkthtovol, pktopkForVolts = 0.0, volts;
			double curscale, curoffset, meanValue, pkpkValue;
			double valdiv = - 1.0;
			
			curpos = m_verticalProxy.getPositionForChannel(src);
			
			//********************* desk calling delay ************************
			curoffset = m_verticalProxy.getOffsetForChannel(src);
			timedelay(100);
			//***************************************************************
			m_measProxy.ImmediateSource1 = src;
			m_measProxy.ImmediateType = AbstractRippleConfigInterface_Fields.MEANVALUE;
			try
			{
				errorCheck(src, AbstractRippleConfigInterface_Fields.MEANVALUE);
			}
			catch (ErrorException exe)
			{
				PWR2App.Application.Notifier.notifyError(exe.Message);
			}
			meanValue = m_measProxy.ImmediateValue;
			
			m_measProxy.ImmediateType = AbstractRippleConfigInterface_Fields.PKTOPKVALUE;
			
			try
			{
				errorCheck(src, AbstractRippleConfigInterface_Fields.PKTOPKVALUE);
			}
			catch (ErrorException exe)
			{
				PWR2App.Application.Notifier.notifyError(exe.Message);
			}
			pkpkValue = m_measProxy.ImmediateValue;
			
			curoffset = m_verticalProxy.getOffsetForChannel(src);
			curscale = m_verticalProxy.getScaleForChannel(src);
			
			// Offset and scale are read again after the measurements, so the distance uses the
			// values in force at that point.
			pkthtovol = System.Math.Abs(curoffset - meanValue);
			
			double newpos, displacement, minpos, maxpos;
			
			minpos = 5.0 - curpos;
			maxpos = 5.0 + curpos;
			if ((pkthtovol > 0.05) && (curpos - 0.0 < Constants_Fields.DOUBLE_DELTA))
			{
				// Distance and pk-pk are converted to divisions, and the shift is 5 divided by
				// their sum. Example: 0.5 V away at 0.1 V/div is 5 divisions and 0.2 V pk-pk is 2,
				// so the shift is 5/7, about 0.71 divisions.
				displacement = pkthtovol / curscale;
				pktopkForVolts = ( pkpkValue )/curscale;
				valdiv = displacement + pktopkForVolts / 2;
				
				// A positive mean moves the position down by the shift and a negative mean moves
				// it up; a mean of exactly zero leaves it where it is.
				if (meanValue > 0)
				{
					volts = (5 / (displacement + pktopkForVolts));
					newpos = curpos - volts;
					
					m_verticalProxy.setPositionForChannel(src, newpos);
					
					//*****************desk calling delay ********************
					timedelay(500);
					//*******************************************************
				}
				if (meanValue < 0)
				{
					volts = (5 / (displacement + pktopkForVolts));
					newpos = curpos + volts;
					
					m_verticalProxy.setPositionForChannel(src, newpos);
					
					//*****************desk calling delay ********************
					timedelay(500);
					//*******************************************************
				}
			}
		}
		
		/*------------------------------
		* Name -	Autoset
		* <p>
		* Runs the instrument autoset and waits until the operation is complete.
		* -------------------------------
		*/
		
		public virtual void  autoset()
		{
			// Saves the device timeout and sets it to 14 while the autoset runs. It starts the
			// instrument autoset, waits 3 s, then polls *OPC? until the reply parses to a non-zero
			// integer, and restores the saved timeout.
			string ret;
			int delay = 14;
			int prev = myDevice.Timeout;
			myDevice.Timeout = 14;
			
			myDevice.send("AUTOSET EXECUTE");
			
			timedelay(3000);
			
			do
			{
				try
				{
					// TimeSpan ticks are 100 ns, so 2,000,000 ticks is a 200 ms pause before each
					// poll.
					System.Threading.Thread.Sleep(new System.TimeSpan(2000000));
				}
				catch (System.Threading.ThreadInterruptedException)
				{
				}
				ret = myDevice.getReplyForQuery("*OPC?");
			}
			while (int.Parse(ret) == 0);
			myDevice.Timeout = prev;
		}
		
		/*-------------------------------
		*Name - Calculate the mean and pkpk
		*
		------------------------------*/
		
		public virtual void  calculatemeanpktopk()
		{
			// Fills the import fields with mean and pk-pk, in volts, computed from the source-one
			// waveform. Each raw sample becomes sample × VerticalScale − VerticalOffset of that
			// waveform. Example: raw 200 at scale 0.01 and offset 1.0 gives 1.0 V.
			WfmController wc = PWR2App.Application.WfmController;
			WaveformChunkingModuleInterface chunking = PWR2App.Application.WfmChunkModule;
			importmeanvalue = 0;
			importpkpkvalue = 0;
			int num = 0;
			double offset;
			double scaleval;
			double wfmvalues;
			volWfm = wc.SourceOneWfm;
			//get the vertical offset and scale for calculation in volts
			offset = volWfm.VerticalOffset;
			
			scaleval = volWfm.VerticalScale;
			
			try
			{
				// If the record length cannot be read, the stack trace goes to standard error and
				// num stays 0. The loop then does not run, and the mean becomes sum/0, which is
				// infinite or NaN in double arithmetic.
				num = chunking.getRecordLength(ChannelSource);
			}
			catch (System.Exception ex)
			{
				SupportClass.WriteStackTrace(ex, System.Console.Error);
			}
			
			wfmvalues = volWfm.data[1] * scaleval - offset;
			double vmin = wfmvalues;
			double vmax = wfmvalues;
			
			double sum = wfmvalues;
			
			for (int i = 0; i < num - 1; i++)
			{
				wfmvalues = volWfm.data[i] * scaleval - offset;
				
				if (wfmvalues < vmin)
				{
					vmin = wfmvalues;
				}
				if (wfmvalues > vmax)
				{
					vmax = wfmvalues;
				}
				sum += wfmvalues;
			}
			//************************calculated in Volts*************
			importmeanvalue = sum / num;
			importpkpkvalue = (vmax - vmin);
		}
		
		/*------------------------------
		* <summary>Description:      Checks the BUSY flag in the scope until
		*                            the pending operation is completed.
		* ------------------------------  </summary>
		*/
		public virtual void  checkforbusy()
		{
			// Sleeps 200 ms and then queries BUSY?, repeating until the reply parses to 0, with no
			// limit on the number of polls. An interrupt during the sleep becomes PWRException
			// E110, and a non-numeric reply makes int.Parse throw.
			int waited = 0;
			string ret;
			
			do
			{
				waited++;
				try
				{
					System.Threading.Thread.Sleep(new System.TimeSpan(2000000));
				}
				catch (System.Threading.ThreadInterruptedException)
				{
					throw new PWRException("E110");
				}
				ret = myDevice.getReplyForQuery("BUSY?");
			}
			while (int.Parse(ret) != 0);
		}
		
		/*------------------------------
		* Name - default_setup
		* <p>
		* Default vertical settings for each ripple method
		* <p>
		* Assigns default values to the variables
		* Copies the source channel and AcqMode
		* </p>
		*/
		
		public virtual void  defaultSetup()
		{
			// Reads the configured voltage source afresh rather than through the cached aInput
			// field, and makes it both the measurement and the trigger source. Only fields change
			// here; nothing reaches the instrument until doRippleSetup runs.
			CommonInputsConfigInterface aInput = PWR2App.Application.DataController.CommonInputsConfigInterface;
			
			channelSource = aInput.CommonConfigVoltageSource;
			
			acqMode = AbstractRippleConfigInterface_Fields.ACQMODEHIRES;
			
			bandWidthLimit = AbstractRippleConfigInterface_Fields.BWL20MHZ;
			
			coupling = AbstractRippleConfigInterface_Fields.AC;
			
			triggerSource = channelSource;
			
			triggerCoupling = AbstractRippleConfigInterface_Fields.TRIGHFREJ;
			
			triggerMode = AbstractRippleConfigInterface_Fields.AUTOMODE;
			
			AbstractcustomFrequencyValue = 10000.0;
		}
		
		/*------------------------------
		* Name - doRippleSetup
		* <p>
		*  Vertical and trigger settings to know what are the default parameters being set for methods.
		* </p>
		*/
		
		public virtual void  doRippleSetup()
		{
			
			// Coupling, bandwidth and trigger source use the refreshed voltage source.
			ChannelSource = aInput.CommonConfigVoltageSource;
			
			// Applies whatever the coupling field holds, including DC if scopeAutoset switched it
			// for a FIFTYOHM channel.
			m_verticalProxy.setCouplingForChannel(channelSource, coupling);
			
			m_verticalProxy.setBandwidthForChannel(channelSource, bandWidthLimit);
			m_acqProxy.AcquisitionMode = acqMode;
			
			//*******************************************************
			//	setting the mode before
			//  setting the trigger coupling
			myDevice.send("TRIGGER:MAIN:MODE " + triggerMode);
			
			//*******************************************************
			
			m_edgeProxy.setCoupling(AbstractRippleConfigInterface_Fields.MAINTRIGGER, triggerCoupling);
			// The edge trigger takes channelSource directly.
			m_edgeProxy.setSource(AbstractRippleConfigInterface_Fields.MAINTRIGGER, channelSource);
			
			//*****************desk calling delay ********************
			timedelay(2000);
			//*******************************************************
		}
		
		public override void  execute()
		{
		}
		
		/*-------------------------
		* performs local FORCETRIG
		-------------------------*/
		public virtual void  forceTrigger()
		{
			// Asks the instrument for the main trigger mode and forces a trigger only when the
			// reply, compared case-insensitively, is NORMAL; in any other mode it sends nothing.
			ScopeProxyRegistry regis = ScopeProxyRegistry.Registry;
			string ret;
			
			bool normalMode = false;
			
			// get the trigger mode
			ret = myDevice.getReplyForQuery("TRIGGER:MAIN:MODE?");
			
			normalMode = ret.ToUpper().Equals("NORMAL".ToUpper());
			
			// the trigger is only forced when the mode is normal
			if (normalMode)
			{
				//*****************desk calling delay ********************
				timedelay(500);
				//*******************************************************
				
				
				myDevice.send("TRIGGER FORCE");
				
				
				string trigger1 = "TRIGGER FORCE";
				string trigger2 = "TRIGger FORCe";
				myDevice.send(trigger1);
				myDevice.send(trigger2);
				myDevice.send("TRIGger FORCe");
				
				
				//*****************desk calling delay ********************
				timedelay(500);
				//*******************************************************
			}
		}
		
		/// <summary>
		/// Returns the reciprocal of the probe gain queried from the instrument, parsed with the
		/// invariant culture. Example: gain 0.1 gives 10. A gain of 0 gives positive infinity, and
		/// a reply that does not parse throws FormatException.
		/// </summary>
		public virtual double getProbefactor(string src)
		{
			double probe;
			
			string ret = ScopeProxyRegistry.Registry.getGpibDevice().getReplyForQuery(src + ":PROBE:GAIN? ");
			probe = System.Double.Parse(ret, System.Globalization.CultureInfo.InvariantCulture);
			return (1 / probe);
		}
		
		/*-------------------------
		*This function will give customfrequency value from channeloutput
		-------------------------*/
		public virtual double getRippleCustomFrequencyValue()
		{
			return AbstractcustomFrequencyValue;
		}
		
		/*------------------------------
		* Name - 	importadjust
		*
		* <p>
		* Sets up the timebase for the ripple frequency, acquires the waveform
		* several times, adjusts offset and scale from the computed mean and
		* pk-pk values and finally reads the pk-pk ripple voltage.
		* </p>
		------------------------------*/
		
		public virtual void  importadjust(System.Object currentItem)
		{
			
			// Runs the full measurement and is called from preExecute. currentItem must be a
			// WaveformSpan; any failure while processing it becomes PWRException E102.
			PWR2App app = PWR2App.Application;
			CommonInputsConfigInterface aInput = app.DataController.CommonInputsConfigInterface;
			
			double curscale;
			double tempscale;
			string src;
			string couple;
			string temp;
			
			src = ChannelSource;
			
			WaveformChunkingModuleInterface chunking = app.WfmChunkModule;
			WfmController wc = app.WfmController;
			
			couple = coupling;
			// Clears the import mean and pk-pk before the passes that recompute them.
			resetall();
			
			
			myDevice.send("TRIGGER:MAIN:MODE " + AbstractRippleConfigInterface_Fields.AUTOMODE);
			myDevice.send("TRIGGER:MAIN:TYPE " + AbstractRippleConfigInterface_Fields.EDGETYPE);
			
			curscale = m_horizontalProxy.MainScale;
			// Sets half a period of the ripple frequency per division; example: 10000 Hz gives 50
			// µs. The else branch below replaces this value.
			tempscale = 1.0 / ((2 * AbstractcustomFrequencyValue));
			m_horizontalProxy.MainScale = (tempscale);
			// When the requested record length exceeds the maximum, only the record length is
			// clamped, and the frequency-specific timebase and sample-rate setup is skipped.
			if (ActualrecordLength > (app.ApplicationInpts.getMaxRecordlength()))
			{
				m_horizontalProxy.RecordLength = app.ApplicationInpts.getMaxRecordlength();
				checkforbusy();
			}
			else
			{
				m_horizontalProxy.MainScale = (tempscale);
				
				// Line ripple at exactly FREQ_FIFTY_HZ or FREQ_SIXTY_HZ uses LINETIMEBASE; any
				// other line frequency uses a tenth of it and waits 3 s. Both paths set the sample
				// rate to 100 times the frequency, for example 40000 for 400 Hz.
				if (app.Measurement.getAlgorithmName().Equals(Constants_Fields.MEAS_RIPPLE_LINE))
				{
					//line ripple
					if (getRippleCustomFrequencyValue() == AbstractRippleConfigInterface_Fields.FREQ_FIFTY_HZ || getRippleCustomFrequencyValue() == AbstractRippleConfigInterface_Fields.FREQ_SIXTY_HZ)
					{
						m_horizontalProxy.MainScale = (AbstractRippleConfigInterface_Fields.LINETIMEBASE);
						
						temp = "Horizontal:resolution " + AbstractRippleConfigInterface_Fields.LINERECORD;
						
						
						myDevice.send(temp);
					}
					else
					{
						//this is for 400 Hz
						
						m_horizontalProxy.MainScale = (AbstractRippleConfigInterface_Fields.LINETIMEBASE / 10);
						
						temp = "Horizontal:resolution " + AbstractRippleConfigInterface_Fields.LINERECORD;
						myDevice.send(temp);
						
						timedelay(3000);
					}
					myDevice.send("Horizontal:main:samplerate " + (100 * getRippleCustomFrequencyValue()).ToString(System.Globalization.CultureInfo.InvariantCulture));
				}
				else
				{
					//other ripple measurements
					
					m_horizontalProxy.MainScale = ((2 / (getRippleCustomFrequencyValue())) / 5);
					
					// The scale just set is (2/f)/5, which is 40 µs/div at 10000 Hz. The same
					// LINERECORD resolution follows, with a sample rate of 100 × f, 1000000 at
					// 10000 Hz.
					temp = "Horizontal:resolution " + AbstractRippleConfigInterface_Fields.LINERECORD;
					myDevice.send(temp);
					
					// set the samplerate depending on the frequency
					myDevice.send("Horizontal:main:samplerate " + (100 * getRippleCustomFrequencyValue()).ToString(System.Globalization.CultureInfo.InvariantCulture));
				}
				//*****************desk calling delay ********************
				checkforbusy();
				
				//*******************************************************
			}
			
			//---------------------------
			//take the sample again
			//---------------------------
			m_acqProxy.AcquisitionState = "ON";
			
			//*****************desk calling delay ********************
			timedelay(2000);
			//*******************************************************
			
			
			try
			{
				// Any failure while waiting or checking the channel becomes E110, and a channel in
				// preview becomes E102. The same checks follow each acquisition below.
				app.CommonControl.waitOnbusy();
				app.CommonControl.isChannelAvailable(ChannelSource);
			}
			catch (System.Exception exc)
			{
				throw new PWRException("E110");
			}
			
			if (app.CommonControl.isPreview(ChannelSource))
			{
				throw new PWRException("E102");
			}
			
			// Three passes, each rescaling from the capture before it. A pass takes a single
			// sequence acquisition with a forced trigger, copies the waveform into the
			// controller's source one and returns to run/stop. It then computes mean and pk-pk in
			// software and feeds them to adjustimportscaleoffset.
			for (int i = 0; i < 3; i++)
			{
				
				//*****************desk calling delay ********************
				timedelay(2000);
				
				//*******************************************************
				
				//*****************desk calling delay ********************
				m_acqProxy.AcquisitionState = "ON";
				m_acqProxy.StopCondition = "SEQUENCE";
				m_acqProxy.AcquisitionState = "ON";
				
				timedelay(1000);
				
				//*******************************************************
				
				forceTrigger();
				
				checkforbusy();
				
				try
				{
					app.CommonControl.waitOnbusy();
					app.CommonControl.isChannelAvailable(ChannelSource);
				}
				catch (System.Exception exc)
				{
					throw new PWRException("E110");
				}
				
				if (app.CommonControl.isPreview(ChannelSource))
				{
					throw new PWRException("E102");
				}
				try
				{
					// SourceOne is set before processSourceOneWaveform, and calculatemeanpktopk
					// later reads the result through SourceOneWfm.
					wc.SourceOne = (src);
					wc.processSourceOneWaveform((WaveformSpan) currentItem);
				}
				catch (System.Exception ex)
				{
					throw new PWRException("E102");
				}
				
				m_acqProxy.StopCondition = "RUNSTOP";
				m_acqProxy.AcquisitionState = "ON";
				
				//*****************desk calling delay ********************
				timedelay(2000);
				//*******************************************************
				try
				{
					app.CommonControl.waitOnbusy();
					app.CommonControl.isChannelAvailable(ChannelSource);
				}
				catch (System.Exception exc)
				{
					throw new PWRException("E110");
				}
				
				if (app.CommonControl.isPreview(ChannelSource))
				{
					throw new PWRException("E102");
				}
				calculatemeanpktopk();
				
				adjustimportscaleoffset();
			}
			
			// After the passes, one last single acquisition at the settled scale supplies the
			// reported value.
			m_acqProxy.StopCondition = "SEQUENCE";
			m_acqProxy.AcquisitionState = "ON";
			
			//*****************desk calling delay ********************
			timedelay(1000);
			//*******************************************************
			
			forceTrigger();
			
			//*****************desk calling delay ********************
			checkforbusy();
			//*******************************************************
			
			try
			{
				app.CommonControl.waitOnbusy();
				app.CommonControl.isChannelAvailable(ChannelSource);
			}
			catch (System.Exception exc)
			{
				throw new PWRException("E110");
			}
			if (app.CommonControl.isPreview(ChannelSource))
			{
				throw new PWRException("E102");
			}
			
			
			//*****************desk calling delay ********************
			timedelay(500);
			//*******************************************************
			//-------------------------
			// retrieve the result
			//-------------------------
			m_measProxy.ImmediateSource1 = src;
			
			checkforbusy();
			
			// The ripple is the instrument's own pk-pk measurement on src, not the software value
			// from calculatemeanpktopk.
			m_measProxy.ImmediateType = AbstractRippleConfigInterface_Fields.PKTOPKVALUE;
			
			checkforbusy();
			rippleVoltage = m_measProxy.ImmediateValue;
			
			// Both the display string and the result record report the value in volts.
			rippleresultvalue = " Ripple value is " + RippleFormater.stringForValue(rippleVoltage) + "V";
			
			setRipplePKTPKResultvalue(rippleVoltage);
		}
		
		/*------------------------------
		* <summary> Name -  importvalidatescale
		* <p>
		* Function to validate the vertical settings.
		* <p>
		* Takes in the source, offset, new scale, divisions and the current scale.
		* <p>
		* Based on the difference between the offset and the new scale, a new scale is returned.
		* </p>
		------------------------------*/
		
		public virtual double importvalidatescale(string src, double offsetValue, double verticalScale, double division, double currentVerticalScale)
		{
			
			// Makes the same decision as adjustScale, except that the bands, voffset and the
			// distance check all use the probe-tip offset argument (importadjust passes the mean).
			// Its first branch returns the proposal scaled back, which equals verticalScale.
			double curscale, proattenextatten;
			double newscaleForProbe;
			double offsetForProbe;
			double scaleForZoomIn = 0.0;
			double newScaleForZoomIn = 0.0;
			double voffset = 0.0;
			string impedance;
			
			
			double offset = System.Math.Abs(offsetValue);
			
			bool fiftyohm = false, scaleohmtz = false;
			
			//get the vertical settings
			curscale = verticalScale;
			
			// read probe attenuation and gain
			proattenextatten = m_verticalProxy.getProbefuncExtattenForChannel(src)
					* getProbefactor(src);
			
			newscaleForProbe = curscale / proattenextatten;
			
			offsetForProbe = offset / proattenextatten;
			
			impedance = m_verticalProxy.getImpedanceForChannel(src);
			
			if (impedance.ToUpper().Equals(AbstractRippleConfigInterface_Fields.FIFTYOHM.ToUpper()) && newscaleForProbe <= 1.0)
			{
				fiftyohm = true;
			}
			if (impedance.ToUpper().Equals(AbstractRippleConfigInterface_Fields.ONEMHOM.ToUpper()) && newscaleForProbe <= 10.0)
			{
				fiftyohm = true;
			}
			
			// The bounds are strict: an offset of zero or one exactly on a band edge leaves
			// voffset at 0, and the fiftyohm-only branch then returns the positive proposal.
			if ((offsetForProbe > 0) && (offsetForProbe < AbstractRippleConfigInterface_Fields.V1_OFFSET))
				voffset = 0.001;
			if ((offsetForProbe > AbstractRippleConfigInterface_Fields.V1_OFFSET) && (offsetForProbe < AbstractRippleConfigInterface_Fields.V2_OFFSET))
				voffset = 0.101;
			if ((offsetForProbe > AbstractRippleConfigInterface_Fields.V2_OFFSET) && (offsetForProbe < AbstractRippleConfigInterface_Fields.V3_OFFSET))
				voffset = 1.01;
			
			if ((newscaleForProbe > 0) && (newscaleForProbe <= AbstractRippleConfigInterface_Fields.V1_SCALE))
			{
				scaleForZoomIn = AbstractRippleConfigInterface_Fields.V1_OFFSET;
				newScaleForZoomIn = AbstractRippleConfigInterface_Fields.V1_SCALE;
			}
			if ((newscaleForProbe > AbstractRippleConfigInterface_Fields.V1_SCALE & newscaleForProbe <= AbstractRippleConfigInterface_Fields.V2_SCALE))
			{
				scaleForZoomIn = AbstractRippleConfigInterface_Fields.V2_OFFSET;
				newScaleForZoomIn = AbstractRippleConfigInterface_Fields.V2_SCALE;
			}
			if ((newscaleForProbe > AbstractRippleConfigInterface_Fields.V2_SCALE & newscaleForProbe <= AbstractRippleConfigInterface_Fields.V3_SCALE))
			{
				scaleForZoomIn = AbstractRippleConfigInterface_Fields.V3_OFFSET;
				newScaleForZoomIn = AbstractRippleConfigInterface_Fields.V3_SCALE;
			}
			
			if (offsetForProbe <= scaleForZoomIn)
				scaleohmtz = true;
			else
				scaleohmtz = false;
			
			if (fiftyohm && scaleohmtz)
			{
				return newscaleForProbe * proattenextatten;
			}
			
			// Example: a probe-tip proposal of 0.05 over 4 divisions accepts an offset within 0.2
			// of the band offset.
			if (System.Math.Abs(offsetForProbe - scaleForZoomIn) <= (newscaleForProbe * division))
			{
				return newscaleForProbe * proattenextatten;
			}
			
			if ((fiftyohm) & !(scaleohmtz))
			{
				return (((voffset < newscaleForProbe)?newscaleForProbe:voffset) * proattenextatten);
			}
			
			// The fallback keeps the scale the caller passed in as the channel's current one.
			return currentVerticalScale;
		}
		
		/*--
		* check for 50 ohm
		*-- */
		
		public virtual bool ischannelfiftyOhms(string Source)
		{
			// Uses an exact, case-sensitive match against FIFTYOHM, unlike the case-insensitive
			// compare in adjustScale and importvalidatescale.
			ScopeProxyRegistry regis = ScopeProxyRegistry.Registry;
			string ret;
			ret = m_verticalProxy.getImpedanceForChannel(Source);
			
			if (ret.Equals(AbstractRippleConfigInterface_Fields.FIFTYOHM))
				return true;
			else
				return false;
		}
		
		/// <summary>
		/// Hook for adjustimportscaleoffset, where returning true halves the pk-pk; this class
		/// always returns false.
		/// </summary>
		public virtual bool isImportOffset(string src)
		{
			return false;
		}
		
		/*------------------------------
		* Name - ismaxOffset
		* <p>
		* Compares the current offset with the maximum offset of the scale range.
		*</p>
		* -------------------------------
		*/
		protected internal virtual bool ismaxOffset(string src)
		{
			// Divides the scale and the absolute offset by the external attenuation only, without
			// the probe gain factor that adjustScale uses, then picks a band limit maxv from the
			// scale.
			double currentoffet;
			double currentscale;
			double trprobfactor = 1.0;
			
			
			double vdivscale;
			double voffset;
			double maxv = 0.0;
			
			currentscale = m_verticalProxy.getScaleForChannel(src);
			
			currentoffet = System.Math.Abs(m_verticalProxy.getOffsetForChannel(src));
			
			trprobfactor = m_verticalProxy.getProbefuncExtattenForChannel(src);
			
			vdivscale = currentscale / trprobfactor;
			voffset = currentoffet / trprobfactor;
			
			if (vdivscale > 0 & vdivscale <= AbstractRippleConfigInterface_Fields.V1_SCALE)
			{
				maxv = AbstractRippleConfigInterface_Fields.V1_OFFSET;
			}
			if (vdivscale > AbstractRippleConfigInterface_Fields.V1_SCALE & vdivscale <= AbstractRippleConfigInterface_Fields.V2_SCALE)
			{
				maxv = AbstractRippleConfigInterface_Fields.V2_OFFSET;
			}
			if (vdivscale > AbstractRippleConfigInterface_Fields.V2_SCALE & vdivscale <= AbstractRippleConfigInterface_Fields.V3_SCALE)
			{
				maxv = AbstractRippleConfigInterface_Fields.V3_SCALE;
			}
			if (voffset < maxv)
			{
				return false;
			}
			
			return false;
		}
		
		public override void  preExecute(System.Object currentItem)
		{
			// The whole measurement runs here, passing the current item on to importadjust.
			importadjust(currentItem);
		}
		
		/*------------------------------
		* <summary> Name - Resetall
		* <p>
		* Reset the parameters.
		* <p>
		* </summary> */
		public virtual void  resetall()
		{
			importpkpkvalue = 0;
			importmeanvalue = 0;
		}
		
		/*--
		*Custom autoset for ripple measurements, used to find the offset value for regular waveforms.
		*
		*Algorithm:
		*
		*Read current scale
		*Read current position
		*Read current offset
		*
		*Read mean value and use it as offset value.
		*
		*Read pk-pk value twice.
		*
		*Check the error status, if the status is 548, move the position to -3. If status is 549, move the position to 3. If status is 547, move scale to pkpkValue, else to pkpkValue / 4.
		*--*/
		
		public virtual bool rippleAutoset(string src)
		{
			// Sets free-running acquisition, then measures the mean once before the lock and once
			// inside it.
			m_acqProxy.StopCondition = "RUNSTOP";
			m_acqProxy.AcquisitionState = "RUN";
			
			m_measProxy.ImmediateSource1 = src;
			int premeasst = 0;
			double curscale;
			double curpos, curoffset;
			double offsetValue;
			double newOffsetValue;
			int status = 0;
			double pkpkValue;
			
			curscale = m_verticalProxy.getScaleForChannel(src);
			curpos = m_verticalProxy.getPositionForChannel(src);
			curoffset = m_verticalProxy.getOffsetForChannel(src);
			
			m_measProxy.ImmediateSource1 = src;
			m_measProxy.ImmediateType = AbstractRippleConfigInterface_Fields.MEANVALUE;
			
			offsetValue = m_measProxy.ImmediateValue;
			
			// The lock is on the device object behind the measurement proxy, so other code that
			// locks that same object waits until these offset and scale changes finish.
			lock (((AbstractGpibProxy) m_measProxy).Device)
			{
				m_measProxy.ImmediateSource1 = src;
				m_measProxy.ImmediateType = AbstractRippleConfigInterface_Fields.MEANVALUE;
				newOffsetValue = m_measProxy.ImmediateValue;
				// Drains the error flag: readError is called while Error is true, and only the
				// last code read is kept. With no pending error, status stays 0.
				while (PWR2App.Application.DataController.CommonInputsConfigInterface.Error)
				{
					status = PWR2App.Application.DataController.CommonInputsConfigInterface.readError();
				}
				
				if (status == 0)
				{
					//---------------------------------------
					// if everything is normal (status is 0), the offset is set to the new MEAN value
					//----------------------------------------
					m_verticalProxy.setOffsetForChannel(src, newOffsetValue);
				}
				else
					m_verticalProxy.setOffsetForChannel(src, offsetValue);
				
				// premeasst is not reset between the two passes, so a pass that reads no error
				// repeats the action of the previous code. Example: pk-pk 0.8 V with no error ever
				// read sets 0.2 V/div.
				for (int i = 0; i < 2; i++)
				{
					//*****************desk calling delay ********************
					timedelay(100);
					//*******************************************************
					m_measProxy.ImmediateSource1 = src;
					m_measProxy.ImmediateType = AbstractRippleConfigInterface_Fields.PKTOPKVALUE;
					pkpkValue = m_measProxy.ImmediateValue;
					
					while (PWR2App.Application.DataController.CommonInputsConfigInterface.Error)
					{
						premeasst = PWR2App.Application.DataController.CommonInputsConfigInterface.readError();
					}
					
					if (premeasst == 548)
					{
						m_verticalProxy.setPositionForChannel(src, - 3);
					}
					else if (premeasst == 549)
					{
						m_verticalProxy.setPositionForChannel(src, 3);
					}
					else if (premeasst == 547)
					{
						m_verticalProxy.setScaleForChannel(src, pkpkValue);
					}
					//---------------------------------------
					// else, we set the scale to pkpkValue/4
					//---------------------------------------
					else
						m_verticalProxy.setScaleForChannel(src, pkpkValue / 4);
				}
			}
			// Returns true on every path.
			return true;
		}
		
		/*------------------------------
		* Name -	ScopeAutoset
		* <p>
		* Runs the scope autoset on the voltage source only before the
		* ripple measurement is taken.
		* </p>
		*  Sets the record length, switches the other channels off,
		*  runs autoset twice and restores the channels.
		*/
		protected internal virtual void  scopeAutoset()
		{
			// Runs the instrument autoset on the voltage source alone. It remembers which of the
			// first getNOOFChannel channels are displayed, turns them off and shows only src. It
			// then runs autoset twice, restores the remembered channels and ends in run/stop via
			// scopeRUNSTOPsetUP. getNOOFChannel must not exceed four, the length of channelname.
			PWR2App app = PWR2App.Application;
			CommonInputsConfigInterface aInput = app.DataController.CommonInputsConfigInterface;
			
			string[] channelname = new string[]{"Ch1", "Ch2", "Ch3", "Ch4"};
			
			bool[] enabled = new bool[4];
			string src;
			int AppInstances;
			
			ArrayList arrlist = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			
			//set recordlength
			m_horizontalProxy.RecordLength = 1000;
			
			//Channel for setting the scopeAutoset
			src = aInput.CommonConfigVoltageSource;
			AppInstances = PWR2App.Application.ApplicationInpts.getNOOFChannel();
			
			for (int i = 0; i < AppInstances; i++)
			{
				// A channel counts as enabled only when the state query returns exactly "1".
				if ("1".Equals(m_verticalProxy.getSelectedStateForWaveform(channelname[i])))
					enabled[i] = true;
				else
					enabled[i] = false;
			}
			
			for (int i = 0; i < AppInstances; i++)
			{
				if (enabled[i])
				{
					m_verticalProxy.setSelectedStateForWaveform(channelname[i], "OFF");
				}
			}
			
			m_verticalProxy.setSelectedStateForWaveform(src, "ON");
			
			// On a FIFTYOHM input with AC coupling, the coupling field itself becomes DC, so the
			// change carries over to later setups such as doRippleSetup.
			if (ischannelfiftyOhms(src) == true && coupling.Equals("AC"))
			{
				coupling = "DC";
			}
			m_verticalProxy.setCouplingForChannel(src, coupling);
			
			//*****************desk calling delay ********************
			//This delay will make sure that setSelectedStateForWaveform
			//is invoked properly before autoset command is called.
			timedelay(2000);
			//*******************************************************
			checkforbusy();
			
			//*****************desk calling delay ********************
			//Autoset is run twice to get valid
			//pk-pk and mean values for the vertical offset.
			//*******************************************************
			autoset();
			timedelay(2000);
			
			autoset();
			timedelay(1000);
			
			// Only channels that were on before are switched back on; src stays on even if it was
			// off at the start.
			for (int i = 0; i < AppInstances; i++)
			{
				if (enabled[i])
				{
					m_verticalProxy.setSelectedStateForWaveform(channelname[i], "ON");
				}
			}
			scopeRUNSTOPsetUP();
		}
		
		/*------------------------
		* RUN/STOP sample mode setup.
		*------------------------*/
		public virtual void  scopeRUNSTOPsetUP()
		{
			// Takes one single sequence acquisition with a forced trigger and waits for operation
			// complete, then returns to continuous run/stop and waits again. The device timeout is
			// 14 meanwhile, and it is restored at the end, or before E110 is thrown when
			// waitOnbusy fails.
			CommonInputsConfigInterface aInput = app.DataController.CommonInputsConfigInterface;

			string src = aInput.CommonConfigVoltageSource;
			string ret;
			int prev = myDevice.Timeout;
			myDevice.Timeout = 14;
			
			
			PWR2App.Application.CommonControl.commonAcquisition();
			
			m_acqProxy.StopCondition = "SEQUENCE";
			
			m_acqProxy.AcquisitionState = "ON";
			
			forceTrigger();
			try
			{
				PWR2App.Application.CommonControl.waitOnbusy();
			}
			catch (System.Exception exc)
			{
				myDevice.Timeout = prev;
				throw new PWRException("E110");
			}
			do
			{
				try
				{
					// Each poll sleeps 200 ms first; an interrupt only restores the timeout, and
					// polling goes on.
					System.Threading.Thread.Sleep(new System.TimeSpan(2000000));
				}
				catch (System.Threading.ThreadInterruptedException ex)
				{
					myDevice.Timeout = prev;
				}
				ret = myDevice.getReplyForQuery("*OPC?");
			}
			while (int.Parse(ret) == 0);
			
			m_acqProxy.StopCondition = "RUNSTOP";
			m_acqProxy.AcquisitionState = "ON";
			do
			{
				try
				{
					System.Threading.Thread.Sleep(new System.TimeSpan(2000000));
				}
				catch (System.Threading.ThreadInterruptedException ex)
				{
					myDevice.Timeout = prev;
				}
				ret = myDevice.getReplyForQuery("*OPC?");
			}
			while (int.Parse(ret) == 0);
			myDevice.Timeout = prev;
		}
		
		public virtual void  setinputfrequencyforTimebase(double frequency)
		{
			// Sets the frequency that importadjust uses for the horizontal scale and sample rate,
			// so it must be set before preExecute to affect that run.
			AbstractcustomFrequencyValue = frequency;
		}
		
		//Stores the pk-pk ripple value as a result record
		public virtual void  setRipplePKTPKResultvalue(double RipplePKTPKnewvalue)
		{
			double value = RipplePKTPKnewvalue;
			// Overwrites the shared record in place, so holders of RipplePKTPKResultvalue see the
			// new value and the unit V.
			RipplePKTPKResultvalue.RealValue = value;
			RipplePKTPKResultvalue.Units = "V";
		}
		
		/*------------------------------
		* Delay in milliseconds
		------------------------------*/
		public virtual void  timedelay(int delay)
		{
			// Sleeps delay milliseconds, at 10000 TimeSpan ticks per millisecond, so
			// timedelay(500) sleeps 5,000,000 ticks. An interrupt is swallowed and ends the delay
			// early.
			try
			{
				// delay is given in milliseconds
				System.Threading.Thread.Sleep(new System.TimeSpan((Int64) 10000 * delay));
			}
			catch (System.Threading.ThreadInterruptedException e)
			{
				;
			}
		}
		
		public override void  triggerSetup()
		{
			
			// Resets only the fields; doRippleSetup is what sends triggerCoupling to the
			// instrument.
			triggerCoupling = AbstractRippleConfigInterface_Fields.TRIGHFREJ;
			
			triggerSource = ChannelSource;
		}
		
		public virtual void  waveformcheck()
		{
			// In free run, repeats the pk-pk measurement while the error read after it is 2225 or
			// 2226, waiting 0.5 s between tries. Any other status, including none, ends the check.
			m_acqProxy.StopCondition = "RUNSTOP";
			m_acqProxy.AcquisitionState = "RUN";
			
			m_measProxy.ImmediateSource1 = ChannelSource;
			
			double pkpkvalue;
			
			int status = 0;
			
			m_measProxy.ImmediateType = AbstractRippleConfigInterface_Fields.PKTOPKVALUE;
			int loop = 0;
			do
			{
				pkpkvalue = m_measProxy.ImmediateValue;
				// status is cleared on each try, so an error from an earlier try is not counted
				// again.
				status = 0;
				
				while (PWR2App.Application.DataController.CommonInputsConfigInterface.Error)
				{
					status = PWR2App.Application.DataController.CommonInputsConfigInterface.readError();
				}
				
				if ((status == 2225) || (status == 2226))
				{
					//*****************desk calling delay ********************
					loop++;
					System.Console.Out.WriteLine("CounterWaveform " + loop);
					timedelay(500);
					//*******************************************************
				}
				else
					break;
			}
			while (loop < 30);
			// After 30 such tries, about 15 s of waiting, PWRException with code 101 is thrown.
			if (loop >= 30)
			{
				throw new PWRException("101");
			}
		}
	}
}
