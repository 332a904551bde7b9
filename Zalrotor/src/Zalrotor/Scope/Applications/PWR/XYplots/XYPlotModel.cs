/*
 * Holds the state of an XY plot and routes user settings to the plot objects that draw it. The
 * constructor builds the data holders, a linear and a log plot, a mask controller and an overlay
 * controller, and makes the linear plot active. setPlotAlgorithm swaps xYPlot between the two
 * plots whenever the scale changes, and most drawing and result work is handed to whichever plot
 * is active. Cursor positions are kept in xYCursorData as pixel coordinates. They are rescaled by
 * three when the screen mode flips and set to -1 when cleared. Results reach the UI through
 * ResultsProvider, and some setting changes are announced through the PropertyChange event.
 */
namespace Zalrotor.Scope.Applications.PWR.XYplots
{
	using System;
    using Zalrotor.Scope.Applications.PWR.XYplots.Mask;
    using Zalrotor.Scope.Applications.PWR.XYplots.Util;
    using Zalrotor.Scope.Applications.PWR.interfaces.constants;
	using Zalrotor.Scope.Applications.Util;

	public class XYPlotModel
	{
        public const System.String UPDATE_MEAS_SELECTION = "UpdateMeasSelection";
        private XYData xYData;
		/// <summary>
		/// The plot currently in use. initialize and setPlotAlgorithm set it only to xYLinearPlot
		/// or xYLogPlot, though the public XYPlot setter can assign any plot.
		/// </summary>
		private XYPlot xYPlot;
		private XYLinearPlot xYLinearPlot;
		private XYLogPlot xYLogPlot;
		private XYPointsData xYZoomData;
		/// <summary>
		/// Pixel positions of two cursors, (X1,Y1) and (X2,Y2); -1 marks an unset coordinate.
		/// </summary>
		private XYPointsData xYCursorData;

		private bool dotConnect;
		private bool maskOn;
        private AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;
		private bool zoomIn = true;
		private bool cursorOn = true;
		/// <summary>
		/// true for full screen and false for half screen; it selects which screen size the cursor
		/// pixels are measured against.
		/// </summary>
		private bool fullorHalfScreen = true;
		/// <summary>
		/// false for linear and true for log; setPlotAlgorithm reads it back through LogScale.
		/// </summary>
		private bool logorLinearScale = false;
		private bool zoomOn = false;
		private bool conversionDone = false;
		/// <summary>
		/// Selects which cursor pair generateTwoCursorData uses: 1 for the first pair, any other
		/// value for the second.
		/// </summary>
		private int cursorNumber = 1;

		private bool lightColorMode = false;
		/// <summary>
		/// Counts waveforms reported through incrementMaskHits; only resetAll sets it back to zero.
		/// </summary>
		private int maskHits = 0;
		private XYMaskController xYMaskController;
		private XYConfigurations xYConfigurations;

        public static System.String SCREEN_MODE_CHANGED = "screenModeChanged";
        public static System.String PLOT_SCALE_CHANGED = "plotScaleChanged";
        public static System.String ZOOM_ON = "zoomOn";
        public static System.String CURSOR_ON = "cursorOn";
        public static System.String DOT_CONNECT_MODE_CHANGED = "dotConnectModeChanged";
        public static System.String SAVE_DATA = "saveData";
        public static System.String SAVE_IMAGE = "saveImage";
        public static System.String UPDATE_CURRENT_CURSOR = "updateCurrentCursor";
        public static System.String CURRENT_CURSOR_INDEX = "currentCursorIndex";
        public static System.String NUMBER_OF_RESULTS = "numberOfResults";
        public static System.String HIDE_PLOT = "hidePlot";
        public static System.String SHOW_PLOT = "showPlot";
        public static System.String CLEAR_RESULTS = "clearResults";
        public static System.String MASK_STATE_CHANGED = "maskStateChanged";
        public static System.String LIGHT_COLOR_MODE_CHANGED = "lightColorModeChanged";
        public static System.String CURSOR_NUMBER_CHANGED = "cursorNumberChanged";
		private string saveDataPath;
		private XYResultsInterface resultsProvider;
		private int currentCursorIndex;
		private bool yTZoomOn;
		private bool scalingFixed;
		private double fixedXMin;
		private double fixedXMax;
		private double fixedYMin;
		private double fixedYMax;
		private string saveImagePath;
		private int numberOfResults;
        private String m_strCurrentSelectedMeas = Constants.SOA;
        private XYCursorNavigationInterface twoCursorResultProvider;
        private XYOverlayController m_objXYOverlayController = null;

        //--------------------Event Handling---------------------
        private PWRPropertyChangedEventHandler propertyChangeEvent;
		public virtual int CurrentCursorIndex
		{
			get
			{
				return currentCursorIndex;
			}
			set
			{
				currentCursorIndex = value;
			}
		}
		public virtual int CursorNumber
		{
			get
			{
				return cursorNumber;
			}
			set
			{
				int oldCursorNumber;
				oldCursorNumber = cursorNumber;
				
				// CURSOR_NUMBER_CHANGED fires only on a real change, so assigning the same number
				// twice notifies listeners once.
				if (oldCursorNumber != value)
				{
					cursorNumber = value;
					PWRPropertyChangedEventArgs theEvt = new PWRPropertyChangedEventArgs(Zalrotor.Scope.Applications.PWR.XYplots.XYPlotModel.CURSOR_NUMBER_CHANGED);
					OnPropertyChange(theEvt);
				}
			}
		}
		public virtual double FixedXMax
		{
			get
			{
				return fixedXMax;
			}
		}
		public virtual double FixedXMin
		{
			get
			{
				return fixedXMin;
			}
		}
		public virtual double FixedYMax
		{
			get
			{
				return fixedYMax;
			}
		}
		public virtual double FixedYMin
		{
			get
			{
				return fixedYMin;
			}
		}
		public virtual int MaskHits
		{
			get
			{
				return maskHits;
			}
		}
		public virtual int NumberOfResults
		{
			get
			{
				return numberOfResults;
			}
            set
            {
                numberOfResults = value;
            }
		}
		public virtual XYResultsInterface ResultsProvider
		{
			get
			{
				return resultsProvider;
			}
			set
			{
				resultsProvider = value;
			}
		}
		public virtual string SaveDataPath
		{
			get
			{
				return saveDataPath;
			}
			set
			{
				// PLT_EXTENSION is appended only when missing, so an already suffixed name is kept
				// as it is. value must not be null, since EndsWith is called on it. The event then
				// fires on every assignment, with null as the old value and the final path as the
				// new one.
				saveDataPath = value.EndsWith(XYPlotConstants_Fields.PLT_EXTENSION) ? value : value + XYPlotConstants_Fields.PLT_EXTENSION;
				PWRPropertyChangedEventArgs theEvt = new PWRPropertyChangedEventArgs(Zalrotor.Scope.Applications.PWR.XYplots.XYPlotModel.SAVE_DATA, null, saveDataPath);
				OnPropertyChange(theEvt);
			}
		}
		public virtual string SaveImagePath
		{
			get
			{
				return saveImagePath;
			}
			set
			{
				string oldSaveImagePath = saveImagePath;
				saveImagePath = value;
				// The old and new name go to sendRGPIBCommand, which dispatches them only when
				// PWR2App.EnableRGPIB is set. No PropertyChange event is raised here.
				sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_PLOTNAME, oldSaveImagePath, value);
			}
		}
        public virtual XYCursorNavigationInterface TwoCursorResultProvider
        {
            get
            {
                return twoCursorResultProvider;
            }
            set
            {
                twoCursorResultProvider = value;
            }
        }
        public virtual XYConfigurations XYConfigurations
		{
			get
			{
				return xYConfigurations;
			}
            set
            {
                xYConfigurations = value;
            }
		}
		public virtual XYPointsData XYCursorData
		{
			get
			{
				return xYCursorData;
			}
		    set
		    {
                xYCursorData = value;
		    }
		}
		public virtual XYData XYData
		{
			get
			{
				return xYData;
			}
		    set
		    {
                xYData = value;
		    }
		}
		public virtual XYLinearPlot XYLinearPlot
		{
			get
			{
				return xYLinearPlot;
			}
		}
		public virtual XYLogPlot XYLogPlot
		{
			get
			{
				return xYLogPlot;
			}
		}
		public virtual XYMaskController XYMaskController
		{
			get
			{
				return xYMaskController;
			}
            set
            {
                xYMaskController = value;
            }
		}

        public virtual XYOverlayController XYOverlayController
        {
            get
            {
                return m_objXYOverlayController;
            }
        }

		public virtual XYPlot XYPlot
		{
			get
			{
				return xYPlot;
			}
			set
			{
				xYPlot = value;
			}
		}
		public virtual XYPointsData XYZoomData
		{
			get
			{
				return xYZoomData;
			}
		}
		public virtual bool ConversionDone
		{
			get
			{
				// The getter reads only the active plot, but the setter writes both plots, so
				// switching scale later finds the same conversion state.
				return this.XYPlot.ConversionDone;
			}
            set
            {
                this.XYLinearPlot.ConversionDone = value;
                this.XYLogPlot.ConversionDone = value;
            }
		}
		public virtual bool CursorOn
		{
			get
			{
				return cursorOn;
			}
			
			set
			{
				bool oldCursorOn;
				oldCursorOn = cursorOn;
				
				// Only a changed value is stored, and no event is raised either way.
				if (oldCursorOn != value)
				{
					cursorOn = value;
				}
			}
		}
		public virtual bool DotConnect
		{
			get
			{
				return dotConnect;
			}
			set
			{
				dotConnect = value;

                // The dot-connected form is produced at most once per plot, and only after
                // plotting has finished. Otherwise the conversion is left to updatePlot, which
                // checks DotConnectConversionDone again. Turning dot connect off runs no
                // conversion.
                if (value)
                {
                    if (XYPlot.DotConnectConversionDone == false)
                    {
                        if (XYPlot.PlottingDone)
                        {
                            XYPlot.convertToDotConnectWaveform();
                            XYPlot.DotConnectConversionDone = true;
                        }
                    }
                }

                // The UI is notified on every assignment, whether or not a conversion ran.
                XYPlot.notifyUI();
			}
		}
		public virtual bool FullScreen
		{
			get
			{
				return fullorHalfScreen;
			}
			set
			{
				bool oldFullScreen = fullorHalfScreen;
				// The new mode is stored before adjustCursorData runs, because that method reads
				// FullScreen to pick the direction of rescaling. Assigning the current mode leaves
				// the cursors untouched.
				fullorHalfScreen = value;
				
				if (oldFullScreen != value)
				{
					adjustCursorData();
				}
			}
		}
		public virtual bool LightColorMode
		{
			get
			{
				return lightColorMode;
			}
			set
			{
				// LIGHT_COLOR_MODE_CHANGED fires on every assignment, even when the value is
				// unchanged.
				lightColorMode = value;
				PWRPropertyChangedEventArgs theEvt = new PWRPropertyChangedEventArgs(LIGHT_COLOR_MODE_CHANGED);
				OnPropertyChange(theEvt);
			}
		}
		public virtual bool LogScale
		{
			get
			{
				return logorLinearScale;
			}
			set
			{
				logorLinearScale = value;
				// The active plot is swapped first, so the cursor reset and the redraw act on the
				// plot for the new scale. Cursor positions are cleared to -1, and updatePlot also
				// clears the cursor results.
				setPlotAlgorithm();
				resetCursorData();
				updatePlot();
			}
		}
		public virtual bool MaskOn
		{
			get
			{
				return maskOn;
			}
			set
			{
				bool oldMaskOn = maskOn;
				maskOn = value;
			}
		}
		public virtual bool ScalingFixed
		{
			get
			{
				return scalingFixed;
			}
			set
			{
				scalingFixed = value;
			}
		}
		public virtual bool YTZoomOn
		{
			get
			{
				return yTZoomOn;
			}
			set
			{
				yTZoomOn = value;
				
				// The highlighted results are refreshed only when the cursor index is above zero.
				// updateCurrentResults also switches the view to half screen.
				if (CurrentCursorIndex > 0)
				{
					updateCurrentResults(CurrentCursorIndex);
				}
			}
		}
		public virtual bool ZoomIn
		{
			get
			{
				return zoomIn;
			}
            set
            {
                zoomIn = value;
            }
		}
		public virtual bool ZoomOn
		{
			get
			{
				return zoomOn;
			}
			set
			{
				bool oldZoomOn;
				oldZoomOn = zoomOn;
				
				if (oldZoomOn != value)
				{
					zoomOn = value;
                    // When the zoom state really changes and no second cursor is required, both
                    // cursor positions and the cursor results are cleared; with a second cursor
                    // they are kept. xYConfigurations must be set by then, since SecondCursorReqd
                    // is read from it.
                    if (!xYConfigurations.SecondCursorReqd)
                    {
                        resetCursorData();
                        resetCursorResults();
                    }
				}
			}
		}
        public string UpdateMeasurementSelection
        {
            get
            {
                return m_strCurrentSelectedMeas;
            }
            set
            {
                // The selection is stored and UPDATE_MEAS_SELECTION fires on every assignment,
                // even for the same value.
                m_strCurrentSelectedMeas = value;
                PWRPropertyChangedEventArgs theEvt = 
                    new PWRPropertyChangedEventArgs(Zalrotor.Scope.Applications.PWR.XYplots.XYPlotModel.UPDATE_MEAS_SELECTION);

                this.OnPropertyChange(theEvt);
            }
        }

		public event PWRPropertyChangedEventHandler PropertyChange
		{
			// Synchronized add and remove lock on this instance, so concurrent subscriptions are
			// combined one at a time.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				propertyChangeEvent += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				propertyChangeEvent -= value;
			}
		}

		/// <summary> Initialize the plot controller
		/// 
		/// </summary>
		/// <param name="recLength">
		/// </param>
		public XYPlotModel(int recLength)
		{
			// InitBlock runs first to seed the fixed limits, then initialize builds the plots. The
			// static instance is set last, so getInstance returns this model only once
			// construction has completed.
			InitBlock();
			initialize(recLength);
			instance = this;
		}

		/// <summary>
		/// The most recently constructed model. It is null until the first constructor finishes and
		/// is replaced by each later construction.
		/// </summary>
		private static XYPlotModel instance;

		/// <summary> The model last created (the application has one XY plot model) </summary>
		public static XYPlotModel getInstance()
		{
			return instance;
		}

		/// <summary> Updates cursor data (x,y) pixel co-ordinate in plot coordinate 
		/// if screen view i.e scalingFactor changes
		/// </summary> 
		virtual public void  adjustCursorData()
		{
			// All four coordinates are read up front. Each one is scaled by three and written back
			// only if the result stays on the target screen; otherwise the stored value is kept.
			int x1 = xYCursorData.X1;
			int y1 = xYCursorData.Y1;
			int x2 = xYCursorData.X2;
			int y2 = xYCursorData.Y2;
			
			// Going to full screen multiplies by three: X1 = 100 becomes 300 and is stored if it
			// is below WIDTH. An unset -1 becomes -3, fails the range check, and so stays -1.
			if (FullScreen)
			{
				x1 *= 3;
                if ((x1 >= 0) && (x1 < XYPlotConstants_Fields.WIDTH))
                {
                    xYCursorData.X1 = x1;
                }
				y1 *= 3;
                if ((y1 >= 0) && (y1 < XYPlotConstants_Fields.HEIGHT))
                {
                    xYCursorData.Y1 = y1;
                }
				x2 *= 3;
                if ((x2 >= 0) && (x2 < XYPlotConstants_Fields.WIDTH))
                {
                    xYCursorData.X2 = x2;
                }
				y2 *= 3;
                if ((y2 >= 0) && (y2 < XYPlotConstants_Fields.HEIGHT))
                {
                    xYCursorData.Y2 = y2;
                }
			}
			else
			{
                // Going to half screen divides only non-negative values, with integer truncation:
                // X1 = 301 becomes 100. A -1 is left as it is, fails the check and stays unset.
                if (x1 >= 0) x1 /= 3;
                if ((x1 >= 0) && (x1 < XYPlotConstants_Fields.HALF_SCREEN_WIDTH))
                {
                    xYCursorData.X1 = x1;
                }
                if (y1 >= 0) y1 /= 3;
                if ((y1 >= 0) && (y1 < XYPlotConstants_Fields.HALF_SCREEN_HEIGHT))
                {
                    xYCursorData.Y1 = y1;
                }
                if (x2 >= 0) x2 /= 3;
                if ((x2 >= 0) && (x2 < XYPlotConstants_Fields.HALF_SCREEN_WIDTH))
                {
                    xYCursorData.X2 = x2;
                }
                if (y2 >= 0) y2 /= 3;
                if ((y2 >= 0) && (y2 < XYPlotConstants_Fields.HALF_SCREEN_HEIGHT))
                {
                    xYCursorData.Y2 = y2;
                }
			}
		}

		/// <summary> Calculate results for XY cursor positions </summary>
		virtual public void  generateDataAtCursor()
		{
			int screenWidth = XYPlotConstants_Fields.WIDTH;
			int screenHeight = XYPlotConstants_Fields.HEIGHT;
			
			// Whenever FullScreen is false, cursor pixels are measured against the half-screen
			// size.
			if (!FullScreen)
			{
				screenWidth = XYPlotConstants_Fields.HALF_SCREEN_WIDTH;
				screenHeight = XYPlotConstants_Fields.HALF_SCREEN_HEIGHT;
			}
			
			// Only the first cursor is used. Its row is turned into a distance from the bottom
			// edge, so Y1 = 10 on a screen of height H is passed as H - 10.
			xYPlot.updateResults(xYCursorData.X1, screenHeight - xYCursorData.Y1, screenWidth, screenHeight);
		}

		/// <summary> Calculate results for XY cursor positions </summary>
		virtual public bool generateTwoCursorData()
		{
			int screenWidth = XYPlotConstants_Fields.WIDTH;
			int screenHeight = XYPlotConstants_Fields.HEIGHT;

			if (!FullScreen)
			{
				screenWidth = XYPlotConstants_Fields.HALF_SCREEN_WIDTH;
				screenHeight = XYPlotConstants_Fields.HALF_SCREEN_HEIGHT;
			}
            // CursorNumber 1 sends the first cursor and any other value sends the second. y is
            // flipped as in generateDataAtCursor, and the active plot's result is returned.
            if (CursorNumber == 1)
            {
                return xYPlot.generateTwoCursorData(xYCursorData.X1, screenHeight - xYCursorData.Y1, screenWidth, screenHeight);
            }
            else
            {
                return xYPlot.generateTwoCursorData(xYCursorData.X2, screenHeight - xYCursorData.Y2, screenWidth, screenHeight);
				}
            }
		 	 

		virtual public void  hidePlot()
		{
		}

		/// <summary> Increments the total number of waveforms crossing mask 
		/// by one
		/// </summary>
		virtual public void  incrementMaskHits()
		{
			maskHits++;
		}

		/// <summary> Initializes starting plot view, series objects as plotter alone doesnt understand old Series </summary>
		private void  initialize(int recLength)
		{
			// Cursor data starts unset (-1) before the plots are built.
			xYData = new XYData(recLength);
			xYZoomData = new XYPointsData();
			xYCursorData = new XYPointsData();
			resetCursorData();
			
			xYLinearPlot = new XYLinearPlot(this);
			xYLogPlot = new XYLogPlot(this);
			// Linear is active by default, matching logorLinearScale starting as false.
			xYPlot = xYLinearPlot;
			xYMaskController = new XYMaskController();
            m_objXYOverlayController = new XYOverlayController();
            // The overlay controller gets a back reference to this model.
            m_objXYOverlayController.XYPlotModel = this;
		}

		/// <summary> Resets all the data for a plot, so that a fresh start can be made with new dataset</summary>
		virtual public void  resetAll()
		{
			// Both plots are reset, not only the active one, along with the mask hit count; cursor
			// positions are not touched.
			xYLinearPlot.resetAll();
			xYLogPlot.resetAll();
			maskHits = 0;
		}

		/// <summary> Resets the cursor positions to unset (-1)</summary>
		public virtual void  resetCursorData()
		{
            xYCursorData.X1 = -1;
            xYCursorData.Y1 = -1;
            xYCursorData.X2 = -1;
            xYCursorData.Y2 = -1;
		}

        /// <summary> clears all cursor result data </summary>
        virtual public void resetCursorResults()
        {
            // Nothing happens without a results provider. Otherwise both plots' cursor arrays are
            // emptied before the provider clears its results.
            if (ResultsProvider != null)
            {
                XYLinearPlot.CursorArraySize = 0;
                XYLogPlot.CursorArraySize = 0;
                ResultsProvider.clearResults();
            }
        }

		/// <summary> sets fixed limits for plot </summary>
		virtual public bool setFixedLimits(double xMin, double xMax, double yMin, double yMax)
		{
			// Strict comparisons reject equal or reversed bounds and NaN, so (0, 10, 5, 5) returns
			// false and the previous limits stay in place. ScalingFixed is not changed here.
			if (xMin < xMax && yMin < yMax)
            {
                fixedXMin = xMin;
                fixedXMax = xMax;
                fixedYMin = yMin;
                fixedYMax = yMax;
                return true;
            }
            else
            {
                return false;
            }
		}

		/// <summary> sets logarithmic/linear variant of plotter </summary> 
		private void  setPlotAlgorithm()
		{
			if (LogScale)
				xYPlot = xYLogPlot;
			else
				xYPlot = xYLinearPlot;
		}

		virtual public void  showPlot()
		{
		}

		/// <summary>Notifies UI(graphFrame) to update cursor values panel with results of
		/// waveform corresponding to current cursor index (i.e highlights it)
		/// </summary>
		virtual public void updateCurrentResults(int curIndex)
		{
			// The index is stored, and the active plot's waveform index array and cursor count go
			// to the provider with the final flag true. Half screen is then forced, which rescales
			// the cursors through adjustCursorData if the view was full screen.
			currentCursorIndex = curIndex;

            if (ResultsProvider != null)
            {
                ResultsProvider.updateCurrentResult(this.XYPlot.WfmIndexArray, this.XYPlot.CursorArraySize, curIndex, true);
            }

			FullScreen = false;
		}
        
        /// <summary>Notifies UI to update cursor values panel with current results
        /// </summary>
        virtual public void updateCurrentResultsWithoutWfmLinkage(int curIndex)
        {
            // Unlike updateCurrentResults, this skips index 0, does not store the index, leaves
            // the screen mode alone and passes false as the final flag.
            if (ResultsProvider != null && curIndex != 0)
            {
                ResultsProvider.updateCurrentResult(this.XYPlot.WfmIndexArray, this.XYPlot.CursorArraySize, curIndex, false);
            }
        }

		/// <summary> Updates the plot with the selected mode(linear/log) and view (FullScreen/HalfScreen) </summary>
		virtual public void  updatePlot()
		{
            try
            {
                // Cursor results are cleared before every redraw. The full conversion runs when
                // ConversionDone is false. Otherwise only the dot-connect conversion runs, and
                // only if it has not yet been done for this plot.
                resetCursorResults();
                if (!ConversionDone)
                {
                    xYPlot.convertPlotData();
                }
                else
                {
                    if (DotConnect && xYPlot.DotConnectConversionDone == false)
                    {
                        xYPlot.convertToDotConnectWaveform();
                    }
                }
                if (DotConnect)
                {
                    // The dot-connect flag is set whenever DotConnect is on, including after a
                    // full conversion.
                    xYPlot.DotConnectConversionDone = true;
                }
                xYPlot.notifyUI();
            }
            catch (System.Exception e)
            {
                // Failures are written to standard error and swallowed, so callers get no
                // exception, and notifyUI is skipped if an earlier step threw.
                SupportClass.WriteStackTrace(e, System.Console.Error);
            }
		}

		/// <summary> Updates the plot with the mode(linear/log), view (FullScreen/HalfScreen) and connection (connected/non connected dots)</summary>
		virtual public void  updatePlot(bool isLogScale, bool isDotConnect, bool isFullScreen)
		{
			// Fields are assigned directly, bypassing the LogScale and DotConnect setters, so
			// their immediate conversion and redraw do not run. The single updatePlot call at the
			// end does that work.
			logorLinearScale = isLogScale;
			setPlotAlgorithm();
			dotConnect = isDotConnect;
			
			if (DotConnect)
			{
				// Dot connect forces zoom off, which may clear the cursors and results through the
				// ZoomOn setter, and it turns cursors on.
				ZoomOn = false;
				CursorOn = true;
			}
			
			// This may rescale the cursors before the redraw.
			FullScreen = isFullScreen;
			updatePlot();
		}

		virtual public void  updateResults()
		{
		}

		/// <summary> Calculate results for zoomwindow </summary>
		virtual public void zoomInPlot()
		{
			// Both zoom corners have their rows measured from the bottom using HEIGHT, the
			// full-screen height.
			xYPlot.setZoomInWindow(XYZoomData.X1, XYPlotConstants_Fields.HEIGHT - XYZoomData.Y1, XYZoomData.X2, XYPlotConstants_Fields.HEIGHT - XYZoomData.Y2);
		}

		/// <summary> zooms out plot </summary>
		virtual public void  zoomOutPlot()
		{
			xYPlot.zoomOut();
		}
		protected  void  sendRGPIBCommand(System.String VariableName, System.String OldValue, System.String NewValue)
		{
            // Remote dispatch happens only when PWR2App.EnableRGPIB is set; otherwise the call has
            // no effect.
            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
            }
		}

		private void  InitBlock()
		{
			// The fixed limits default to the mask bounds until setFixedLimits accepts new ones.
			fixedXMin = XYPlotConstants_Fields.MASK_X_MIN;
			fixedXMax = XYPlotConstants_Fields.MASK_X_MAX;
			fixedYMin = XYPlotConstants_Fields.MASK_Y_MIN;
			fixedYMax = XYPlotConstants_Fields.MASK_Y_MAX;

		}
        protected virtual void OnPropertyChange(PWRPropertyChangedEventArgs e)
        {
            // Handlers run synchronously on the calling thread, with this model as the sender.
            if (propertyChangeEvent != null)
            {
                propertyChangeEvent(this, e);
            }
        }
	}
}
