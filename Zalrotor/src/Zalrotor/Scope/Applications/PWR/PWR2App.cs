/*
 * Starts the power-analysis application and holds the single shared instance through which its
 * model objects, controllers and flags are reached. Main reads the command-line flags and
 * constructs the instance; the constructor creates the data directories, a measurement controller
 * and source configuration data. Main then opens a lock file named after the application and runs
 * initializeAndRun, which repeats initializeModelObjects, shows the splash and activates remote
 * programmables. The remaining model objects are created lazily by initializePwrModelObjects;
 * until it runs, properties that read aMeasurement fail. terminateApplication closes and deletes
 * the lock file before handing off to the base class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.data;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.wfm;
using Zalrotor.Scope.Applications.PWR.XYplots;
using Zalrotor.Scope.Applications.PWR.deskew;
using beltara.apps.dso.proxies;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.RG;
using Zalrotor.Scope.Applications.AILClassLibrary;
using System.Threading;

namespace Zalrotor.Scope.Applications.PWR
{
	/// <summary> The starting point for all PWR2.0 application. 
	/// 
	/// </summary>
	public class PWR2App:beltara.apps.dso.TDSApplication
	{
		/// <summary>
		/// Static flags are shared by every instance; Main sets testingMode, stressMode and noRG
		/// from exact argument matches.
		/// </summary>
		private static bool m_OnPC = false;
		private static bool m_RGPIB_Enabled = true;
		/// <summary>
		/// When true, initializePwrModelObjects creates the scope proxies and a local report
		/// generator instead of taking one from AILClass on each RGHandler read.
		/// </summary>
		private static bool m_bNoAIL = false;
		private static bool testingMode = false;
		private static int argCount = 0;
		private static bool stressMode = false;
		/// <summary>
		/// Lock-file name, set in Main to "_" + AppName + ".beltara", then used by createFile and
		/// terminateApplication.
		/// </summary>
		private static string FILE = null;
		private static bool noRG = false;

		public static bool RunningOnPC
		{
			get
			{
				return m_OnPC;
			}
			
			set
			{
                m_OnPC = value;
			}

		}

		/// <summary>
		/// Read-only; m_RGPIB_Enabled starts true and this class never assigns it.
		/// </summary>
		public static bool EnableRGPIB
		{
			get
			{
				return m_RGPIB_Enabled;
			}
			
		}

        public static bool NoAIL
        {
            get
            {
                return m_bNoAIL;
            }
            set
            {
                m_bNoAIL = value;
            }
        }
		
			public virtual Zalrotor.Scope.Applications.PWR.interfaces.ApplicationInputsInterface ApplicationInpts
			{
				get
				{
					return aApplicationInputs;
				}
				
			}
			public virtual string AppName
			{
				get
				{
					return Scope.Applications.PWR.interfaces.constants.Constants_Fields.APP_NAME;
				}
				
			}
			/// <summary>
			/// Created on first read if initializePwrModelObjects has not already made it, so
			/// either order yields one logger.
			/// </summary>
			public virtual Zalrotor.Scope.Applications.PWR.interfaces.TPQResultLoggerInterface CHResultLogger
			{
				get
				{
					if (null == aCHResultLogger)
					{
						aCHResultLogger = new Zalrotor.Scope.Applications.PWR.util.CHResultLogger();
					}
					return aCHResultLogger;
				}
				
			}
			public virtual Zalrotor.Scope.Applications.PWR.wfm.CommonConfiguration CommonConfigController
			{
				get
				{
					return aCommonConfig;
				}
				
			}
			public virtual Zalrotor.Scope.Applications.PWR.util.CommonControl CommonControl
			{
				get
				{
					return aCommonControl;
				}
				
			}
			public virtual Zalrotor.Scope.Applications.PWR.util.CoreLossAveragePlotDataHolder CoreLossAveragePlotDataHolder
			{
				get
				{
					return aCoreLossAveragePlotDataHolder;
				}
				
			}
			public virtual Zalrotor.Scope.Applications.PWR.data.DataController DataController
			{
				get
				{
					return aDataController;
				}
				
			}
			public virtual string InitialScopeMode
			{
				get
				{
					return scopeMode;
				}
				
			}
			public virtual Zalrotor.Scope.Applications.PWR.meas.PWRMeasurement Measurement
			{
				get
				{
					return aMeasurement;
				}
				
			}
			public virtual Zalrotor.Scope.Applications.PWR.interfaces.MMToSequencerInterface MMToSequencerInterface
			{
				get
				{
					return PWRAlgorithm;
				}
				
			}
			public virtual Zalrotor.Scope.Applications.PWR.interfaces.MMToSequencerMessageInterface MMToSequencerMessageInterface
			{
				get
				{
					return PWRAlgorithm;
				}
				
			}
			public virtual Zalrotor.Scope.Applications.PWR.meas.Notifier Notifier
			{
				get
				{
					return aNotifier;
				}
				
			}
			public virtual PreferencesModel PreferencesModel
			{
				get
				{
					return aPref;
				}
				
			}
			/// <summary>
			/// Reads through aMeasurement, which only initializePwrModelObjects creates, so this
			/// and the sequencer-facing properties below throw NullReferenceException before that
			/// call.
			/// </summary>
			public virtual Zalrotor.Scope.Applications.PWR.meas.PWRAlgorithm PWRAlgorithm
			{
				get
				{
					return aMeasurement.PWRAlgorithm;
				}
				
			}
			public virtual Zalrotor.Scope.Applications.PWR.data.ResultController ResultController
			{
				get
				{
					return aResultController;
				}
				
			}
			/// <summary>
			/// Casts the algorithm object, so an algorithm that does not implement
			/// ResultSupportInterface raises InvalidCastException here.
			/// </summary>
			public virtual Zalrotor.Scope.Applications.PWR.interfaces.results.ResultSupportInterface ResultNotifierHandler
			{
				get
				{
					return (Zalrotor.Scope.Applications.PWR.interfaces.results.ResultSupportInterface) Measurement.getAlgorithm();
				}
				
			}
			public virtual Pwr2SaveRecallDispatcher SaveRecallDispatcher
			{
				get
				{
					return fieldSaveRecallDispatcher;
				}
				
			}
			public virtual Zalrotor.Scope.Applications.PWR.interfaces.SequencerModeInput SequencerModeInputInterface
			{
				get
				{
					return aMeasurement.PWRAlgorithm;
				}
				
			}
			/// <summary>
			/// Hands out the measurement object itself, not its algorithm, as the reset target.
			/// </summary>
			public virtual Zalrotor.Scope.Applications.PWR.interfaces.MMToSequencerResetInterface SequencerResetInterface
			{
				get
				{
					return Measurement;
				}
				
			}
			public virtual Zalrotor.Scope.Applications.PWR.deskew.StaticDeskewModel StaticDeskewModel
			{
				get
				{
					return aStaticDeskewModel;
				}
				
			}

		/// <summary>
		/// Backing field of the Application singleton; Main assigns it directly and the finalizer
		/// clears it.
		/// </summary>
		private static PWR2App fieldCurrentApp;
		private Pwr2SaveRecallDispatcher fieldSaveRecallDispatcher;
		private PWRSequencer aSequencer = null;
		private Zalrotor.Scope.Applications.PWR.deskew.StaticDeskewModel aStaticDeskewModel = null;
		private Zalrotor.Scope.Applications.PWR.meas.PWRMeasurement aMeasurement = null;
		private Zalrotor.Scope.Applications.PWR.wfm.WfmController aWController = null;
		private Zalrotor.Scope.Applications.PWR.data.DataController aDataController = null;
		private Zalrotor.Scope.Applications.PWR.meas.Notifier aNotifier = null;
		private Zalrotor.Scope.Applications.PWR.meas.PWRAlgorithm aPWRAlgorithm = null;
		private Zalrotor.Scope.Applications.PWR.data.ResultController aResultController = null;
		private Zalrotor.Scope.Applications.PWR.util.CommonControl aCommonControl = null;
		private Zalrotor.Scope.Applications.PWR.data.ApplicationInputs aApplicationInputs = null;
		private static string arg;
		private Zalrotor.Scope.Applications.PWR.wfm.CommonConfiguration aCommonConfig = null;
		private Zalrotor.Scope.Applications.PWR.wfm.WaveformChunkingModule aWfmChunk = null;
		private Zalrotor.Scope.Applications.PWR.wfm.WamController aWamController = null;
		private static System.IO.FileInfo @file;
		private static System.IO.FileStream randomFile;
		private Zalrotor.Scope.Applications.PWR.util.CHResultLogger aCHResultLogger = null;
		/// <summary>
		/// Created with the instance, unlike most model objects, which wait for
		/// initializePwrModelObjects.
		/// </summary>
		internal PreferencesModel aPref = new PreferencesModel();
		private Zalrotor.Scope.Applications.PWR.util.CoreLossAveragePlotDataHolder aCoreLossAveragePlotDataHolder = null;
		private bool isTDSPWR2Available = false;
		private System.Windows.Forms.Form m_objPWRParentForm = null;
		private PWRMeasurementController m_objMeasurementController = null;
		internal string scopeMode;
		private bool lastRecallOptionEnabled = false;
		private Zalrotor.Scope.Applications.PWR.data.SourceConfigurationData m_objSourceConfigurationData = null;
		private Zalrotor.Scope.Applications.PWR.wfm.MathDefModel m_objMathDefModel = null;
		private Zalrotor.Scope.Applications.PWR.XYplots.XYPlotController m_XYPlotControler = null;
		private System.Windows.Forms.Form window2;
		/// <summary>
		/// Splash timer interval in milliseconds, applied in initializeSplash.
		/// </summary>
		internal int SPLASH_DELAY = 2000;
		private ContextSensitiveHelpController m_objContextSensitiveHelpController = null;

		private MagneticPropertyMultipleWindingOCW m_objMagneticPropertyMultipleWindingOCW = null;

		/// <summary>
		/// Private, so instances come only from Main or the Application getter; construction
		/// already touches the file system through initializeModelObjects.
		/// </summary>
		private PWR2App()
		{
			initializeModelObjects();
		}

		/// <summary>
		/// With NoAIL the locally created m_objRG is returned, which is null until
		/// initializePwrModelObjects has run; otherwise a fresh report generator is fetched from
		/// AILClass on every read and cached in the same static field.
		/// </summary>
		public static Zalrotor.Scope.Applications.RG.RGMgd RGHandler
		{
			get
			{
                if (NoAIL)
                {
                    return m_objRG;
                }
                else
                {
                    m_objRG = AILClass.Instance.GetReportGeneratorInstance("DPOPWR");
                    return m_objRG;
                }
			}
		}
		
		/// <summary>
		/// PWR Form common among sub-modules which are derived from PWRSubmodule.cs
		/// 
		/// </summary>
		public System.Windows.Forms.Form PWRAppParentForm
		{
			get
			{
				return m_objPWRParentForm;
			}
			
			set
			{
				this.m_objPWRParentForm = value;
			}

		}

        /// <summary>
        /// Lazily creates the instance on first read; the setter lets it be replaced, after which
        /// every caller sees the new object.
        /// </summary>
        public static PWR2App Application
        {
            get
            {
                if (fieldCurrentApp == null)
                {
                    fieldCurrentApp = new PWR2App();
                }
                return fieldCurrentApp;
            }
            set { fieldCurrentApp = value; }
        }
		
		/// <summary>
		/// Creates the help controller once; later calls keep the existing one.
		/// </summary>
		public void  initializeCSH()
		{
			if (m_objContextSensitiveHelpController == null)
				m_objContextSensitiveHelpController = new ContextSensitiveHelpController();
		}
		
		/// <summary>
		/// Each member is created only when null, so repeated calls fill in what is missing and
		/// keep existing objects, including any holder supplied earlier through
		/// ACoreLossAveragePlotFDataHolder. Under NoAIL the proxies are created first, ahead of
		/// every model object, and the report generator is initialised last. The order matters
		/// where one object takes another: the core-loss holder needs aApplicationInputs and
		/// WamController needs aWController.
		/// </summary>
		public void  initializePwrModelObjects()
		{
			if (NoAIL)
				ScopeProxyRegistry.createTDSProxies();

			if (aNotifier == null)
				aNotifier = new Notifier();
			if (aApplicationInputs == null)
				aApplicationInputs = ApplicationInputs.getApplicationInputs();
			
			if (aCoreLossAveragePlotDataHolder == null)
				aCoreLossAveragePlotDataHolder = new CoreLossAveragePlotDataHolder(aApplicationInputs);
			
			if (aDataController == null)
				aDataController = new DataController();
			
			if (m_XYPlotControler == null)
				m_XYPlotControler = new XYPlotController(20000000);
			
			if (aCommonControl == null)
				aCommonControl = new CommonControl();
			if (aWController == null)
				aWController = new WfmController();
			
			if (aWamController == null)
				aWamController = new WamController(aWController);
			if (aMeasurement == null)
				aMeasurement = new PWRMeasurement();
			if (aWfmChunk == null)
				aWfmChunk = new WaveformChunkingModule();
			
			if (aCHResultLogger == null)
				aCHResultLogger = new CHResultLogger();
			if (aCommonConfig == null)
				aCommonConfig = new CommonConfiguration();
			if (aResultController == null)
				aResultController = new ResultController();
			if (aStaticDeskewModel == null)
				aStaticDeskewModel = new StaticDeskewModel();
			if (m_objMathDefModel == null)
				m_objMathDefModel = new MathDefModel();
			if (fieldSaveRecallDispatcher == null)
				fieldSaveRecallDispatcher = Pwr2SaveRecallDispatcher.getPwr2SaveRecallDispatcher();

            if (m_objMagneticPropertyMultipleWindingOCW == null)
            {
                // The winding dialog is built once here and reused by every ShowMWPopup call.
                this.m_objMagneticPropertyMultipleWindingOCW = new MagneticPropertyMultipleWindingOCW();
                ((System.Windows.Forms.Form) this.m_objMagneticPropertyMultipleWindingOCW).Size = new System.Drawing.Size(464, 256);
            }

			if (NoAIL)
			{
				m_objRG = new RGMgd();
				m_objRG.InitRG("DPOPWR");
			}
			
			initializeCSH();
			// Virtual hook; the version in this class does nothing.
			this.resetIfinXYMode();
		}

		public PWRMeasurementController PWRMeasurementController
		{
			get
			{
				return this.m_objMeasurementController;
			}
		}

		/// <summary>
		/// Created on first read; the constructor reaches it through initializeModelObjects, so the
		/// sequencer exists before the measurement controller that wraps its instance.
		/// </summary>
		public virtual Zalrotor.Scope.Applications.PWR.interfaces.SequencerInterface Sequencer
		{
			get
			{
				if (null == aSequencer)
				{
					aSequencer = new PWRSequencer();
				}
				return aSequencer;
			}
		}
		
		public Zalrotor.Scope.Applications.PWR.data.SourceConfigurationData SourceConfigurationData
		{
			get
			{
				return this.m_objSourceConfigurationData;
			}
		}

		public Zalrotor.Scope.Applications.PWR.wfm.MathDefModel MathDefinitionModel
		{
			get
			{
				return this.m_objMathDefModel;
			}
		}

		public ContextSensitiveHelpController ContextSensitiveHelpController
		{
			get
			{
				return this.m_objContextSensitiveHelpController;
			}
		}
		
		/// <summary>
		/// Runs from the constructor and again from initializeAndRun, so the directory check
		/// repeats and the measurement controller and source configuration data are replaced by new
		/// objects on the second call.
		/// </summary>
		protected internal override void  initializeModelObjects()
		{
			ensureDataDirectories();
			this.m_objMeasurementController = new PWRMeasurementController(this.Sequencer.SequencerInstance);
			this.m_objSourceConfigurationData = new SourceConfigurationData();
		}
		
		//Entry point for the Application
		[STAThread]
		public static void  Main(System.String[] args)
		{
			// Only exact, case-sensitive matches count; other arguments are ignored and a repeated
			// flag just sets the same field again.
			if (args.Length > 0)
			{
				for (int i = 0; i < args.Length; i++)
				{
					arg = args[i];
					if (arg.Equals("window-mode"))
					{
						testingMode = true;
					}
					else if (arg.Equals("stress-mode"))
						stressMode = true;
						
					else if (arg.Equals("no-rg"))
						noRG = true;
				}
			}

			// Any failure while constructing the instance, creating proxies or building the
			// lock-file name ends the process with exit code 1, including an I/O failure from
			// ensureDataDirectories in the constructor.
			try{
				fieldCurrentApp = new PWR2App();
				Application.initializeProxies();
				FILE = "_" + Application.AppName + ".beltara";
			}
			catch (Exception e)
			{
				System.Console.Out.WriteLine("Initialization Error. Terminating the app.\n" + e);
				System.Environment.Exit(1);
			}
			
			// A log that cannot be started is reported but does not stop start-up.
			try
			{
				beltara.util.SysOutRedirect.start("PWR3log.txt");
			}
			catch (System.IO.IOException e)
			{
				System.Console.Out.WriteLine("Could not start the Application Log.\n" + e);
			}
			
			// Must follow the block above because FILE is only set there; createFile may exit the
			// process.
			createFile();

			try
			{
				// Set before initializeAndRun, which ends by activating remote programmables.
				SupportClass.GetProperties()["beltaraProgrammable"] = "true";
				
				fieldCurrentApp.setLastRecallOptionEnabled();
				fieldCurrentApp.initializeAndRun();

			}
			catch (beltara.api.gpib.GpibErrorException e)
			{
				System.Console.Error.WriteLine(e.Message);
				fieldCurrentApp.terminateApplication();
			}
			catch (beltara.api.gpib.GpibTimeoutException)
			{
				fieldCurrentApp.terminateApplication();
			}
			catch (System.Exception e)
			{
				SupportClass.WriteStackTrace(e, System.Console.Error);
				fieldCurrentApp.terminateApplication();
			}
		}
		
		/// <summary>
		/// FILE is a relative name, so FileInfo resolves it against the current directory. tempBool
		/// records whether the path existed as a file or directory, and tempBool2 whether this
		/// method deleted it; the already-running dialog shows only when the first check found the
		/// path but the second did not delete it. A delete that throws IOException, such as
		/// Directory.Delete on a non-empty directory, skips the dialog and exits through the catch
		/// with -1.
		/// </summary>
		public static void  createFile()
		{
			try
			{
				@file = new System.IO.FileInfo(FILE);

				bool tempBool;
				if (System.IO.File.Exists(@file.FullName))
					tempBool = true;
				else
					tempBool = System.IO.Directory.Exists(@file.FullName);
				bool tempBool2;
				if (System.IO.File.Exists(@file.FullName))
				{
					System.IO.File.Delete(@file.FullName);
					tempBool2 = true;
				}
				else if (System.IO.Directory.Exists(@file.FullName))
				{
					System.IO.Directory.Delete(@file.FullName);
					tempBool2 = true;
				}
				else
					tempBool2 = false;

				if (tempBool && !tempBool2)
				{
					SupportClass.OptionPaneSupport.ShowMessageDialog(null, Application.AppName + " is already running.", "Error", (int) SupportClass.OptionPaneSupport.OPTIONS.MB_OK + (int) SupportClass.OptionPaneSupport.OPTIONS.MB_ICONSTOP);
					System.Environment.Exit(- 1);
				}
				else
				{
					// The stream stays open in the static randomFile until terminateApplication
					// closes it.
					SupportClass.FileSupport.CreateNewFile(@file);
					randomFile = SupportClass.RandomAccessFileSupport.CreateRandomAccessFile(@file, "rw");
				}
			}
			catch (System.IO.IOException)
			{
				System.Environment.Exit(- 1);
			}
		}
		
		/// <summary>
		/// Each directory is created only when missing; FileInfo is used only to turn the
		/// configured path into a full path. Directory.CreateDirectory also creates missing parent
		/// directories, so the order of the blocks below does not matter, and any exception
		/// propagates to the caller.
		/// </summary>
		protected internal virtual void  ensureDataDirectories()
		{
			// Create the directories for the Cursor current and harmonics if they don't exist.
            System.IO.FileInfo aCurFile = new System.IO.FileInfo(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_CUR_HARMONICS_DIRECTORY_PHX);
			if (!System.IO.Directory.Exists(aCurFile.FullName))
			{
                System.IO.Directory.CreateDirectory(aCurFile.FullName);
			}


			// Create the directories for the logging if they don't exist.
            aCurFile = new System.IO.FileInfo(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_LOG_DIRECTORY_PHX);
			if (!System.IO.Directory.Exists(aCurFile.FullName))
			{
                System.IO.Directory.CreateDirectory(aCurFile.FullName);
			}
			
			//Create the directory to save/recall settings if the directory doesn't exist.
			aCurFile = new System.IO.FileInfo(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_SAVE_RECALL_DIRECTORY);
			if (!System.IO.Directory.Exists(aCurFile.FullName))
			{
				System.IO.Directory.CreateDirectory(aCurFile.FullName);
			}


			//Create directory for Saved waveforms
			aCurFile = new System.IO.FileInfo(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_WAVEFORMS_DIRECTORY);
			if (!System.IO.Directory.Exists(aCurFile.FullName))
			{
                System.IO.Directory.CreateDirectory(aCurFile.FullName);
			}

			//Create directory for RG images
			aCurFile = new System.IO.FileInfo(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_IMAGES_DIRECTORY);
			if (!System.IO.Directory.Exists(aCurFile.FullName))
			{
				System.IO.Directory.CreateDirectory(aCurFile.FullName);
			}

			
			//		  	----------------------	SOA Related -----------------------
			//Create directory to save user defined SOA masks
			aCurFile = new System.IO.FileInfo(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_SOA_MASK_DIRECTORY);
			if (!System.IO.Directory.Exists(aCurFile.FullName))
			{
                System.IO.Directory.CreateDirectory(aCurFile.FullName);
			}

			//Create directory to save SOA measurement results
			aCurFile = new System.IO.FileInfo(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_SOA_DATA_DIRECTORY);
			if (!System.IO.Directory.Exists(aCurFile.FullName))
			{
                System.IO.Directory.CreateDirectory(aCurFile.FullName);
			}
			
			//Create temp directory
			aCurFile = new System.IO.FileInfo(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_TEMP_DIRECTORY);
			if (!System.IO.Directory.Exists(aCurFile.FullName))
			{
				System.IO.Directory.CreateDirectory(aCurFile.FullName);
			}
			
			//Create directories for Manual Deskew plots if they do not exist.
			aCurFile = new System.IO.FileInfo(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_DESKEW_DIRECTORY);
			if (!System.IO.Directory.Exists(aCurFile.FullName))
			{
				System.IO.Directory.CreateDirectory(aCurFile.FullName);
			}
            
            //Create directories for reports
			aCurFile = new System.IO.FileInfo(Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_REPORT_DIRECTORY);
			if (!System.IO.Directory.Exists(aCurFile.FullName))
			{
				System.IO.Directory.CreateDirectory(aCurFile.FullName);
			}
            
		}
		
		/// <summary>
		/// Empty virtual hook, called at the end of initializePwrModelObjects.
		/// </summary>
		public virtual void  resetIfinXYMode()
		{
		}
		
		/// <summary>
		/// Closes the lock stream before deleting the file. On IOException the process exits with
		/// -1 and base.terminateApplication is not reached.
		/// </summary>
		public override void  terminateApplication()
		{
			try
			{
				randomFile.Close();
				@file = new System.IO.FileInfo(FILE);
				bool tempBool;
				if (System.IO.File.Exists(@file.FullName))
				{
					System.IO.File.Delete(@file.FullName);
					tempBool = true;
				}
				else if (System.IO.Directory.Exists(@file.FullName))
				{
					System.IO.Directory.Delete(@file.FullName);
					tempBool = true;
				}
				else
					tempBool = false;
				bool generatedAux = tempBool;
			}
			catch (System.IO.IOException)
			{
				System.Console.Out.WriteLine("Error in terminating the application");
				System.Environment.Exit(- 1);
			}

			base.terminateApplication();
		}
		
		protected internal override void validateApplication()
		{
		}
		
		/*
		* Startup this application.
		*/
		public override void  initializeAndRun()
		{
			
			try
			{
				validateApplication();
			}
			catch (System.Exception exc)
			{
				terminateApplication();
			}
			initializeModelObjects();
			initializeGUI();
			finalizeSetup();
			finalizeGUI();

			try
			{
				// 20000000 ticks of 100 ns each is a 2-second pause before programmables are
				// activated; an interrupted sleep is ignored.
				System.Threading.Thread.Sleep(new System.TimeSpan(((System.Int64) 20000000)));
			}
			catch (System.Exception ignore)
			{
			}
			
			
			beltara.util.RemoteVariableDispatcher.Dispatcher.activateProgrammables();
			
		}

		
		protected internal override void  initializeGUI()
		{
			initializeSplash();
		}

		protected internal override void  finalizeSetup()
		{
		}
		
		protected internal override void  finalizeGUI()
		{
		}
		
		/// <summary>
		/// Reflects the file read by setLastRecallOptionEnabled during Main and does not reread it.
		/// </summary>
		public virtual bool isLastRecallOptionEnabled()
		{
			return lastRecallOptionEnabled;
		}
		
		/// <summary>
		/// The flag becomes true only when the file in INITIAL_DIRECTORY_PHX deserializes to
		/// exactly "true". A missing file is created holding "false"; any other error, or a failure
		/// while creating that file, leaves the flag false.
		/// </summary>
		private void  setLastRecallOptionEnabled()
		{
			lastRecallOptionEnabled = false;
			
			try
			{
				System.IO.FileStream tempAux = new System.IO.FileStream(DefaultValues_Fields.INITIAL_DIRECTORY_PHX + "\\lastrecalledsettings", System.IO.FileMode.Open, System.IO.FileAccess.Read);
				System.IO.BufferedStream tempBufferedSource = new System.IO.BufferedStream(tempAux);
				System.IO.BinaryReader stateFile = new System.IO.BinaryReader(tempBufferedSource);
				System.String state = SupportClass.Deserialize(stateFile).ToString();
				
				tempAux.Close();
				
				if (state.Equals("true"))
				{
					lastRecallOptionEnabled = true;
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				try
				{
					System.IO.FileStream fileStream = new System.IO.FileStream(DefaultValues_Fields.INITIAL_DIRECTORY_PHX + "\\lastrecalledsettings", System.IO.FileMode.Create);
					System.IO.BufferedStream bufferedFile = new System.IO.BufferedStream(fileStream);
					System.IO.BinaryWriter stateFile;
					stateFile = new System.IO.BinaryWriter(bufferedFile);
					lastRecallOptionEnabled = false;
					SupportClass.Serialize(stateFile, "false");
					stateFile.Flush();
					fileStream.Close();
				}
				catch (System.Exception ex)
				{
					lastRecallOptionEnabled = false;
				}
				
			}
			catch (System.Exception ex)
			{
				lastRecallOptionEnabled = false;
			}
		}
		
		/// <summary>
		/// Builds the splash if needed, shows it and starts the timer; initializeSplash returns
		/// early once window2 exists, so repeat calls reuse the same window and timer.
		/// </summary>
		public virtual void  showSplash()
		{
			initializeSplash();
			if (window2 != null)
			{
				window2.Visible = true;
			}
			if (!(null == timer))
			{
				timer.Start();
			}
		}
		
		private System.Timers.Timer timer = null;
		
		/// <summary>
		/// Returns at once if window2 is already set, so the window and timer are created only
		/// once. The timer interval comes from SPLASH_DELAY, 2000 ms by default.
		/// </summary>
		private void  initializeSplash()
		{
			if (!(null == window2))
				return ;
			window2 = SupportClass.WindowSupport.CreateWindow();
			
			IThreadRunnable runnable = new AnonymousClassRunnable(this);
			
			System.Threading.Thread.Sleep(0);
			timer = new System.Timers.Timer();
			timer.Interval = this.SPLASH_DELAY;
		}
		
		/// <summary>
		/// Waits 10000000 ticks, one second, before disposing the splash and stopping the timer;
		/// window2 keeps its reference after Dispose.
		/// </summary>
		public virtual void  hideSplash()
		{
			
			try
			{
				System.Threading.Thread.Sleep(new System.TimeSpan(((System.Int64) 10000000)));
			}
			catch (System.Exception ignore)
			{
			}
			if (!(null == window2))
			{
				window2.Dispose();
			}
			if (!(null == timer))
			{
				timer.Stop();
			}

		}

        /// <summary>
        /// Range, resolutions and units are written before Value, so the value is assigned only
        /// after the new bounds are in place.
        /// </summary>
        public void ChangeBeltaraDisplayUnits(PWRMPKControl p_BeltaraDisplay, double min, double max, double res, double fineRes, double val, string units)
        {
            p_BeltaraDisplay.Model.MaximumValue = max;
			p_BeltaraDisplay.Model.MinimumValue = min;
			p_BeltaraDisplay.Model.Resolution = res;
			p_BeltaraDisplay.Model.FineResolution = fineRes;
			p_BeltaraDisplay.Model.Units = units;
			p_BeltaraDisplay.Model.Value = val ;
        }
        
        /// <summary>
        /// Modal; the form is only built in initializePwrModelObjects, so that call must come
        /// first.
        /// </summary>
        public void ShowMWPopup()
        {
            this.m_objMagneticPropertyMultipleWindingOCW.ShowDialog();
        }

        /// <summary>
        /// Compares case-insensitively by prefix against the configured source type. For a live
        /// source, "REF1" gives false and "CH1" gives true; for any other source type, "Ch2" and
        /// "MATH1" give false and "Ref1" gives true. Names matching none of these prefixes are
        /// allowed either way. It reads through the Application singleton rather than this
        /// instance.
        /// </summary>
        public bool IsRightInputSource(string p_source)
        {
            string sourcetype = Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
            bool isSourceAllowed = true;
            if (sourcetype.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE))
            {
                if (p_source.ToLower().StartsWith("ref"))
                {
                    isSourceAllowed = false;
                }
            }
            else
            {
                // The non-short-circuit | evaluates both prefix tests, which here has no side
                // effect.
                if (p_source.ToLower().StartsWith("ch") | p_source.ToLower().StartsWith("math"))
                {
                    isSourceAllowed = false;
                }
            }
            return isSourceAllowed;
        }

        /// <summary>
        /// Sends a GPIB status query on each read and compares the first three characters of the
        /// reply with "PER"; a reply shorter than three characters makes Substring throw.
        /// </summary>
        public bool IsAppPermanent
        {
			get
			{
				String appstatus = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.getGpibDevice().getReplyForQuery("HWA:STATUS? " + 71);
				if (appstatus.Substring(0,3).Equals("PER"))
					return true;
				else
					return false;
			
			}
        }

        /// <summary>
        /// Read here and written by StressMode; both use the static flag that "stress-mode" sets in
        /// Main.
        /// </summary>
        public virtual bool InStressMode
        {
			get
			{
				return stressMode;
			}
            
        }

        /// <summary>
        /// True when Main received the "window-mode" argument.
        /// </summary>
        public virtual bool InTestingMode
        {
			get
			{
				return testingMode;
			}
            
        }

        public virtual bool StressMode
        {
			set
			{
				stressMode = value;
			}
            
        }

        public virtual bool TDSPWR2Available
        {
			get
			{
				return isTDSPWR2Available;
			}
            
        }

        public Zalrotor.Scope.Applications.PWR.XYplots.XYPlotController XYPlotController
        {
			get
			{
				return m_XYPlotControler;
			}
            
        }

        public virtual int AppNumber
        {
			get
			{
				return 0;
			}
            
        }

        /// <summary>
        /// Returns the RGPIB constant, whereas AppName returns APP_NAME, the value used for the
        /// lock-file name and the already-running message.
        /// </summary>
        public override string Name
        {
			get
			{
				return Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.RGPIB_APP_NAME;
			}
            
        }

        public virtual bool NoRG
        {
			get
			{
				return noRG;
			}
            
        }
        
        public virtual string ScopeModel
        {
			get
			{
				return "Screamix";
			}
            
        }

        public virtual Zalrotor.Scope.Applications.PWR.wfm.WfmController WfmController
        {
			get
			{
				return aWController;
			}
            
        }

        public virtual Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface WfmChunkModule
        {
			get
			{
				return aWfmChunk;
			}
            
        }

        public virtual Zalrotor.Scope.Applications.PWR.wfm.WamController WamController
        {
			get
			{
				return aWamController;
			}
            
        }

        public virtual Zalrotor.Scope.Applications.PWR.interfaces.SaveRecallInterface SaveRecallInterface
        {
			get
			{
				return fieldSaveRecallDispatcher;
			}
            
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public virtual Zalrotor.Scope.Applications.PWR.interfaces.MMToSequencerInterface SelectedMeasurement
        {
			get
			{
				return null;
			}
            
        }

        /// <summary>
        /// Set-only; assigning a holder before initializePwrModelObjects keeps that method from
        /// creating its own, since it creates one only when the field is null.
        /// </summary>
        internal virtual CoreLossAveragePlotDataHolder ACoreLossAveragePlotFDataHolder
        {
            set {aCoreLossAveragePlotDataHolder = value;}
            
        }

        /// <summary>
		/// 
		/// </summary>
		/// <returns>The version string of the application, which should be available
		/// from a file in the solution's workspace.</returns>
        public virtual string Version
        {
			// Each line read is appended with "\n", so a one-line file holding "2.1" yields
			// "2.1\n". "1.0.0" is returned when the path does not exist or any read fails,
			// including when the path is a directory.
			get
			{
				string FileName = Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_PROG_DIRECTORY + "\\Version.txt";
		        FileInfo fFileInfo = new FileInfo(FileName);

				if (File.Exists(fFileInfo.FullName) || Directory.Exists(fFileInfo.FullName))
				{
					try 
					{
						//Read the date file.
						FileStream aFile = new System.IO.FileStream(FileName, FileMode.Open, FileAccess.Read);
						System.Text.StringBuilder sb = new StringBuilder();
						sb.Length = 0;
						System.IO.StreamReader sr = new StreamReader(aFile);
						sr.BaseStream.Seek(0,System.IO.SeekOrigin.Begin);
						while (sr.Peek() > -1) {sb.Append(sr.ReadLine() + "\n");}
						sr.Close();
						return sb.ToString();
					}
					catch (Exception eee) 
					{
						return "1.0.0"; 
					}
				}
				else
				{
					return "1.0.0";
				}
			}
            
        }
        
        /// <summary>
        /// Clears the references, including the static singleton field, so a later read of
        /// Application builds a new instance.
        /// </summary>
        ~PWR2App()
        {
            aNotifier = null;
            aCoreLossAveragePlotDataHolder = null;
            aDataController = null;
            m_XYPlotControler = null;
            aCommonControl = null;
            aWController = null;
            aWamController = null;
            aMeasurement = null;
            aWfmChunk = null;
            aCHResultLogger = null;
            aCommonConfig = null;
            aResultController = null;
            aStaticDeskewModel = null;
            m_objMathDefModel = null;
            m_objMagneticPropertyMultipleWindingOCW = null;
            m_objRG = null;
            fieldCurrentApp = null;
        }
        
        /// <summary>
        /// Shared report generator used by RGHandler; created locally only under NoAIL, otherwise
        /// overwritten on each RGHandler read.
        /// </summary>
        private static RGMgd m_objRG = null;

		/// <summary>
		/// Holds the application instance so that Run can reach its splash window.
		/// </summary>
		private class AnonymousClassRunnable:IThreadRunnable
		{
			public AnonymousClassRunnable(PWR2App enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(PWR2App enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private PWR2App enclosingInstance;
			public PWR2App Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			/// <summary>
			/// isDosbox is fixed to true, so the label gets no image and window2 is placed at (0,
			/// 459); every exception is swallowed.
			/// </summary>
			public virtual void  Run()
			{
				try
				{
	                bool isDosbox = true;
					System.Drawing.Image image;
					image = null;
					if (isDosbox)
	                {
						this.GetType();
					}
					else
					{
						this.GetType();
					}
					
					System.Windows.Forms.Label labelImage = new System.Windows.Forms.Label();
					labelImage.Image = image;
					labelImage.Dock = System.Windows.Forms.DockStyle.Fill;
					if (isDosbox)
					{
						Enclosing_Instance.window2.Location = new System.Drawing.Point(0, 459);
					}
					else
					{
						Enclosing_Instance.window2.Location = new System.Drawing.Point(0, 244);
					}
					
					//Get the Size of the Screen
					try
					{
						System.Windows.Forms.Screen scr;
						scr = System.Windows.Forms.Screen.PrimaryScreen;
						System.Drawing.Size screenSize = scr.Bounds.Size;
					}
					catch (System.Exception E)
					{
					}
				}
				catch (System.Exception e)
				{
				}
			}
		}
		
		/// <summary>
		/// Holds the application instance; its action handler does nothing.
		/// </summary>
		private class AnonymousClassActionListener
		{
			public AnonymousClassActionListener(PWR2App enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(PWR2App enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private PWR2App enclosingInstance;
			public PWR2App Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public virtual void  actionPerformed(System.Object event_sender, System.EventArgs evt)
			{
			}
		}
    }
}
