namespace Zalrotor.Scope.Applications.PWR.meas
{
	using ScopeWaveformExporter = beltara.api.tds.waveform.ScopeWaveformExporter;
	using StaticAllocatedShortWaveform = beltara.api.tds.waveform.StaticAllocatedShortWaveform;
	using Constants = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields;
	using PropertyNameConstants = Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants;
	using AILRemoteVariableDispatcher = Zalrotor.Scope.Applications.Util.AILRemoteVariableDispatcher;
	
	using Form = System.Windows.Forms.Form;
	using DefaultValues = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields;
	
	/// <summary>
	///  Algorithm that is applied to the Current and voltage sources in order to obtain the
	/// Core saturation measurements. This class provides all the additional common
	/// functionalities required for the save saturation measurements. Sub classes of this class
	/// overrides this and provides the core saturation algorithm.
	/// </summary>
	/// <seealso cref="CoreSaturationAlgo">
	/// </seealso>
	/// <seealso cref="HysteresisCurveMeasurement">
	/// </seealso>
	/// <seealso cref="InterleavedCoreSatHarmonicsMeasurementAlgo">
	/// </seealso>
	/// <seealso cref="InterleavedCoreSatPWLossesMeasurementAlgo">
	/// </seealso>
	/// <seealso cref="CoreSaturationAlgo">
	/// </seealso>
	/// <seealso cref="PowerHarmonicsMeasurement">
	/// </seealso>
	public abstract class CoreSaturationAlgo:PWRAlgorithm
	{
		/// <summary>
		/// Name of the math waveform that receives the integrated voltage; doCoreSaturationsetup
		/// writes this name into the math definition.
		/// </summary>
		virtual protected internal string CoreSaturationMathDestination
		{
			get
			{
				return mathSource;
			}
			
			set
			{
				mathSource = value;
			}
		}
		virtual protected internal string CurrentSource
		{
			get
			{
				return currentSource;
			}
			
			set
			{
				currentSource = value;
			}
		}
		/// <summary>
		/// Always read live from the application's waveform controller, so subclasses see whatever
		/// source one currently holds rather than a cached copy.
		/// </summary>
		virtual protected internal StaticAllocatedShortWaveform CurrentWfm
		{
			get
			{
				return PWR2App.Application.WfmController.SourceOneWfm;
			}
			
		}
		override public System.String Name
		{
			get
			{
				return Constants.MEAS_CORE_SATURATION_ABSTRACT;
			}
			
		}
		virtual protected internal string VoltageSource
		{
			get
			{
				return voltageSource;
			}
			
			set
			{
				voltageSource = value;
			}
		}
		/// <summary>
		/// Read live from the waveform controller's source two on every access; nothing here stores
		/// the waveform.
		/// </summary>
		virtual protected internal StaticAllocatedShortWaveform VoltageWfm
		{
			get
			{
				return PWR2App.Application.WfmController.SourceTwoWfm;
			}
			
		}
		/// <summary>  voltage waveform's source name.</summary>
		public string voltageSource = "Ch1";
		
		/// <summary>  current waveform's source name.</summary>
		public string currentSource = "Ch2";
		
		/// <summary>  math waveform's name.</summary>
		public string mathSource = "Math1";
		
		/// <summary>  Live or reference source type.</summary>
		public string sourceType = Constants.SOURCE_TYPE_LIVE; // Default to live/acquire
		
		private double hysterisisBandLevel = DefaultValues.DEFAULT_CORE_SATURATION_HYSTERISIS_BAND_LEVEL;
		
		/// <summary>  Since, LS-Variable is not part of TDS2000, the following flag and
		/// String variables have been used. These variables are complimentary to
		/// each other. The Channel string is nothing but the last Channel that
		/// has been modified by the user apart from the Custom Application and
		/// not part of the channel mentioned in this. This string variable needs
		/// to be sent only once and hence the boolean flag is used.
		/// </summary>
		
		protected internal string previousChannelSource = null;
		
		/// <summary>
		/// Starts true so the previous channel string is sent on first use and then suppressed by
		/// clearing the flag.
		/// </summary>
		protected internal bool previousChannelSourceFlag = true; // The Channel string that has been modified
		// without the help of Custom Application
		
		protected internal string previousChannelSourceForNewMeas = null; // This string variable needs to be sent
		// only once and
		protected internal bool previousChannelSourceForNewMeasFlag = true; // hence the boolean flag is used.
		// These variables are used for creating new
		// measurement.
		
		private AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;
		
		internal System.Windows.Forms.Form jf;
		private int wfmLength = 0;
		/// <summary>
		/// Static, so the count is shared by every core saturation algorithm instance rather than
		/// kept per measurement.
		/// </summary>
		internal static int count = 0;
		internal int countOffset = 0;   //To make a delay between two consecutive ARM_ACQUISITION
		
		internal beltara.tds.proxies.VerticalSystemProxy m_objVertProxy;
		internal beltara.tds.proxies.AcquisitionSystemProxy m_objAcqProxy;
		
		public int[] ixArr;
		public int[] iyArr;
		
		internal PWR2App app;
		
		internal Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface aInput;
		
		/// <summary>
		/// Proxies and the common inputs interface are fetched once per instance; subclasses rely
		/// on them being set before any setup call.
		/// </summary>
		private void  InitBlock()
		{
			app = PWR2App.Application;
			aInput = app.DataController.CommonInputsConfigInterface;
			m_objVertProxy = beltara.tds.proxies.VerticalSystemProxy.GetVerticalSystemProxy();
			m_objAcqProxy = beltara.tds.proxies.AcquisitionSystemProxy.GetAcquisitionSystemProxy();
		}
		
		/// <summary>
		/// default constructor.
		/// </summary>
		/// <param name="aParent">Parent meaurement for which core saturation algorithm has been created
		/// </param>
		public CoreSaturationAlgo(beltara.dso.meas.AbstractMeasurement aParent):base(aParent)
		{
			InitBlock();
		}
		
		/// <summary>
		/// Performs the basic setup required for all the core saturation measurements. This includes creating the math waveform, setting AC coupling to voltage channel,etc.,
		/// </summary>
		protected internal virtual void doCoreSaturationsetup()
		{
			// The voltage channel is switched to AC coupling before the integral is defined, so
			// any DC part of the voltage is not carried into the integral.
			m_objVertProxy.setCouplingForChannel(VoltageSource, "AC");
			// The math waveform is turned off and its definition cleared before the new one is
			// written; the display is turned on again only after the integral is in place.
			m_objVertProxy.setSelectedStateForWaveform(mathSource, "OFF");
			
			// Delete the Definition of the Math
			m_objVertProxy.setDefinitionForMath(mathSource, "");
			
			// Integration.
			m_objVertProxy.setDefinitionForMath(mathSource, "INTG( " + VoltageSource + " )");
			// Make Math - Visible
			m_objVertProxy.setSelectedStateForWaveform(mathSource, "ON");
		}
		
		/// <summary>
		/// Returns the current hysterisis band level.
		/// </summary>
		protected internal virtual double getHysterisisBandLevel()
		{
			return hysterisisBandLevel;
		}
		
		/// <summary>
		/// Returns the source type of the measurement.
		/// </summary>
		public virtual System.String getSourceType()
		{
			return sourceType;
		}
		
		/// <summary>
		/// Not implemented.
		/// </summary>
		public override void newWaveform()
		{
		}
		
		/// <summary>
		/// Does nothing. Sub classes overrides this method and provide the core saturation algorithm.
		/// </summary>
		public override void  pwrExecute()
		{
		}
		
		/// <summary>
		/// set the measurement sources.
		/// </summary>
		protected internal virtual void  setCoreAlgoSources()
		{
			// Sources are copied from the common inputs each time this is called, so later changes
			// in the common configuration take effect only after another call.
			CurrentSource = app.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
			VoltageSource = app.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
		}
		
		/// <summary>
		/// Sets the hysterisis band level.
		/// </summary>
		public virtual void  setHysterisisBandLevel(double newHysterisisBandLevel)
		{
			hysterisisBandLevel = newHysterisisBandLevel;
		}
		
		/// <summary>
		/// Does nothing.
		/// </summary>
		public virtual void  setSourceType()
		{
		}
		
		/// <summary>
		/// Sets the source type as live or reference.
		/// </summary>
		/// <param name="newsourceType">live or reference.
		/// </param>
		public virtual void  setSourceType(System.String newsourceType)
		{
			sourceType = newsourceType;
		}
		
		protected internal virtual void  minRecLengthMessage(double recordLength)
		{
			// The import message is raised only when the record length is above the threshold;
			// shorter records import without a notice.
			if (recordLength > Constants.MIN_REC_LEN_FOR_NO_MESSAGE)
			{
				((PWR.meas.PWRMeasurement) Parent).fireInformationMessage(PropertyNameConstants.INFORMATION_MESSAGE, "Waveform import is in progress.");
			}
		}
		
		protected void sendRGPIBCommand(System.String VariableName, System.String OldValue, System.String NewValue)
		{
			// Remote variable events reach the scope only while remote GPIB is enabled; otherwise
			// every overload does nothing.
			if (Zalrotor.Scope.Applications.PWR.PWR2App.EnableRGPIB == true)
			{
				remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
			}
		}
		
		protected void sendRGPIBCommand(System.String VariableName, double OldValue, double NewValue)
		{
			if (Zalrotor.Scope.Applications.PWR.PWR2App.EnableRGPIB == true)
			{
				remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
			}
		}
		
		protected void sendRGPIBCommand(System.String VariableName, bool OldValue, bool NewValue)
		{
			// Booleans are sent as lowercase "true" or "false" text, not as the .NET default
			// "True" or "False".
			System.String OldValueString = OldValue == true?"true":"false";
			System.String NewValueString = NewValue == true?"true":"false";
			if (Zalrotor.Scope.Applications.PWR.PWR2App.EnableRGPIB == true)
			{
				remoteDispatcher.DispatchEventToScope(VariableName, OldValueString, NewValueString);
			}
		}
	}
}
