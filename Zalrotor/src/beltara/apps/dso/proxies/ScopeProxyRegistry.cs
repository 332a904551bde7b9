using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using beltara.tds.proxies;

namespace beltara.apps.dso.proxies {

	/// <summary>
	/// A singleton registry class that holds references to all of the proxies.
	///
	/// Aside from the protected static method to create a Registry object
	/// ('createGpibBasedRegistry'), all of the creation code is the same.
	/// </summary>
	public class ScopeProxyRegistry {
		/// <summary>
		/// Built on the first read of Properties and cached; later reads never query the instrument
		/// again.
		/// </summary>
		private NameValueCollection fieldScopeProperties;
		private string ProxyFactoryName;
		private ScopeProxyFactory proxyFactory;

		/// <summary>
		/// All proxy fields start null and are created on first access through the factory named by
		/// setProxyFactoryName.
		/// </summary>
		public ScopeProxyRegistry() {
		}

		/// <summary>
		/// Return the attachment to the GPIB device
		/// </summary>
		public virtual beltara.api.gpib.GpibDevice getGpibDevice() {
			return fieldGpibDevice;
		}

		/// <summary>
		/// Return a handle to the Proxy registry
		/// </summary>
		public static ScopeProxyRegistry Registry {
			get {
				return fieldCurrentRegistry;
			}
		}

		/// <summary>
		/// Set a handle to the Proxy registry
		/// </summary>
		protected internal static ScopeProxyRegistry CurrentRegistry {
			set {
				fieldCurrentRegistry = value;
			}
		}

		/// <summary>
		/// Creates the EventDispatcherProxy, assuming you need it.
		/// </summary>
		public static void createEventDispatcherProxy() {
		}

		/// <summary>
		/// Creates the registry assuming the GpibDevice proxies.
		/// </summary>
		protected internal static void createGpibBasedRegistry() {
			CurrentRegistry = new ScopeProxyRegistry();
		}

		/// <summary>
		/// Creates the TDS registry and selects the proxy factory.
		/// </summary>
		public static void createTDSBaseProxies() {
			// The order matters: the new registry must be current before Registry is used, and the
			// factory name must be set before any proxy getter runs ProxyFactory.
			createGpibBasedRegistry();

			// The one device every proxy of the registry is created on.
			Registry.setGpibDevice(new beltara.api.gpib.GpibDevice(null, 0));

			// Type.GetType finds this name only if the type is in the calling assembly or
			// mscorlib, since the name has no assembly part.
			Registry.setProxyFactoryName("beltara.tds.proxies.TDSScopeProxyFactory");
		}

		/// <summary>
		/// Creates the TDS ScopeProxies and the registry assuming the GpibDevice proxies.
		/// </summary>
		public static void createTDSProxies() {
			createTDSBaseProxies();
			createEventDispatcherProxy();
		}

		/// <summary>
		/// Returns a handle to the HistogramSystemProxy.
		/// </summary>
		public virtual HistogramSystemInterface getHistogramSystemProxy() {
			// Created once; after a failed creation the field stays null, so every later call asks
			// the factory again.
			if (null == fieldHistogramSystemProxy) {
				object histogramSystemObject =	ProxyFactory.createProxyNamed("HistogramSystemProxy");
				if (histogramSystemObject != null) {
					fieldHistogramSystemProxy =
						(beltara.tds.proxies.HistogramSystemProxy)histogramSystemObject;
				} else {
					Console.Error.WriteLine("Failed to create HistogramSystemProxy");
				}
			}
			return fieldHistogramSystemProxy;
		}

		/// <summary>
		/// Returns the ProxyFactory's fully qualified name.
		/// </summary>
		public virtual string getProxyFactoryName() {
			return ProxyFactoryName;
		}

		/// <summary>
		/// Initialize the RTE Properties.
		/// </summary>
		protected internal virtual void initializeRTEProperties() {
			// Stays empty when the file is missing or has no "Version" text, so "rte.fwversion" is
			// always set, possibly to an empty string.
			string fileID = "";

			try {
				StreamReader onFile = new StreamReader(
					(Stream)FileSystemProxy.read("hd0:/app/tdsrte1/version.dat"), Encoding.Default);
				string strLine = onFile.ReadLine();

				if (null != strLine) {
					int index = strLine.IndexOf("Version");
					if(-1 < index) {
						// Keeps everything from "Version" to the end of the line; for "RTE Version
						// 1.2" this gives "Version 1.2".
						fileID = strLine.Substring(index);
					}
				}

				// Close is skipped if ReadLine throws, because it is outside a finally block.
				onFile.Close();
			} catch (IOException) {
				// Failed to find the file, ignore and proceed
			}

			Properties["rte.fwversion"] = fileID;
		}

		/// <summary>
		/// Return the Properties property value.
		/// </summary>
		public virtual NameValueCollection Properties {
			get {
				if (fieldScopeProperties == null) {
					// The cache field is assigned before the instrument is queried, so if a query
					// below throws, later reads return the partly filled collection rather than
					// trying again.
					fieldScopeProperties = new NameValueCollection(SupportClass.GetProperties());

					// The reply is split on comma, space and colon, with the delimiters dropped,
					// and fields are taken by position.
					string s = getGpibDevice().getReplyForQuery("ID?");
					string tok = null;
					// For the sample reply the tokens are BELTARA, TDS7404, TDS300, CF, 91.1CT, FV and
					// 6.0, so the family, model and firmware keys get "TDS7404", "TDS300" and
					// "6.0". A shorter reply makes NextToken fail.
					SupportClass.Tokenizer tokenizer = new SupportClass.Tokenizer(s, ", :", false);

					// "BELTARA/TDS7404,CF:91.1CT FV:6.0 TDS300,V1.0,V22.0,VERSION 1.0";
					tok = tokenizer.NextToken();  // BELTARA
					fieldScopeProperties["instrument.family"] = tokenizer.NextToken();  // TDS7404
					fieldScopeProperties["instrument.model"] = tokenizer.NextToken(); // TDS7404 
					tok = tokenizer.NextToken(); // CF
					tok = tokenizer.NextToken(); // 91.1CT , ignored
					tok = tokenizer.NextToken(); // FV
					fieldScopeProperties["instrument.fwversion"] = tokenizer.NextToken();

					s = getGpibDevice().getReplyForQuery("*opt?");
					// Stored exactly as the instrument replies, with no parsing.
					fieldScopeProperties["instrument.options"] = s;

					// Runs while the cache field is already set, so the write it makes through
					// Properties returns this same collection instead of recursing.
					initializeRTEProperties();
				}

				return fieldScopeProperties;
			}
		}

		/// <summary>
		/// Return the ProxyFactory property value.
		/// </summary>
		protected internal virtual ScopeProxyFactory ProxyFactory {
			get {
				// Locks only the factory creation; the proxy getters that call it are not locked,
				// so two threads may each create the same proxy.
				lock (this) {
					// Instance it if it doesn't exist.
					if (null == proxyFactory) {
						// The name must be set first, normally by createTDSBaseProxies; until then
						// this logs and returns null.
						if (null != getProxyFactoryName()) {
							try {
								// Create an instance of the desired class (note that is this isn't a
								// subclass of ScopeProxyFactory, then we'll get a class cast exception here.
								Type theClass = Type.GetType(getProxyFactoryName());
								// GetType returns null for an unknown name, and CreateInstance
								// then throws; the catch covers that and a failed cast the same
								// way, leaving the factory null.
								proxyFactory = (ScopeProxyFactory) Activator.CreateInstance(theClass);
							} catch (Exception) {
								// The factory stays null and creation is tried again on the next
								// access; proxy getters then throw NullReferenceException when
								// they call createProxyNamed.
								Console.Error.WriteLine("ProxyFactory not found, or failed to initialize");
							}
						} else {
							Console.Error.WriteLine("ProxyFactoryName is null!  Cannot create ScopeProxies");
						}
					}

					// Always return the instance value.
					return proxyFactory;
				}
			}
		}

		/// <summary>
		/// Sets the GPIB device, use to create based on GPIB proxies.
		/// </summary>
		protected internal virtual void setGpibDevice(beltara.api.gpib.GpibDevice aDevice) {
			fieldGpibDevice = aDevice;
		}

		/// <summary>
		/// Set the fieldHistogramSystemProxy to the specified value.
		/// </summary>
		public virtual void setHistogramSystemProxy(HistogramSystemInterface histogramSystemProxy) {
			// The interface-typed and concrete-typed overloads store to the same field; the
			// concrete one only spares callers a cast.
			fieldHistogramSystemProxy = histogramSystemProxy;
		}

		/// <summary>
		/// Set the fieldHistogramSystemProxy to the specified value.
		/// </summary>
		public virtual void setHistogramSystemProxy(beltara.tds.proxies.HistogramSystemProxy histogramSystemProxy) {
			fieldHistogramSystemProxy = histogramSystemProxy;
		}

		/// <summary>
		/// Set the fully qualified name of the ProxyFactory class.
		/// </summary>
		public virtual void setProxyFactoryName(string newValue) {
			this.ProxyFactoryName = newValue;
		}

		/// <summary>
		/// Handle to the AcquisitionSystemProxy.
		/// </summary>
		public virtual AcquisitionSystemInterface AcquisitionSystemProxy {
			get {
				// Each proxy getter below follows this pattern: create on the first read, cache
				// it, and on failure log the error, return null and try again on the next read. A
				// set replaces the cached proxy, and setting null makes the next read create a new
				// one.
				if (null == fieldAcquisitionSystemProxy) {
					object acquisitionSystemObject =	ProxyFactory.createProxyNamed("AcquisitionSystemProxy");
					if (acquisitionSystemObject != null) {
						fieldAcquisitionSystemProxy =
							(AcquisitionSystemInterface)acquisitionSystemObject;
					} else {
						Console.Error.WriteLine("Failed to create AcquisitionSystemProxy");
					}
				}

				return fieldAcquisitionSystemProxy;
			}
			set {
				// A set value, including null, takes the place of the cached proxy; null makes the
				// next read create again.
				fieldAcquisitionSystemProxy = value;
			}
		}

		/// <summary>
		/// Handle to the application bridge Proxy.
		/// </summary>
		public virtual ApplicationBridgeInterface ApplicationBridgeProxy {
			get {
				if (null == fieldApplicationBridgeProxy) {
					object applicationBridgeObject =	ProxyFactory.createProxyNamed("ApplicationBridgeProxy");
					if (applicationBridgeObject != null) {
						fieldApplicationBridgeProxy
							= (beltara.tds.proxies.ApplicationBridgeProxy)applicationBridgeObject;
					} else {
						Console.Error.WriteLine("Failed to create ApplicationBridgeProxy");
					}
				}

				return fieldApplicationBridgeProxy;
			}
			set {
				fieldApplicationBridgeProxy = value;
			}
		}

		/// <summary>
		/// Handle to the CommunicationTriggerProxy.
		/// </summary>
		public virtual CommunicationTriggerInterface CommunicationTriggerProxy {
			get {
				if (null == fieldCommunicationTriggerProxy) {
					object communicationTriggerObject =	ProxyFactory.createProxyNamed("CommunicationTriggerProxy");
					if (communicationTriggerObject != null) {
						fieldCommunicationTriggerProxy =
							(beltara.tds.proxies.CommunicationTriggerProxy)communicationTriggerObject;
					} else {
						Console.Error.WriteLine("Failed to create CommunicationTriggerProxy");
					}
				}

				return fieldCommunicationTriggerProxy;
			}
			set {
				fieldCommunicationTriggerProxy = value;
			}
		}

		/// <summary>
		/// Handle to the CursorSystemProxy.
		/// </summary>
		public virtual CursorSystemInterface CursorSystemProxy {
			get {
				if (null == fieldCursorSystemProxy) {
					object cursorSystemObject =	ProxyFactory.createProxyNamed("CursorSystemProxy");
					if (cursorSystemObject != null) {
						fieldCursorSystemProxy =
							(beltara.tds.proxies.CursorSystemProxy)cursorSystemObject;
					} else {
						Console.Error.WriteLine("Failed to create CursorSystemProxy");
					}
				}

				return fieldCursorSystemProxy;
			}
			set {
				fieldCursorSystemProxy = value;
			}
		}

		/// <summary>
		/// Handle to the DisplaySystemProxy.
		/// </summary>
		public virtual DisplaySystemInterface DisplaySystemProxy {
			get {
				if (null == fieldDisplaySystemProxy) {
					object displaySystemObject =	ProxyFactory.createProxyNamed("DisplaySystemProxy");
					if (displaySystemObject != null) {
						fieldDisplaySystemProxy =
							(beltara.tds.proxies.DisplaySystemProxy)displaySystemObject;
					} else {
						Console.Error.WriteLine("Failed to create DisplaySystemProxy");
					}
				}

				return fieldDisplaySystemProxy;
			}
			set {
				fieldDisplaySystemProxy = value;
			}
		}

		/// <summary>
		/// Handle to the EdgeTriggerProxy.
		/// </summary>
		public virtual EdgeTriggerInterface EdgeTriggerProxy {
			get {
				if (null == fieldEdgeTriggerProxy) {
					object edgeTriggerObject =	ProxyFactory.createProxyNamed("EdgeTriggerProxy");
					if (edgeTriggerObject != null) {
						fieldEdgeTriggerProxy =
							(beltara.tds.proxies.EdgeTriggerProxy)edgeTriggerObject;
					} else {
						Console.Error.WriteLine("Failed to create EdgeTriggerProxy");
					}
				}

				return fieldEdgeTriggerProxy;
			}
			set {
				fieldEdgeTriggerProxy = value;
			}
		}

		/// <summary>
		/// The EventDispatcher property value.
		/// </summary>
		public virtual EventDispatcherInterface EventDispatcherProxy {
			get {
				// Unlike the other proxies this one is never created lazily; it stays null until
				// something sets it, and createEventDispatcherProxy does not set it.
				return fieldEventDispatcherProxy;
			}
			set {
				fieldEventDispatcherProxy = value;
			}
		}

		/// <summary>
		/// Handle to the FileSystemProxy.
		/// </summary>
		public virtual FileSystemInterface FileSystemProxy {
			get {
				if (null == fieldFileSystemProxy) {
					object fileSystemObject =	ProxyFactory.createProxyNamed("FileSystemProxy");
					if (fileSystemObject != null) {
						fieldFileSystemProxy =
							(beltara.tds.proxies.FileSystemProxy)fileSystemObject;
					} else {
						Console.Error.WriteLine("Failed to create FileSystemProxy");
					}
				}
				return fieldFileSystemProxy;
			}
			set {
				fieldFileSystemProxy = value;
			}
		}

		/// <summary>
		/// Handle to the HardcopySystemProxy.
		/// </summary>
		public virtual HardcopySystemInterface HardcopySystemProxy {
			get {
				if (null == fieldHardcopySystemProxy) {
					object hardcopySystemObject =	ProxyFactory.createProxyNamed("HardcopySystemProxy");
					if (hardcopySystemObject != null) {
						fieldHardcopySystemProxy =
							(beltara.tds.proxies.HardcopySystemProxy)hardcopySystemObject;
					} else {
						Console.Error.WriteLine("Failed to create HardcopySystemProxy");
					}
				}

				return fieldHardcopySystemProxy;
			}
			set {
				fieldHardcopySystemProxy = value;
			}
		}

		/// <summary>
		/// Handle to the HardwareAccountantSystemProxy.
		/// </summary>
		public virtual HardwareAccountantSystemInterface HardwareAccountantSystemProxy {
			get {
				if (null == fieldHardwareAccountantSystemProxy) {
					object hardwareAccountantObject =	ProxyFactory.createProxyNamed("HardwareAccountantSystemProxy");
					if (hardwareAccountantObject != null) {
						fieldHardwareAccountantSystemProxy =
							(beltara.tds.proxies.HardwareAccountantSystemProxy)hardwareAccountantObject;
					} else {
						Console.Error.WriteLine("Failed to create HardwareAccountantSystemProxy");
					}
				}
				return fieldHardwareAccountantSystemProxy;
			}
			set {
				fieldHardwareAccountantSystemProxy = value;
			}
		}

		/// <summary>
		/// Handle to the HorizontalSystemProxy.
		/// </summary>
		public virtual HorizontalSystemInterface HorizontalSystemProxy {
			get {
				if (null == fieldHorizontalSystemProxy) {
					object horizontalSystemObject =	ProxyFactory.createProxyNamed("HorizontalSystemProxy");
					if (horizontalSystemObject != null) {
						fieldHorizontalSystemProxy =
							(beltara.tds.proxies.HorizontalSystemProxy)horizontalSystemObject;
					} else {
						Console.Error.WriteLine("Failed to create HorizontalSystemProxy");
					}
				}

				return fieldHorizontalSystemProxy;
			}
			set {
				fieldHorizontalSystemProxy = value;
			}
		}

		/// <summary>
		/// Handle to the LimitTestSystemProxy.
		/// </summary>
		public virtual LimitTestSystemInterface LimitTestSystemProxy {
			get {
				if (null == fieldLimitTestSystemProxy) {
					object limitTestSystemObject =	ProxyFactory.createProxyNamed("LimitTestSystemProxy");
					if (limitTestSystemObject != null) {
						fieldLimitTestSystemProxy =
							(beltara.tds.proxies.LimitTestSystemProxy)limitTestSystemObject;
					} else {
						Console.Error.WriteLine("Failed to create LimitTestSystemProxy");
					}
				}

				return fieldLimitTestSystemProxy;
			}
			set {
				fieldLimitTestSystemProxy = value;
			}
		}

		/// <summary>
		/// Handle to the LogicTriggerProxy.
		/// </summary>
		public virtual LogicTriggerInterface LogicTriggerProxy {
			get {
				if (null == fieldLogicTriggerProxy) {
					object logicTriggerObject =	ProxyFactory.createProxyNamed("LogicTriggerProxy");
					if (logicTriggerObject != null) {
						fieldLogicTriggerProxy = (beltara.tds.proxies.LogicTriggerProxy)logicTriggerObject;
					} else {
						Console.Error.WriteLine("Failed to create LogicTriggerProxy");
					}
				}

				return fieldLogicTriggerProxy;
			}
			set {
				fieldLogicTriggerProxy = value;
			}
		}

		/// <summary>
		/// Handle to the MaskSystemProxy.
		/// </summary>
		public virtual MaskSystemInterface MaskSystemProxy {
			get {
				if (null == fieldMaskSystemProxy) {
					object maskSystemObject =	ProxyFactory.createProxyNamed("MaskSystemProxy");
					if (maskSystemObject != null) {
						fieldMaskSystemProxy =
							(beltara.tds.proxies.MaskSystemProxy)maskSystemObject;
					} else {
						Console.Error.WriteLine("Failed to create MaskSystemProxy");
					}
				}
				return fieldMaskSystemProxy;
			}
			set {
				fieldMaskSystemProxy = value;
			}
		}

		/// <summary>
		/// Handle to the MeasurementSystemProxy.
		/// </summary>
		public virtual MeasurementSystemInterface MeasurementSystemProxy {
			get {
				if (null == fieldMeasurementSystemProxy) {
					object measurementSystemObject =	ProxyFactory.createProxyNamed("MeasurementSystemProxy");
					if (measurementSystemObject != null) {
						fieldMeasurementSystemProxy =
							(beltara.tds.proxies.MeasurementSystemProxy)measurementSystemObject;
					} else {
						Console.Error.WriteLine("Failed to create MeasurementSystemProxy");
					}
				}

				return fieldMeasurementSystemProxy;
			}
			set {
				fieldMeasurementSystemProxy = value;
			}
		}

		/// <summary>
		/// Handle to the MenuSystemProxy.
		/// </summary>
		public virtual MenuSystemInterface MenuSystemProxy {
			get {
				if (null == fieldMenuSystemProxy) {
					object menuSystemObject =	ProxyFactory.createProxyNamed("MenuSystemProxy");
					if (menuSystemObject != null) {
						fieldMenuSystemProxy =
							(beltara.tds.proxies.MenuSystemProxy)menuSystemObject;
					} else {
						Console.Error.WriteLine("Failed to create MenuSystemProxy");
					}
				}

				return fieldMenuSystemProxy;
			}
			set {
				fieldMenuSystemProxy = value;
			}
		}

		/// <summary>
		/// Handle to the MessageBoxProxy.
		/// </summary>
		public virtual MessageBoxInterface MessageBoxProxy {
			get {
				if (null == fieldMessageBoxProxy) {
					object messageBoxObject =	ProxyFactory.createProxyNamed("MessageBoxProxy");
					if (messageBoxObject != null) {
						fieldMessageBoxProxy = (MessageBoxInterface)messageBoxObject;
					} else {
						Console.Error.WriteLine("Failed to create MessageBoxProxy");
					}
				}

				return fieldMessageBoxProxy;
			}
			set {
				fieldMessageBoxProxy = value;
			}
		}

		/// <summary>
		/// Handle to the pulseTriggerProxy.
		/// </summary>
		public virtual PulseTriggerInterface PulseTriggerProxy {
			get {
				if (null == fieldPulseTriggerProxy) {
					object pulseTriggerObject =	ProxyFactory.createProxyNamed("PulseTriggerProxy");
					if (pulseTriggerObject != null) {
						fieldPulseTriggerProxy = (beltara.tds.proxies.PulseTriggerProxy)pulseTriggerObject;
					} else {
						Console.Error.WriteLine("Failed to create PulseTriggerProxy");
					}
				}
				return fieldPulseTriggerProxy;
			}
			set {
				fieldPulseTriggerProxy = value;
			}
		}

		/// <summary>
		/// Handle to the SaveRecallSystem.
		/// </summary>
		public virtual SaveRecallSystemInterface SaveRecallSystemProxy {
			get {
				if (null == fieldSaveRecallSystem) {
					object saveRecallSystemObject =	ProxyFactory.createProxyNamed("SaveRecallSystemProxy");
					if (saveRecallSystemObject != null) {
						fieldSaveRecallSystem = (SaveRecallSystemInterface)saveRecallSystemObject;
					} else {
						Console.Error.WriteLine("Failed to create SaveRecallSystemProxy");
					}
				}

				return fieldSaveRecallSystem;
			}
			set {
				fieldSaveRecallSystem = value;
			}
		}

		/// <summary>
		/// Handle to the ScopeSystemProxy.
		/// </summary>
		public virtual ScopeSystemInterface ScopeSystemProxy {
			get {
				if (null == fieldScopeSystemProxy) {
					object scopeSystemObject =	ProxyFactory.createProxyNamed("ScopeSystemProxy");
					if (scopeSystemObject != null) {
						fieldScopeSystemProxy =
							(beltara.tds.proxies.ScopeSystemProxy)scopeSystemObject;
					} else {
						Console.Error.WriteLine("Failed to create ScopeSystemProxy");
					}
				}

				return fieldScopeSystemProxy;
			}
			set {
				fieldScopeSystemProxy = value;
			}
		}

		/// <summary>
		/// Handle to the TriggerSystemProxy.
		/// </summary>
		public virtual TriggerSystemInterface TriggerSystemProxy {
			get {
				if (null == fieldTriggerSystemProxy) {
					object triggerSystemObject =	ProxyFactory.createProxyNamed("TriggerSystemProxy");
					if (triggerSystemObject != null) {
						fieldTriggerSystemProxy =
							(beltara.tds.proxies.TriggerSystemProxy)triggerSystemObject;
					} else {
						Console.Error.WriteLine("Failed to create TriggerSystemProxy");
					}
				}

				return fieldTriggerSystemProxy;
			}
			set {
				fieldTriggerSystemProxy = value;
			}
		}

		/// <summary>
		/// Handle to the VerticalSystemProxy.
		/// </summary>
		public virtual VerticalSystemInterface VerticalSystemProxy {
			get {
				if (null == fieldVerticalSystemProxy) {
					object verticalSystemObject =	ProxyFactory.createProxyNamed("VerticalSystemProxy");
					if (verticalSystemObject != null) {
						fieldVerticalSystemProxy =
							(beltara.tds.proxies.VerticalSystemProxy)verticalSystemObject;
					} else {
						Console.Error.WriteLine("Failed to create VerticalSystemProxy");
					}
				}

				return fieldVerticalSystemProxy;
			}
			set {
				fieldVerticalSystemProxy = value;
			}
		}

		/// <summary>
		/// Handle to the video trigger Proxy.
		/// </summary>
		public virtual VideoTriggerInterface VideoTriggerProxy {
			get {
				if (null == fieldVideoTriggerProxy) {
					object videoTriggerObject =	ProxyFactory.createProxyNamed("VideoTriggerProxy");
					if (videoTriggerObject != null) {
						fieldVideoTriggerProxy = (beltara.tds.proxies.VideoTriggerProxy)videoTriggerObject;
					} else {
						Console.Error.WriteLine("Failed to create VideoTriggerProxy");
					}
				}
				return fieldVideoTriggerProxy;
			}
			set {
				fieldVideoTriggerProxy = value;
			}
		}

		/// <summary>
		/// Handle to the WaveformAccessProxy.
		/// </summary>
		public virtual WaveformAccessInterface WaveformAccessProxy {
			get {
				if (null == fieldWaveformAccessProxy) {
					object waveformAccessObject =	ProxyFactory.createProxyNamed("WaveformAccessProxy");
					if (waveformAccessObject != null) {
						fieldWaveformAccessProxy =
							(beltara.tds.proxies.WaveformAccessProxy)waveformAccessObject;
					} else {
						Console.Error.WriteLine("Failed to create WaveformAccessProxy");
					}
				}

				return fieldWaveformAccessProxy;
			}
			set {
				fieldWaveformAccessProxy = value;
			}
		}

		/// <summary>
		/// Handle to the WfmpreSystemProxy.
		/// </summary>
		public virtual WfmpreSystemInterface WfmpreSystemProxy {
			get {
				if (null == fieldWfmpreSystemProxy) {
					object wfmpreSystemObject =	ProxyFactory.createProxyNamed("WfmpreSystemProxy");
					if (wfmpreSystemObject != null) {
						fieldWfmpreSystemProxy =
							(beltara.tds.proxies.WfmpreSystemProxy)wfmpreSystemObject;
					} else {
						Console.Error.WriteLine("Failed to create WfmpreSystemProxy");
					}
				}
				return fieldWfmpreSystemProxy;
			}
			set {
				fieldWfmpreSystemProxy = value;
			}
		}

		/// <summary>
		/// Handle to the ZoomSystemProxy.
		/// </summary>
		public virtual ZoomSystemInterface ZoomSystemProxy {
			get {
				if (null == fieldZoomSystemProxy) {
					object zoomSystemObject =	ProxyFactory.createProxyNamed("ZoomSystemProxy");
					if (zoomSystemObject != null) {
						fieldZoomSystemProxy =
							(beltara.tds.proxies.ZoomSystemProxy)zoomSystemObject;
					} else {
						Console.Error.WriteLine("Failed to create ZoomSystemProxy");
					}
				}

				return fieldZoomSystemProxy;
			}
			set {
				fieldZoomSystemProxy = value;
			}
		}

		private AcquisitionSystemInterface fieldAcquisitionSystemProxy = null;
		private ApplicationBridgeInterface fieldApplicationBridgeProxy = null;
		private CommunicationTriggerInterface fieldCommunicationTriggerProxy = null;

		private CursorSystemInterface fieldCursorSystemProxy = null;
		private DisplaySystemInterface fieldDisplaySystemProxy = null;
		private EdgeTriggerInterface fieldEdgeTriggerProxy = null;
		private EventDispatcherInterface fieldEventDispatcherProxy = null;
		private FileSystemInterface fieldFileSystemProxy = null;
		private HardcopySystemInterface fieldHardcopySystemProxy = null;
		private HardwareAccountantSystemInterface fieldHardwareAccountantSystemProxy = null;
		private HorizontalSystemInterface fieldHorizontalSystemProxy = null;
		private LimitTestSystemInterface fieldLimitTestSystemProxy = null;
		private LogicTriggerInterface fieldLogicTriggerProxy = null;
		private MeasurementSystemInterface fieldMeasurementSystemProxy = null;
		private MenuSystemInterface fieldMenuSystemProxy = null;
		private MessageBoxInterface fieldMessageBoxProxy = null;
		private SaveRecallSystemInterface fieldSaveRecallSystem = null;
		private ScopeSystemInterface fieldScopeSystemProxy = null;
		private TriggerSystemInterface fieldTriggerSystemProxy = null;
		private VerticalSystemInterface fieldVerticalSystemProxy = null;
		private WaveformAccessInterface fieldWaveformAccessProxy = null;
		private WfmpreSystemInterface fieldWfmpreSystemProxy = null;
		private ZoomSystemInterface fieldZoomSystemProxy = null;
		private beltara.api.gpib.GpibDevice fieldGpibDevice = null;
		private PulseTriggerInterface fieldPulseTriggerProxy = null;
		private VideoTriggerInterface fieldVideoTriggerProxy = null;
		private HistogramSystemInterface fieldHistogramSystemProxy = null;
		private MaskSystemInterface fieldMaskSystemProxy = null;

		/// <summary>
		/// The single current registry; it stays null until createGpibBasedRegistry runs, so
		/// Registry returns null before that.
		/// </summary>
		private static ScopeProxyRegistry fieldCurrentRegistry = null;
	}
}
