/*
 * Computes a voltage slope (dv/dt) on the source-one waveform and exposes its settings and its
 * result as properties that raise change events. A run calls setupInit first, which reads the
 * voltage source, rejects a source equal to the math destination and clears the last result. Next,
 * preExecute or importDataBetnCursors loads a waveform span into the shared waveform controller.
 * Then execute picks percentage or absolute reference levels, finds the slope and formats it into
 * vtrSlope; computeResults and updateVTRResults recompute it from the result-side level settings.
 * The configuration is saved and restored either as a "[dv/dt]" text section or as a "dv/dt" XML
 * section, and both formats have a matching defaults writer.
 */
using System.Text;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.PWR;

namespace Zalrotor.Scope.Applications.PWR.meas
{
	using Constants = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields;
	using DefaultValues = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields;
	using PropertyNameConstants = Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants;
	using ResultRecord = Zalrotor.Scope.Applications.PWR.util.ResultRecord;
	using VTRConfigInterface = Zalrotor.Scope.Applications.PWR.interfaces.config.VTRConfigInterface;
	using VTRResultsInterface = Zalrotor.Scope.Applications.PWR.interfaces.results.VTRResultsInterface;
	
	/// <summary>
	/// Holds two separate level-type settings. configRefLevelType (VTRlevelType) decides how
	/// execute sets the mid reference level. resultRefLevelType (VTRRefLevelType) decides which
	/// high/low pair computeResults checks and uses.
	/// </summary>
	public class VTRAlgorithm:TransientResponseAlgorithm, VTRConfigInterface, VTRResultsInterface, beltara.util.SaveRecallObject, ISaveRecall
	{
		public override System.String Name
		{
			get
			{
				return Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_VOLTAGE_TRANSIENT_RESPONSE;
			}
			
		}
		/// <summary>
		/// Fires a change event only when the text actually differs. setupInit compares this value
		/// with the voltage source and rejects a match with E304, so the result is never written
		/// over its own input channel.
		/// </summary>
		public virtual System.String VoltageTransientResponseMathDestination
		{
			get
			{
				return this.mathDestination;
			}
			
			set
			{
				System.String oldProperty = this.mathDestination;
				if (oldProperty != value)
				{
					this.mathDestination = value;
					PWRPropertyChangedEventArgs event_Renamed = new PWRPropertyChangedEventArgs(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_MATH_DESTINATION, oldProperty, value);
					this.OnPropertyChange(event_Renamed);
				}
			}
			
		}
		/// <summary>
		/// The constructor and setupInit reset this record to zero with empty units; formatResults
		/// replaces the whole record after a successful run.
		/// </summary>
		public virtual ResultRecord VTRSlope
		{
			get
			{
				return this.vtrSlope;
			}
			
		}
		/// <summary>
		/// Reads through to the application's waveform controller on every access, so it returns
		/// whichever span preExecute or importDataBetnCursors loaded last.
		/// </summary>
		protected internal override beltara.api.tds.waveform.StaticAllocatedShortWaveform Wfm
		{
			get
			{
				return PWR2App.Application.WfmController.SourceOneWfm;
			}
			
		}
		public override bool CommonConfigCurrentSourceReq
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
		/// <summary>
		/// Unlike the string setters, this assigns and fires an event on every call, even when the
		/// value is unchanged. execute passes DEFAULT_VTR_EDGE_NUMBER to computeStartnStopIndices
		/// instead of this value, and resultsReady sets it back to the default.
		/// </summary>
		public virtual System.Int32 VTREgdeNumber
		{
			get
			{
				return edgeNumber;
			}
			
			set
			{
				System.Int32 oldval = edgeNumber;
				edgeNumber = value;
				firePropertyChange(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_EDGE_NUMBER, oldval, value);
			}
			
		}
		/// <summary>
		/// Read-only view of edgeCounter; nothing in this class assigns it.
		/// </summary>
		public virtual System.Int32 VTRNumberOfEdges
		{
			get
			{
				return edgeCounter;
			}
			
		}
		/// <summary>
		/// Percentage high level, which computeResults checks against VTRRefLevelLow when the
		/// result type is not voltage. execute and resultsReady both reset it to
		/// DEFAULT_VTR_REF_LEVEL_PERCENTAGE_HIGH, so a value set here lasts only until one of them
		/// runs.
		/// </summary>
		public virtual double VTRRefLevelHigh
		{
			get
			{
				return refLevelHigh;
			}
			
			set
			{
				double oldval = refLevelHigh;
				refLevelHigh = value;
				firePropertyChange(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_HIGH_LEVEL, oldval, value);
			}
			
		}
		public virtual double VTRRefLevelLow
		{
			get
			{
				return refLevelLow;
			}
			
			set
			{
				double oldval = refLevelLow;
				refLevelLow = value;
				firePropertyChange(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_LOW_LEVEL, oldval, value);
			}
			
		}
		/// <summary>
		/// Result-side level type. When it equals VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_VOLTAGE,
		/// computeResults uses the absolute high/low volts. Any other value uses the percentage
		/// pair. resultsReady resets it to DEFAULT_VTR_REF_TYPE.
		/// </summary>
		public virtual System.String VTRRefLevelType
		{
			get
			{
				return resultRefLevelType;
			}
			
			set
			{
				System.String oldProperty = resultRefLevelType;
				if (oldProperty != value)
				{
					resultRefLevelType = value;
					PWRPropertyChangedEventArgs event_Renamed = new PWRPropertyChangedEventArgs(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_LEVEL_TYPE, oldProperty, value);
					OnPropertyChange(event_Renamed);
				}
			}
			
		}
		/// <summary>
		/// Percentage hysteresis. execute adds it to VTRRefLevel and rejects the run with E605 when
		/// the sum exceeds 100.
		/// </summary>
		public virtual double VTRHysterisis
		{
			get
			{
				return this.hysterisis;
			}
			
			set
			{
				double oldProperty = this.hysterisis;
				if (oldProperty != value)
				{
					this.hysterisis = value;
					PWRPropertyChangedEventArgs event_Renamed = new PWRPropertyChangedEventArgs(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_HYSTERISIS, oldProperty, value);
					OnPropertyChange(event_Renamed);
				}
			}
			
		}
		/// <summary>
		/// Config-side level type. LEVEL_PERCENTAGE makes execute use VTRRefLevel directly; any
		/// other value takes VTRRefLevelAbsolute as volts and calls computePercentageValues.
		/// </summary>
		public virtual System.String VTRlevelType
		{
			get
			{
				return configRefLevelType;
			}
			
			set
			{
				System.String oldProperty = configRefLevelType;
				if (oldProperty != value)
				{
					configRefLevelType = value;
					PWRPropertyChangedEventArgs event_Renamed = new PWRPropertyChangedEventArgs(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_TYPE, oldProperty, value);
					OnPropertyChange(event_Renamed);
				}
			}
			
		}
		public virtual double VTRRefLevel
		{
			get
			{
				return this.refLevel;
			}
			
			set
			{
				double oldProperty = this.refLevel;
				if (oldProperty != value)
				{
					this.refLevel = value;
					// Listeners get null instead of the previous value for this property, as they
					// do for the two absolute-level properties below.
					PWRPropertyChangedEventArgs event_Renamed = new PWRPropertyChangedEventArgs(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL, null, value);
					OnPropertyChange(event_Renamed);
				}
			}
			
		}
		public virtual double VTRHysterisisAbsolute
		{
			get
			{
				return hysterisisAbsolute;
			}
			
			set
			{
				double oldProperty = this.hysterisisAbsolute;
				if (oldProperty != value)
				{
					this.hysterisisAbsolute = value;
					PWRPropertyChangedEventArgs event_Renamed = new PWRPropertyChangedEventArgs(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_HYSTERISIS_ABSOLUTE, null, value);
					OnPropertyChange(event_Renamed);
				}
			}
			
		}
		public virtual double VTRRefLevelAbsolute
		{
			get
			{
				return refLevelAbsolute;
			}
			
			set
			{
				double oldProperty = this.refLevelAbsolute;
				if (oldProperty != value)
				{
					this.refLevelAbsolute = value;
					PWRPropertyChangedEventArgs event_Renamed = new PWRPropertyChangedEventArgs(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_ABSOLUTE, null, value);
					OnPropertyChange(event_Renamed);
				}
			}
			
		}
		/// <summary>
		/// computeResults copies this into tempRefLevelHighInV when the result type is voltage, and
		/// raises E452 if it is below VTRRefLevelLowAbsolute.
		/// </summary>
		public virtual double VTRRefLevelHighAbsolute
		{
			get
			{
				return refLevelHighAbsolute;
			}
			
			set
			{
				double oldval = refLevelHighAbsolute;
				refLevelHighAbsolute = value;
				firePropertyChange(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_HIGH_LEVEL_ABSOLUTE, oldval, value);
			}
			
		}
		public virtual double VTRRefLevelLowAbsolute
		{
			get
			{
				return refLevelLowAbsolute;
			}
			
			set
			{
				double oldval = refLevelLowAbsolute;
				refLevelLowAbsolute = value;
				firePropertyChange(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_LOW_LEVEL_ABSOLUTE, oldval, value);
			}
			
		}
		private ResultRecord vtrSlope = new ResultRecord();
		/// <summary>
		/// Changed only through setZoomRequired, which also runs performZoom when the value flips.
		/// </summary>
		private bool zoomReq = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_ZOOM_ENABLED;
		/// <summary>
		/// formatResults sets this to true when the shared error code is nonzero; setupInit and
		/// updateVTRResults clear it before a new run.
		/// </summary>
		private bool exceptionThrown = false;
		
		/// <summary>
		/// Both level-type fields start from DEFAULT_VTR_REF_TYPE, and the slope record starts at
		/// zero with empty units.
		/// </summary>
		public VTRAlgorithm(beltara.dso.meas.AbstractMeasurement aParent):base(aParent)
		{
			vtrSlope.Units = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.EMPTY_STRING;
			vtrSlope.RealValue = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.DOUBLE_ZERO;
			resultRefLevelType = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_TYPE;
			refLevelHigh = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_LEVEL_PERCENTAGE_HIGH;
			refLevelLow = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_LEVEL_PERCENTAGE_LOW;
			edgeNumber = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_EDGE_NUMBER;
			refLevelHighAbsolute = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_LEVEL_VOLTAGE_HIGH;
			refLevelLowAbsolute = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_LEVEL_VOLTAGE_LOW;
			mathDestination = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VOLTAGE_TRANSIENT_RESPONSE_MATH_DESTINATION;
			hysterisis = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_HYSTERISIS;
			refLevel = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_LEVEL;
			hysterisisAbsolute = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_HYSTERISIS_ABSOLUTE;
			refLevelAbsolute = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_LEVEL_ABSOLUTE;
			configRefLevelType = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_TYPE;
		}
		
		/// <summary>
		/// Builds the same key=value layout as saveToStream, but with default values. The level
		/// type is fixed to LEVEL_PERCENTAGE rather than DEFAULT_VTR_REF_TYPE, and the section ends
		/// with a blank line from the double CRLF.
		/// </summary>
		public virtual System.String defaultSettingString()
		{
			System.Text.StringBuilder defaultSet = new System.Text.StringBuilder();
			defaultSet.Append("[dv/dt]").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			defaultSet.Append("VTR Level Type=").Append(Zalrotor.Scope.Applications.PWR.interfaces.config.VTRConfigInterface_Fields.LEVEL_PERCENTAGE).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			defaultSet.Append("VTR Percentage Ref Level=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_LEVEL).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			defaultSet.Append("VTR Percentage Hysteresis=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_HYSTERISIS).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			defaultSet.Append("VTR Absolute Ref Level =").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_LEVEL_ABSOLUTE).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			defaultSet.Append("VTR Absolute Hysteresis =").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_HYSTERISIS_ABSOLUTE).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			defaultSet.Append("Math Destination=").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VOLTAGE_TRANSIENT_RESPONSE_MATH_DESTINATION).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			return defaultSet.ToString();
		}
		
		/// <summary>
		/// Writes the trace to standard output; the IOException handlers in this class write to
		/// standard error instead.
		/// </summary>
		private void  handleException(System.Exception exception)
		{
			SupportClass.WriteStackTrace(exception, System.Console.Out);
		}
		/// <summary>
		/// Loads the first span from WMFCMmodule into source one of the shared waveform controller.
		/// The failure path turns any exception into E102.
		/// </summary>
		public override void  importDataBetnCursors()
		{
			base.importDataBetnCursors();
			aController = PWR2App.Application.WfmController;
			//To get the Current Channel //
			System.Collections.IEnumerator sourceEnumerator = this.WMFCMmodule.EnumerationObject.GetEnumerator();
			// An empty enumeration gives null here, and that null is still passed to
			// processSourceOneWaveform.
			object sourceChannelObj = sourceEnumerator.MoveNext() ? sourceEnumerator.Current : null;
			aController.SourceOne = sourceChannel;
			try
			{
				aController.processSourceOneWaveform((Zalrotor.Scope.Applications.PWR.wfm.WaveformSpan) sourceChannelObj);
			}
			catch (System.Exception exception)
			{
				// Records 102 in the shared error code before throwing; formatResults treats any
				// nonzero error as a failed run.
				error = 102;
				throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E102");
			}
		}
		
		public virtual bool isExceptionThrown()
		{
			return exceptionThrown;
		}
		
		public override bool isZoomRequired()
		{
			return zoomReq;
		}
		
		public override void  pwrExecute()
		{
		}
		
		/// <summary>
		/// Reads the first line and acts only if it contains "[dv/dt]". Without the tag, that line
		/// is still consumed and no setting changes. The values are read in the same order
		/// saveToStream writes them, and each one goes through its property setter, so change
		/// events fire.
		/// </summary>
		public virtual void  recallFromReader(System.IO.StreamReader aReader)
		{
			System.String readStr, strGetV = "";
			double dGetValue;
			int index = 0;
			Pwr2SaveRecallDispatcher srd = PWR2App.Application.SaveRecallDispatcher;
			try
			{
				readStr = aReader.ReadLine();
			}
			catch (System.IO.IOException ioe)
			{
				readStr = "";
			}
			// A null line (end of stream) gives -1, which skips the section just as a missing tag
			// does.
			index = (readStr == null) ? - 1 : readStr.IndexOf("[dv/dt]");
			if (index != - 1)
			{
				strGetV = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				// The dispatcher's "invalid" marker is replaced by the default level type, so the
				// setter never stores that marker.
				if (strGetV.Equals("invalid"))
					strGetV = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_TYPE;
				
				VTRlevelType = strGetV;
				dGetValue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				VTRRefLevel = dGetValue;
				dGetValue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				VTRHysterisis = dGetValue;
				dGetValue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				VTRRefLevelAbsolute = dGetValue;
				dGetValue = beltara.util.SaveRecallDispatcher.getDispatcher().getDoubleFromReader(aReader);
				VTRHysterisisAbsolute = dGetValue;
				strGetV = beltara.util.SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
				if (strGetV.Equals("invalid"))
					strGetV = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VOLTAGE_TRANSIENT_RESPONSE_MATH_DESTINATION;
				
				VoltageTransientResponseMathDestination = strGetV;
				try
				{
					// Consumes the empty line that saveToStream writes after Math Destination,
					// leaving the reader at the next section.
					readStr = aReader.ReadLine();
				}
				catch (System.IO.IOException ioe)
				{
					SupportClass.WriteStackTrace(ioe, System.Console.Error);
				}
				catch (System.Exception re)
				{
					handleException(re);
				}
			}
		}

		/// <summary>
		/// Clears FirstRun and resets the result-side level type, percentage high/low and edge
		/// number to defaults. It does this before raising VOLTAGE_TRANSIENT_RESPONSE_RESULTS, so
		/// listeners see the reset values.
		/// </summary>
		public override void resultsReady()
		{
		    this.FirstRun = false;
	        VTRRefLevelType = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_TYPE;
	        VTRRefLevelHigh = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_LEVEL_PERCENTAGE_HIGH;
	        VTRRefLevelLow = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_LEVEL_PERCENTAGE_LOW;
	        VTREgdeNumber = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_EDGE_NUMBER;
	        PWRPropertyChangedEventArgs event_Renamed = new PWRPropertyChangedEventArgs(PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_RESULTS);
	        this.OnPropertyChange(event_Renamed);
		}
	    
	    #region Save Recall v2 Implementation
	    
	    /// <summary>
	    /// Writes the six configuration values as strings under a "dv/dt" section; the bool results
	    /// from SetValue are not checked.
	    /// </summary>
	    public void SetProperties(System.Xml.XmlDocument srXmlDocument)
	    {
	        System.Xml.XmlElement xmlSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "dv/dt");
	        if (null != xmlSection)
	        {
	            bool result = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "VTR Level Type", VTRlevelType.ToString());	           
	            result = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "VTR Percentage Ref Level", VTRRefLevel.ToString());
	            result = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "VTR Percentage Hysteresis", VTRHysterisis.ToString());
	            // The two absolute keys end with a space. SetDefaultProperties and LoadProperties
	            // use the exact same text, and the keys must stay identical across all three
	            // methods.
	            result = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "VTR Absolute Ref Level ", VTRRefLevelAbsolute.ToString());
	            result = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "VTR Absolute Hysteresis ", VTRHysterisisAbsolute.ToString());
	            result = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Math Destination", VoltageTransientResponseMathDestination.ToString());
	        }	   
	    }

	    public void SetDefaultProperties(System.Xml.XmlDocument srXmlDocument)
	    {
	        System.Xml.XmlElement xmlSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "dv/dt");
	        if (null != xmlSection)
	        {
	            bool result = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "VTR Level Type", Zalrotor.Scope.Applications.PWR.interfaces.config.VTRConfigInterface_Fields.LEVEL_PERCENTAGE.ToString());
	            result = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "VTR Percentage Ref Level", DefaultValues.DEFAULT_VTR_REF_LEVEL .ToString());
	            result = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "VTR Percentage Hysteresis", DefaultValues.DEFAULT_VTR_HYSTERISIS.ToString());
	            result = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "VTR Absolute Ref Level ", DefaultValues.DEFAULT_VTR_REF_LEVEL_ABSOLUTE.ToString());
	            result = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "VTR Absolute Hysteresis ", DefaultValues.DEFAULT_VTR_HYSTERISIS_ABSOLUTE.ToString());
	            result = SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "Math Destination", DefaultValues.DEFAULT_VOLTAGE_TRANSIENT_RESPONSE_MATH_DESTINATION.ToString());
	        }	   
	    }

	    /// <summary>
	    /// Restores the six values only if a "dv/dt" section exists; otherwise the current settings
	    /// stay unchanged.
	    /// </summary>
	    public void LoadProperties(System.Xml.XmlDocument srXmlDocument)
	    {
	        System.Xml.XmlElement xmlSection = SaveRecallXmlUtility.GetSection(srXmlDocument, "dv/dt");
	        if (null != xmlSection)
	        {
	            string value = SaveRecallXmlUtility.GetValue(xmlSection, "VTR Level Type");
	            VTRlevelType = value;
	            value = SaveRecallXmlUtility.GetValue(xmlSection, "VTR Percentage Ref Level");
	            // double.Parse uses the current culture, which matches double.ToString in
	            // SetProperties. Missing or non-numeric text throws here, and the remaining values
	            // are then not loaded.
	            VTRRefLevel = double.Parse(value);
	            value = SaveRecallXmlUtility.GetValue(xmlSection, "VTR Percentage Hysteresis");
	            VTRHysterisis = double.Parse(value);
	            value = SaveRecallXmlUtility.GetValue(xmlSection, "VTR Absolute Ref Level ");
	            VTRRefLevelAbsolute = double.Parse(value);
	            value = SaveRecallXmlUtility.GetValue(xmlSection, "VTR Absolute Hysteresis ");
	            VTRHysterisisAbsolute = double.Parse(value);
	            value = SaveRecallXmlUtility.GetValue(xmlSection, "Math Destination");
	            VoltageTransientResponseMathDestination = value;
	        }
	    }

	    #endregion
	
		/// <summary>
		/// Writes the section text in the order recallFromReader expects: level type, percentage
		/// ref level, percentage hysteresis, absolute ref level, absolute hysteresis and math
		/// destination, followed by a blank line.
		/// </summary>
		public virtual void  saveToStream(System.IO.BinaryWriter aStream)
		{
			System.Text.StringBuilder saveStr = new System.Text.StringBuilder();
			saveStr.Append("[dv/dt]").Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			saveStr.Append("VTR Level Type=").Append(VTRlevelType).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			saveStr.Append("VTR Percentage Ref Level=").Append(VTRRefLevel).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			saveStr.Append("VTR Percentage Hysteresis=").Append(VTRHysterisis).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			saveStr.Append("VTR Absolute Ref Level =").Append(VTRRefLevelAbsolute).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			saveStr.Append("VTR Absolute Hysteresis =").Append(VTRHysterisisAbsolute).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			saveStr.Append("Math Destination=").Append(VoltageTransientResponseMathDestination).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF).Append(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CRLF);
			try
			{
				// BinaryWriter.Write(string) writes a length prefix before the characters, so the
				// stream holds one prefixed string rather than raw lines.
				aStream.Write(saveStr.ToString());
			}
			catch (System.IO.IOException ioe)
			{
				SupportClass.WriteStackTrace(ioe, System.Console.Error);
			}
			catch (System.Exception re)
			{
				handleException(re);
			}
		}
		
		public virtual void  setExceptionThrown(bool newExceptionThrown)
		{
			exceptionThrown = newExceptionThrown;
		}
		
		/// <summary>
		/// Takes the voltage source from the common inputs and resets the slope record and
		/// exceptionThrown. It validates before calling base.setupInit, so a rejected configuration
		/// never reaches the base setup.
		/// </summary>
		public override void  setupInit()
		{
			aInput = PWR2App.Application.DataController.CommonInputsConfigInterface;
            // Get the measurement Parameters
			sourceChannel = aInput.CommonConfigVoltageSource;
			mathDestination = VoltageTransientResponseMathDestination;
			vtrSlope.Units = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.EMPTY_STRING;
			vtrSlope.RealValue = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.DOUBLE_ZERO;
			exceptionThrown = false;
			// With identical source and math destination strings, for example both the same
			// channel name, the run stops here with E304.
			if (sourceChannel.Equals(mathDestination))
			{
				throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E304");
			}
	        base.setupInit();			
		}
		
		/// <summary>
		/// Acts only when the flag actually changes. It calls performZoom before raising the event,
		/// so listeners are notified after the zoom has been applied.
		/// </summary>
		public virtual void  setZoomRequired(bool newZoomReq)
		{
			bool oldZoomReq = zoomReq;
			if (oldZoomReq != newZoomReq)
			{
				zoomReq = newZoomReq;
				performZoom();
				PWRPropertyChangedEventArgs event_Renamed = new PWRPropertyChangedEventArgs(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.VOLTAGE_TRANSIENT_RESPONSE_ZOOM_ENABLED, oldZoomReq, newZoomReq);
				OnPropertyChange(event_Renamed);
			}
		}
		
		/// <summary>
		/// Clears exceptionThrown first so that formatResults, called inside computeResults, can
		/// set it again for this run only.
		/// </summary>
		public virtual void  updateVTRResults()
		{
			exceptionThrown = false;
			try
			{
				computeResults();
			}
			catch (Zalrotor.Scope.Applications.PWR.util.PWRException e)
			{
				SupportClass.WriteStackTrace(e, System.Console.Error);
			}
		}
		
		/// <summary>
		/// When error is zero, converts finalSlope into a formatted record and prefixes its units
		/// with "V". Otherwise it only sets exceptionThrown and leaves the previous vtrSlope in
		/// place.
		/// </summary>
		private void  formatResults()
		{
			if (error == Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.INT_ZERO)
			{
				vtrSlope = getFormattedValue(finalSlope);
				if (finalSlope < 0.0)
				{
					// Multiplies the formatted value by -1 whenever finalSlope is below zero, so
					// the sign of RealValue is flipped for falling slopes.
					vtrSlope.RealValue = vtrSlope.RealValue * - 1.0;
				}
				vtrSlope.Units = "V" + vtrSlope.Units;
			}
			else
			{
				exceptionThrown = true;
			}
		}
		
		//Extraction Engine for computing Voltage Transient Response Parameters.
		/// <seealso cref="Zalrotor.Scope.Applications.PWR.interfaces.results.VTRResultsInterface">
		/// </seealso>
		public override void  execute()
		{
			// In percentage mode, refLevel is the mid level, and a refLevel of 60 with hysteresis
			// 50 sums to 110, which raises E605. In absolute mode there is no such check, and
			// computePercentageValues converts the volts instead.
			if (configRefLevelType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.VTRConfigInterface_Fields.LEVEL_PERCENTAGE))
			{
				tempRefLevelMid = refLevel;
				if ((hysterisis + refLevel) > 100)
				{
					throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E605");
				}
			}
			else
			{
				tempRefLevelMidInV = refLevelAbsolute;
				computePercentageValues();
			}
			initializeWAM();
			// The high/low percentages are forced back to defaults before the indices are
			// computed, so values set through the VTRRefLevelHigh/Low setters do not affect
			// execute.
			refLevelHigh = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_LEVEL_PERCENTAGE_HIGH;
			refLevelLow = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_REF_LEVEL_PERCENTAGE_LOW;
			ChannelVoltageLevels = sourceChannel;
			// Always uses the default edge number, not the VTREgdeNumber property.
			computeStartnStopIndices(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_VTR_EDGE_NUMBER);
			findSlopeForDiffLevels();
			formatResults();
	        linkCursorAtLevels();
		}
		
		/// <summary> Pre execution activities for computing VTR parameters.</summary>
		/// <param name="currentItem">Current item in the Source Span List.
		/// </param>
		public override void  preExecute(System.Object currentItem)
		{
			// Uses local references, so the aController field set by importDataBetnCursors is not
			// changed here. It validates the source type before loading the span.
			PWR2App appContext = PWR2App.Application;
			Zalrotor.Scope.Applications.PWR.wfm.WfmController aController = appContext.WfmController;
			Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface aInput = appContext.DataController.CommonInputsConfigInterface;
			System.String sourceType = aInput.CommonConfigSourceType;
			checkSource(sourceType, sourceChannel);
			try
			{
				aController.SourceOne = sourceChannel;
				aController.processSourceOneWaveform((Zalrotor.Scope.Applications.PWR.wfm.WaveformSpan) currentItem);
			}
			catch (Zalrotor.Scope.Applications.PWR.util.ErrorException e)
			{
				throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E102");
			}
		}
		
		/// <summary> Computes the VTR result parameters.
		/// 
		/// </summary>
		/// <seealso cref="formatResults">
		/// </seealso>
		public override void  computeResults()
		{
			// Validates the reference-level pair chosen by the result-side type, then calls the
			// base computation and formatting. High equal to low passes the check; high 2.0 V with
			// low 3.0 V sets error 452 and throws E452.
			try
			{
				if (resultRefLevelType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.results.VTRResultsInterface_Fields.VOLTAGE_TRANSIENT_RESPONSE_REF_LEVEL_VOLTAGE))
				{
					if (configRefLevelType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.VTRConfigInterface_Fields.LEVEL_PERCENTAGE))
					{
						// In voltage result mode with a percentage config type, the channel's
						// voltage levels are set up before the absolute pair is copied.
						ChannelVoltageLevels = sourceChannel;
					}
					tempRefLevelLowInV = refLevelLowAbsolute;
					tempRefLevelHighInV = refLevelHighAbsolute;
					if (refLevelHighAbsolute < refLevelLowAbsolute)
					{
						error = 452;
						throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E452");
					}
				}
				else
				{
					if (refLevelHigh < refLevelLow)
					{
						error = 452;
						throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E452");
					}
				}
				base.computeResults();
				formatResults();
			}
			catch (System.Exception ex)
			{
				// Every exception is caught here. It is reported through ErrorNotifier only when
				// the shared error code is nonzero; with error still zero, nothing is reported.
				if (Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.INT_ZERO != error)
				{
					Zalrotor.Scope.Applications.PWR.util.ErrorNotifier.Notifier.reportError(error.ToString());
				}
			}
		}
	}
}
