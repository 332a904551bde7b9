using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Text;

using Zalrotor.Scope.Applications.AILClassLibrary;


using beltara.apps.dso;

using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// Summary description for PWRBeltaraApplication.
	/// </summary>
	public class PWRBeltaraApplication : AbstractBeltaraApplication
	{
		public delegate void ProcessRGPIBDelegate(string VariableName, string OldValue, string NewValue);

		private PWR2App m_appModel = null;
		private PWRAboutDialogOCW m_aboutDialog = null;

		public PWRBeltaraApplication.ProcessRGPIBDelegate m_objProcessRGPIBDelegate = null;
		private PWRRGPIBHandler m_objPWRRGPIBHandler = null;
		bool b_runOnce = true;
        #region Constructors

        /// <summary>
		/// The Constructor of the DPOPWR Application Class.
		/// </summary>
        public PWRBeltaraApplication()
		{
            SetName (PWR2App.Application.AppName);
			this.m_appModel = PWR2App.Application;

            if (m_appModel != null)
            {
                m_appModel.PWRAppParentForm = AILClass.Instance.getParentForm();
            }
		}

        #endregion

        #region Destructor

        /// <summary>
		/// The Destructor of this class.
		/// </summary>
		~PWRBeltaraApplication()
		{
            if (m_aboutDialog != null)
            {
                m_aboutDialog.Dispose();
            }
            if ( m_objPWRRGPIBHandler != null )
            {
                m_objPWRRGPIBHandler = null;
            }
            if (m_appModel != null)
            {
                m_appModel = null;
            }
            if (m_objProcessRGPIBDelegate != null)
            {
                m_objProcessRGPIBDelegate = null;
            }
		}

        #endregion

        #region Interface Members

        //
        // This must _always_ return true for the DPOPWR
        public override bool AppPermanent
        {
            get
            {
                return true;
            }
        }


        //
        // This function loads the model objects of the DPOPWR when running in remote mode.
        public override void Activate()
        {
            // The model is only loaded here in remote mode. For local use the first menu click
            // calls InitializeModel instead, and b_runOnce keeps it from running twice.
            if (AILClass.Instance.RemoteApp )
            {
                if (b_runOnce)
                {
                    InitializeModel();
                }
		    }
        }

        //        
        // This is a call by the remote mode to make sure to load the model objects.
        private void InitializeModel()
        {
			// This creates the model objects and the handler that forwards remote commands, then
			// clears b_runOnce so neither Activate nor a menu click repeats the work.
			this.m_appModel = PWR2App.Application;

			m_appModel.initializePwrModelObjects();

            //
            // we need to forward the RGPIB event to change the application.
            if (m_objPWRRGPIBHandler == null)
            {
                // The handler is created with this application, presumably so it can register
                // through AddProcessRGPIBDelegate; the null check stops it from being made a
                // second time.
                m_objPWRRGPIBHandler = new PWRRGPIBHandler(this);
            }
            b_runOnce = false;
        }

        //
        // this function overrides the virtual of AbstractBeltaraApplication.
        protected override void initializeGUI()
        {
        }

        //
        // This function overrides the virtual of AbstractBeltaraApplication.
		protected override void initializeModelObjects() 
        {
		}

        //
        // This function overrides the virtual of AbstractBeltaraApplication.
        public override void Deactivate()
        {
        }

        //
        // This function overrides the virtual of AbstractBeltaraApplication.
        protected override void validateApplication()
        {
        }

        //
        // This function overrides the virtual of AbstractBeltaraApplication.
        // This function constructs the path of the Control window dll
        // and returns it
        public override string GetControlWindowName()
        {
            // The control window assembly is expected as View.dll in the default program
            // directory, and GetControlWindowNameSpace names the class loaded from it.
            string CWname = DefaultValues_Fields.DEFAULT_PROG_DIRECTORY + "\\View.dll";

		    return CWname;
        }

        //
        // This function overrides the virtual of AbstractBeltaraApplication.
        // This function returns the full class name of the Control window
        public override  string GetControlWindowNameSpace()
        {            
			return "Zalrotor.Scope.Applications.PWR.View.PWRAppCW";
        }

        //
        // Method to save the State to the give file
        //
        // This function overrides the virtual of AbstractBeltaraApplication.
        public override bool SaveState(string p_strippedFilename) 
        {
            // While the sequencer runs, save is skipped but still reports success, so the caller
            // sees no failure.
            if (PWR2App.Application.Sequencer.isSequencing())
            {
                //do not save state when sequencing.
                return true;
            }

            SaveRecallDispatcher saveRecallDispatcher = SaveRecallDispatcher.Instance;

			// The file name is the stripped name plus "_" plus the app name plus ".xml", for
			// example "setup" gives "setup_<Name>.xml". RecallState must build the same name to
			// find the file.
			StringBuilder tempAppFileName = new StringBuilder(p_strippedFilename);
			tempAppFileName.Append("_").Append(PWR2App.Application.Name).Append(".xml");
			saveRecallDispatcher.Filename = tempAppFileName.ToString();
            saveRecallDispatcher.SaveState(PWR2App.Application.Name);
            return true;
        }

        //
        // Method to set the state of the DPOPWR based on the file passed
        //
        // This function overrides the virtual of AbstractBeltaraApplication.
        public override bool RecallState(string p_strippedFilename) 
        {
            // Recall is skipped during sequencing and, like save, reports success.
            if (PWR2App.Application.Sequencer.isSequencing())
            {
                //do not recall state when sequencing.
                return true;
            }

            // The Select tab is selected before state is loaded, and RecallDone runs only after
            // the dispatcher has finished.
            SelectSelectTab();
            
            SaveRecallDispatcher saveRecallDispatcher = SaveRecallDispatcher.Instance;

			StringBuilder tempAppFileName = new StringBuilder(p_strippedFilename);
			tempAppFileName.Append("_").Append(PWR2App.Application.Name).Append(".xml");
			saveRecallDispatcher.Filename = tempAppFileName.ToString();
            saveRecallDispatcher.RecallState(PWR2App.Application.Name);

            // The controller is told that recall is done only after the dispatcher has applied the
            // state.
            PWR2App.Application.PWRMeasurementController.RecallDone();
             
            return true;
        }

        //
        // Method to set the State of the Application to its default state
        //
        // This function overrides the virtual of AbstractBeltaraApplication.
        // 
        public override bool RecallDefaultState() 
        {            
            // Unlike save and recall, the default state is loaded even while sequencing.
            SelectSelectTab();

			SaveRecallDispatcher saveRecallDispatcher = SaveRecallDispatcher.Instance;

            saveRecallDispatcher.RecallDefaultState(PWR2App.Application.Name);
			
            PWR2App.Application.PWRMeasurementController.RecallDone();
			return true;
        }
        
        #endregion
        

        #region Menu Items

        //
        // This function returns the menu item of DPOPWR
        public override ArrayList GetAppsMenuItems()
        {
            return InitPowerMenuItems();
        }

        //
        // This function sets the applications menu contents
        private ArrayList InitPowerMenuItems()
        {
            ArrayList arrayList = new ArrayList();
            arrayList.Add(InitMeasureMenuItems());
            arrayList.Add(InitAnalyzePowerAnalysisMenuItems());
            arrayList.Add(InitHelpMenuItems());
            return arrayList;
        }

        
        //
        // This function sets the Measure menu contents for PWR
        private BeltaraMenuItem InitMeasureMenuItems()
        {
            MainMenu mainMenu = new MainMenu();
            MenuItem measureMenu = new MenuItem("&Power Analysis");
            // Index, MergeOrder and MergeType control where this menu merges into the host's
            // Measure menu, which is named by the button text "Mea&sure " (with a trailing space).
            measureMenu.Index = 3 ;
            measureMenu.MergeOrder = 0 ;
            measureMenu.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
            measureMenu.Click += new EventHandler(menuItem_Click);
            mainMenu.MenuItems.Add(0, measureMenu);

			MenuItem separatorMenu = new MenuItem ();
            separatorMenu.Text = "-";
            separatorMenu.Index = 4 ;
			separatorMenu.MergeOrder = 0 ;
			separatorMenu.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
            mainMenu.MenuItems.Add(1, separatorMenu);

            ArrayList buttonNames = new ArrayList ();
            buttonNames.Add("Mea&sure ");

            // A BeltaraMenuItem pairs a menu tree with the host top-level button names it attaches to.
            BeltaraMenuItem beltaraMenu = new BeltaraMenuItem(mainMenu, buttonNames);

            return beltaraMenu;
        }

        //
        // This function sets the Analyze->Power Utility menu contents for PWR
        private BeltaraMenuItem InitAnalyzePowerUtilMenuItems()
        {
            MainMenu mainMenu = new MainMenu();
            MenuItem analyzeMenu = new MenuItem("Power Utility");
            analyzeMenu.Index = 1 ;

            MenuItem deskewItem = new MenuItem("&Deskew");
            deskewItem.Click += new EventHandler(menuItem_Click);
            MenuItem soaMenu = new MenuItem("S&OA Overlay");
            soaMenu.Click += new EventHandler(menuItem_Click);
            MenuItem preferencesItem = new MenuItem("Pre&ferences");
            preferencesItem.Click += new EventHandler(menuItem_Click);
            MenuItem separator = new MenuItem ();
            separator.Text = "-";

            analyzeMenu.MenuItems.Add(0, deskewItem);
            analyzeMenu.MenuItems.Add(1, soaMenu);
            analyzeMenu.MenuItems.Add(2, preferencesItem);
            analyzeMenu.MenuItems.Add(3, separator);

            mainMenu.MenuItems.Add(0, analyzeMenu);

            MenuItem analyzeMenuSeparator = new MenuItem ();
            analyzeMenuSeparator.Text = "-";

            mainMenu.MenuItems.Add(analyzeMenuSeparator);

            ArrayList buttonNames = new ArrayList ();
            buttonNames.Add("&Analyze");

            BeltaraMenuItem beltaraMenu = new BeltaraMenuItem(mainMenu, buttonNames);

            return beltaraMenu;
        }
        
        //
        // This function sets the Analyze->Power Analysis menu contents for PWR
        private BeltaraMenuItem InitAnalyzePowerAnalysisMenuItems()
        {
            MainMenu mainMenu = new MainMenu();
            MenuItem analyzeMenu = new MenuItem("&Power Analysis");
            analyzeMenu.Index = 0 ;

            MenuItem selectMenu = new MenuItem("&Select");
            selectMenu.Click += new EventHandler(menuItem_Click);
            MenuItem configMenu = new MenuItem("&Configure");
            configMenu.Click += new EventHandler(menuItem_Click);
            MenuItem resultsMenu = new MenuItem("&Results");
            resultsMenu.Click += new EventHandler(menuItem_Click);
            MenuItem reportMenu = new MenuItem("Re&port");
			reportMenu.Click += new EventHandler(menuItem_Click);
            MenuItem separatorMenu = new MenuItem ();
            separatorMenu.Text = "-";
            MenuItem deskewItem = new MenuItem("&Deskew");
            deskewItem.Click += new EventHandler(menuItem_Click);
            MenuItem soaMenu = new MenuItem("S&OA Overlay");
            soaMenu.Click += new EventHandler(menuItem_Click);
            MenuItem separatorMenu2 = new MenuItem();
            separatorMenu2.Text = "-";
            
            analyzeMenu.MenuItems.Add(0, selectMenu);
            analyzeMenu.MenuItems.Add(1, configMenu);
            analyzeMenu.MenuItems.Add(2, resultsMenu);
            analyzeMenu.MenuItems.Add(3, reportMenu);
            analyzeMenu.MenuItems.Add(4, separatorMenu);
            analyzeMenu.MenuItems.Add(5, deskewItem);
            analyzeMenu.MenuItems.Add(6, soaMenu);
            analyzeMenu.MenuItems.Add(7, separatorMenu2);			

            mainMenu.MenuItems.Add(0, analyzeMenu);

            MenuItem analyzeMenuSeparator = new MenuItem ();
            analyzeMenuSeparator.Text = "-";

            mainMenu.MenuItems.Add(analyzeMenuSeparator);

            ArrayList buttonNames = new ArrayList ();
            buttonNames.Add("&Analyze");

            BeltaraMenuItem beltaraMenu = new BeltaraMenuItem(mainMenu, buttonNames);

            return beltaraMenu;
        }
        
        //
        // This function sets the help menu content for PWR
        private BeltaraMenuItem InitHelpMenuItems()
        {
            
            MainMenu mainMenu = new MainMenu(); 
            MenuItem helpMenu = new MenuItem("Help on &Power Analysis");
            helpMenu.Index = 1 ;
            helpMenu.Click += new EventHandler(menuItem_Click);
            MenuItem aboutMenu = new MenuItem("About &DPOPWR");
			aboutMenu.Click += new EventHandler(menuItem_Click);
            MenuItem separatorMenu = new MenuItem ();
            separatorMenu.Text = "-";

            mainMenu.MenuItems.Add(helpMenu);
            mainMenu.MenuItems.Add(aboutMenu);
            mainMenu.MenuItems.Add(separatorMenu);

            ArrayList buttonNames = new ArrayList ();
            buttonNames.Add("&Help");

            BeltaraMenuItem beltaraMenu = new BeltaraMenuItem(mainMenu, buttonNames);

            return beltaraMenu;
        }
                
        //
        // This function is event handler when the Menu item selected
        private void menuItem_Click(object sender, EventArgs e)
        {
            MenuItem beltara_menuItem = sender as MenuItem;
			// Items are told apart by their exact caption text, ampersands included, so renaming a
			// caption in InitHelpMenuItems means changing it here too.
			if (beltara_menuItem.Text.Equals("About &DPOPWR"))
			{
                
                // The CSH setup is run before the About dialog is built. A new dialog is made on
                // each click, and it replaces the one referenced before without disposing it.
                this.m_appModel.initializeCSH();

                this.m_aboutDialog = new PWRAboutDialogOCW();
                this.m_aboutDialog.ShowDialog();
			}
			else if (beltara_menuItem.Text.Equals("Help on &Power Analysis"))
			{
				// The help file path is fixed and does not use DEFAULT_PROG_DIRECTORY.
				Help.ShowHelp(PWR2App.Application.PWRAppParentForm, "C:\\Program Files\\BeltaraApplications\\DPOPWR\\DPOPWR.chm");
			}
            else 
            {
                // Every item other than About and Help needs the model, which is loaded here on
                // the first local use.
                if (b_runOnce)
                {
                    InitializeModel();
                }

                // A click from the menu switches the application to local mode before it is
                // activated.
                AILClass.Instance.RemoteApp = false;
                int ret = AILClass.Instance.ActivateApplication(this.Name);

                // Only a return of 1 counts as success. The click is then passed to the control
                // window, which decides what to do from the item.
                if(ret == 1) //Successcode
                {
                    PWRAppCW ccw = (this.GetControlWindow() as PWRAppCW);
                    if(ccw != null) 
                    {
                        ccw.HandleMenuItemClick(sender, e);
                    }
                }
            }
        }

        
        /// <summary>
        /// This function is to Select the Select Tab 
        /// </summary>
        private void SelectSelectTab()
        {
            // Any failure here is only traced, so recall continues even when the tab cannot be
            // selected.
            try 
            {
                // With NoAIL set, the static control window is used directly. Otherwise the window
                // is reached through the registered application, and a missing application or
                // window is skipped.
                if(PWR2App.NoAIL)
                {
                    PWRAppCW.AppCW.SelectSelectTab();
                } 
                else 
                {
                    PWRBeltaraApplication pwrApplication = AILClass.Instance.GetApplication(PWR2App.Application.AppName) as PWRBeltaraApplication;
                    if(pwrApplication != null) 
                    {
                        PWRAppCW controlWindow = pwrApplication.GetControlWindow() as PWRAppCW;
                        if(controlWindow != null) 
                        {
                            controlWindow.SelectSelectTab();
                        }
                    }
                }
            } 
            catch (Exception exp) 
            {
                Trace.WriteLine(exp.StackTrace);
            }
        }

		#region Implement GPIB RGPIB Event

		//
        // This function  overrides the virtual of AbstractBeltaraApplication
        // This function  is to process the GPIB event
        public override void SendGPIBEvent(String VariableName,
            String OldValue, String NewValue)
        {
			// StressMode is set for every remote event, even when no delegate is registered.
			PWR2App.Application.StressMode = true;
            if(m_objProcessRGPIBDelegate != null)
            {
                // This calls every registered handler in the order they were added. The field is
                // public, so it can be changed outside Add and Remove.
                m_objProcessRGPIBDelegate(VariableName, OldValue, NewValue);
            }
            
        }

        //This Function is to add a delegate to the ProcessRGPIBDelegate.
        public void AddProcessRGPIBDelegate(PWRBeltaraApplication.ProcessRGPIBDelegate objDelegate)
        {
            // Null delegates are ignored. Adding the same delegate twice makes it run twice per
            // event.
            if (objDelegate != null)
            {
                m_objProcessRGPIBDelegate += objDelegate;
            }
        }

        //This Function is to remove a delegate to the ProcessRGPIBDelegate.
        public void RemoveProcessRGPIBDelegate(PWRBeltaraApplication.ProcessRGPIBDelegate objDelegate)
        {
            if (objDelegate != null)
            {
                m_objProcessRGPIBDelegate -= objDelegate;
            }
        }
        #endregion Implement GPIB RGPIB Event

        #endregion

	}
}
