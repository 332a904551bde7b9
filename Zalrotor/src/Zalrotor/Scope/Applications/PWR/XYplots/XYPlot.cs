/*
 * Maps the samples of an XY waveform onto a pixel grid and answers cursor queries against that
 * grid. Each grid cell holds the index of the first sample that landed on it, or -1. The shared
 * pointers array then chains each sample index to the next sample on the same pixel, so one cell
 * leads to every sample drawn there. updateResults turns a clicked pixel into that chain of sample
 * indices, hands it to the results provider, and raises a cursor event. Zoom levels keep their
 * grid in previousPointers, and each level's grid can be saved to and reloaded from its own file.
 * Display ranges are widened around the data and, when an SOA mask is active, stretched to the
 * mask, whose fail polygon is then rescaled into full-screen and third-size plot pixels.
 */
using System;

using System.Drawing;
using System.Drawing.Imaging;

using System.IO;
using System.Collections;
using System.Runtime.CompilerServices;

using Zalrotor.Scope.Applications.PWR.XYplots.Mask;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.XYplots
{
    /// <summary> XYPlot </summary>
    public abstract class XYPlot
    {
        /// <summary>
        /// Property names carried in PWRPropertyChangedEventArgs; notifyUI raises UPDATE_UI_PLOT
        /// and updateUICursor raises UPDATE_UI_CURSOR.
        /// </summary>
        public const System.String UPDATE_UI_PLOT = "updateUIPlot";
        public const System.String UPDATE_UI_CURSOR = "updateUICursor";
        public const System.String RESULTS_READY = "ResultsReady";
        public const System.String ZOOM_ERROR = "zoomError";
        public const System.String CURSOR_ERROR = "cursorError";
        public const System.String IGNORING_FIXED_LIMITS = "ignoringFixedLimits";

        /// <summary>
        /// Multiplying a natural log by 1/ln 10 gives a base-10 log, which getLogValue uses.
        /// </summary>
        public static readonly double LOG_CONVERSION_FACTOR = 1 / System.Math.Log(10.0);
        /// <summary>
        /// Length of the two full-screen and two half-screen fill-up polygon arrays.
        /// </summary>
        private const int FILLUP_ARRAY_SIZE = 6;
        private bool conversionDone = false;

        private XYPlotModel xYPlotModel;
        /// <summary>
        /// Filled by initializeScaleAnOffset from the vertical scale and offset of the X and Y
        /// channels.
        /// </summary>
        protected internal double y_Axis_Scale = 0;
        protected internal double y_Axis_Offset = 0;
        protected internal double x_Axis_Scale = 0;
        protected internal double x_Axis_Offset = 0;
        /// <summary>
        /// Axis ranges used to map values to pixels: incrementRanges widens the data span by 15%
        /// per side, adjustLimitsBasedOnMask or setFixedLimits may replace them with mask limits,
        /// and clearRanges sets all four back to 0.
        /// </summary>
        protected internal double incr_xAxis_MaxValue = 0, incr_xAxis_MinValue = 0, incr_yAxis_MaxValue = 0, incr_yAxis_MinValue = 0;
        protected internal double vscratio = 0;
        protected internal double iscratio = 0;
        /// <summary>
        /// Static, so every XYPlot instance shares one array, and each constructor replaces it with
        /// a new one sized to its record length. Entry i holds the next sample index on the same
        /// pixel as sample i, and -1 ends the chain.
        /// </summary>
        protected internal static int[] pointers;
        /// <summary>
        /// Unzoomed full-screen grid: each cell holds the first sample index on that pixel, or -1
        /// once resetStartPointers has run.
        /// </summary>
        protected internal int[][] startPointers;
        protected internal int[][] currentPointers;
        /// <summary>
        /// Grid in use while zoomed in (zoomInCount &gt; 0); it is also the grid that
        /// save_Previous350_350_file and retrieve_Previous350_350_file write and read.
        /// </summary>
        protected internal int[][] previousPointers;
        /// <summary>
        /// Unzoomed half-screen grid, sized HALF_SCREEN_WIDTH by HALF_SCREEN_HEIGHT and read when
        /// the model is not full screen.
        /// </summary>
        protected internal int[][] firstQuadrantStartPointers;
        /// <summary>
        /// References taken from XYData by intializeArrayReferences; both stay null until that
        /// call.
        /// </summary>
        protected internal short[] xOriginalArray_reference = null;
        protected internal short[] yOriginalArray_reference = null;
        /// <summary>
        /// Plot window corners, initialised to the screen start and end constants.
        /// </summary>
        protected internal int x_left = XYPlotConstants_Fields.X_START;
        protected internal int y_left = XYPlotConstants_Fields.Y_START;
        protected internal int x_right = XYPlotConstants_Fields.X_END;
        protected internal int y_right = XYPlotConstants_Fields.Y_END;
        /// <summary>
        /// Zoom depth: 0 means unzoomed, and above 0 the previous* grids replace the start grids in
        /// every lookup.
        /// </summary>
        protected internal int zoomInCount = 0;
        /// <summary>
        /// Zoomed grid being built; copyCurrentToPrevious moves it into previousPointers and
        /// refills it with -1.
        /// </summary>
        protected internal int[][] currentPointersForZoom;
        /// <summary>
        /// Emptied by resetZoom and resetAll together with zoomInCount.
        /// </summary>
        protected internal System.Collections.Stack stack = new System.Collections.Stack();

        protected internal int passMaskPolygonLength = 0; // Global Declaration
        protected internal int failMaskPolygonLength = 0; // Global Declaration

        /// <summary>
        /// Fixed capacity of 30 points per polygon.
        /// </summary>
        protected internal int[] passXPolygon = new int[30];
        protected internal int[] passYPolygon = new int[30];
        protected internal int[] failXPolygon = new int[30];
        protected internal int[] failYPolygon = new int[30];
        protected internal int[] failXFillupPolygon = new int[FILLUP_ARRAY_SIZE];
        protected internal int[] failYFillupPolygon = new int[FILLUP_ARRAY_SIZE];

        protected internal int[] halfScreenPassXPolygon = new int[30];
        protected internal int[] halfScreenPassYPolygon = new int[30];
        protected internal int[] halfScreenFailXPolygon = new int[30];
        protected internal int[] halfScreenFailYPolygon = new int[30];
        protected internal int[] halfScreenFailXFillupPolygon = new int[FILLUP_ARRAY_SIZE];
        protected internal int[] halfScreenFailYFillupPolygon = new int[FILLUP_ARRAY_SIZE];

        /// <summary>
        /// Full-screen line image drawn by updateDotConnectBuffer; the half-screen bitmap below
        /// gets the same lines with coordinates divided by 3.
        /// </summary>
        protected internal System.Drawing.Bitmap fullScreenDotConnectBmp =
            new System.Drawing.Bitmap(XYPlotConstants_Fields.WIDTH, XYPlotConstants_Fields.HEIGHT);
        protected internal System.Drawing.Graphics fullScreenDotConnectBmpGraphics;
        protected internal System.Drawing.Bitmap halfScreenDotConnectBmp =
            new System.Drawing.Bitmap(XYPlotConstants_Fields.WIDTH, XYPlotConstants_Fields.HEIGHT);
        protected internal System.Drawing.Graphics halfScreenDotConnectBmpGraphics;

        /// <summary>
        /// Handler list behind the PropertyChange event; OnPropertyChange invokes it.
        /// </summary>
        private PWRPropertyChangedEventHandler al;

        /// <summary>
        /// Last point handed to updateDotConnectBuffer, already converted to a screen row; -1 after
        /// resetStartPointers means there is no previous point to join.
        /// </summary>
        protected internal int prevXPlotValue = 0;
        protected internal int prevYPlotValue = 0;

        private System.Drawing.Pen pen = new System.Drawing.Pen(new SolidBrush(System.Drawing.Color.Yellow), 1.0f);

        /// <summary>
        /// One file per zoom level: save_Previous350_350_file writes entry zoomInCount - 1, so only
        /// levels 1 to 5 have a file, and clearZoomFiles deletes them all.
        /// </summary>
        protected internal string[] fileNames_350_350 =
            {"c:\\file1.txt", "c:\\file2.txt", "c:\\file3.txt", "c:\\file4.txt", "c:\\file5.txt"};
        protected internal int[][] previousFirstQuadrantPointers;
        protected internal double wfm_short_xAxis_MaxValue;
        protected internal double wfm_short_xAxis_MinValue;
        protected internal double wfm_short_yAxis_MaxValue;
        protected internal double wfm_short_yAxis_MinValue;
        protected internal int zoomDataLength;

        /// <summary>
        /// Subclasses do the sample-to-grid conversion and the zoom work; resetZoom calls
        /// initializeShortRangesAndRatios right after recomputing the widened ranges.
        /// </summary>
        abstract public void convertPlotData();
        abstract public void setZoomInWindow(int x1, int y1, int x2, int y2);
        abstract public void zoomOut();
        abstract protected internal void convertToDotConnectWaveform();
        abstract protected internal void initializeShortRangesAndRatios();

        /// <summary>
        /// -1 means the chosen pixel holds no sample; updateResults uses this to decide between the
        /// nearby search and resetting the cursor data.
        /// </summary>
        private int cursorStartIndex = -1;
        private int cursorArraySize = 0;
        private int currentHitCount = 0;
        /// <summary>
        /// Sample indices for the current cursor pixel, rebuilt by updateWfmIndexArray with
        /// CursorArraySize entries.
        /// </summary>
        private int[] wfmIndexArray = null;
        private bool dotConnectConversionDone = false;
        private bool plottingDone = false;

        /// <summary>
        /// The model must be assigned before initialize, because initialize reads the record length
        /// from the model's XYData.
        /// </summary>
        public XYPlot(XYPlotModel aModel)
        {
            this.XYPlotModel = aModel;
            initialize();
        }

        /// <summary>
        /// Base-10 log, for example 100 gives ln 100 / ln 10 = 2. System.Math.Log returns NaN for
        /// negative input and negative infinity for 0.
        /// </summary>
        public static double getLogValue(double value_Renamed)
        {
            return System.Math.Log(value_Renamed) * LOG_CONVERSION_FACTOR;
        }

        public virtual XYPlotModel XYPlotModel
        {
            get { return xYPlotModel; }
            set
            {
                xYPlotModel = value;
            }

        }

        public virtual double Incr_xAxis_MaxValue
        {
            get { return incr_xAxis_MaxValue; }
            set
            {
                incr_xAxis_MaxValue = value;
            }
        }

        public virtual double Incr_xAxis_MinValue
        {
            get { return incr_xAxis_MinValue; }
            set
            {
                incr_xAxis_MinValue = value;
            }
        }

        public virtual double Incr_yAxis_MaxValue
        {
            get { return incr_yAxis_MaxValue; }
            set
            {
                incr_yAxis_MaxValue = value;
            }
        }

        public virtual double Incr_yAxis_MinValue
        {
            get { return incr_yAxis_MinValue; }
            set
            {
                incr_yAxis_MinValue = value;
            }
        }

        // Returns the plot pointers.  This array holds pointers into the
        // data arrays.  This array corresponds spatially to the screen,
        // having 350 columns and 350 rows.  The first index is the x value
        // and will correspond to the column number.  The second index is
        // the y value and will correspond to the row number.  they-value
        // corresponds to the distance down into the screen, NOT to the
        // distance up from the bottom (as in chart coordinates).
        public virtual int[][] StartPointers
        {
            get { return this.startPointers; }
        }

        /// <summary>
        /// Grid that full-screen cursor lookups should read: previousPointers once zoomed in,
        /// otherwise the start grid.
        /// </summary>
        public virtual int[][] PlotPointers
        {
            get
            {
                if (zoomInCount > 0)
                {
                    return this.previousPointers;
                }
                else
                {
                    return this.StartPointers;
                }
            }
        }

        /// <summary>
        /// Half-screen counterpart of PlotPointers, choosing between the zoomed and unzoomed
        /// quadrant grids in the same way.
        /// </summary>
        public virtual int[][] HalfScreenPlotPointers
        {
            get
            {
                if (zoomInCount > 0)
                {
                    return this.previousFirstQuadrantPointers;
                }
                else
                {
                    return firstQuadrantStartPointers;
                }
            }
        }

        public virtual int CursorStartIndex
        {
            get { return cursorStartIndex; }
            set
            {
                cursorStartIndex = value;
            }
        }

        public virtual int CursorArraySize
        {
            get { return cursorArraySize; }
            set
            {
                cursorArraySize = value;
            }
        }

        public virtual int CurrentHitCount
        {
            get { return currentHitCount; }
            set
            {
                currentHitCount = value;
            }
        }

        public virtual int[] FailXFillupPolygon
        {
            get { return failXFillupPolygon; }
        }

        public virtual int[] FailXPolygon
        {
            get { return failXPolygon; }
        }

        public virtual int[] FailYFillupPolygon
        {
            get { return failYFillupPolygon; }
        }

        public virtual int[] FailYPolygon
        {
            get { return failYPolygon; }
        }

        public virtual int[] PassXPolygon
        {
            get { return passXPolygon; }
        }

        public virtual int[] PassYPolygon
        {
            get { return passYPolygon; }
        }

        public virtual System.Drawing.Bitmap FullScreenDotConnectBuffer
        {
            get { return this.fullScreenDotConnectBmp; }
        }

        public virtual System.Drawing.Bitmap HalfScreenDotConnectBuffer
        {
            get { return this.halfScreenDotConnectBmp; }
        }

        public virtual int[] HalfScreenFailXFillupPolygon
        {
            get { return halfScreenFailXFillupPolygon; }
        }

        public virtual int[] HalfScreenFailXPolygon
        {
            get { return halfScreenFailXPolygon; }
        }

        public virtual int[] HalfScreenFailYFillupPolygon
        {
            get { return halfScreenFailYFillupPolygon; }
        }

        public virtual int[] HalfScreenFailYPolygon
        {
            get { return halfScreenFailYPolygon; }
        }

        public virtual int[] HalfScreenPassXPolygon
        {
            get { return halfScreenPassXPolygon; }
        }

        public virtual int[] HalfScreenPassYPolygon
        {
            get { return halfScreenPassYPolygon; }
        }

        public virtual int PassMaskPolygonLength
        {
            get { return this.passMaskPolygonLength; }
        }

        public virtual int FailMaskPolygonLength
        {
            get { return this.failMaskPolygonLength; }
        }

        public virtual int ZoomInCount
        {
            get { return zoomInCount; }
        }

        public virtual int[] WfmIndexArray
        {
            get
            {
                return wfmIndexArray;
            }

        }

        /// <summary>
        /// Cleared by resetStartPointers so that the data gets converted again.
        /// </summary>
        public virtual bool ConversionDone
        {
            get
            {
                return conversionDone;
            }
            set
            {
                conversionDone = value;
            }
        }

        public virtual bool DotConnectConversionDone
        {
            get
            {
                return dotConnectConversionDone;
            }
            set
            {
                dotConnectConversionDone = value;
            }
        }

        public virtual bool PlottingDone
        {
            get
            {
                return plottingDone;
            }
            set
            {
                plottingDone = value;
            }
        }

        public virtual double Wfm_short_xAxis_MaxValue
        {
            get { return wfm_short_xAxis_MaxValue; }
        }

        public virtual double Wfm_short_xAxis_MinValue
        {
            get { return wfm_short_xAxis_MinValue; }
        }

        public virtual double Wfm_short_yAxis_MaxValue
        {
            get { return wfm_short_yAxis_MaxValue; }
        }

        public virtual double Wfm_short_yAxis_MinValue
        {
            get { return wfm_short_yAxis_MinValue; }
        }

        public virtual double Vscratio
        {
            get { return vscratio; }
        }

        public virtual double Iscratio
        {
            get { return iscratio; }
        }

        /// <summary>
        /// The X scale and offset come from the X channel's vertical settings, since X here is a
        /// second measured signal rather than time.
        /// </summary>
        protected internal virtual void initializeScaleAnOffset(XYData anXYData)
        {
            y_Axis_Scale = anXYData.VertScaleY;
            y_Axis_Offset = anXYData.VertOffsetY;
            x_Axis_Scale = anXYData.VertScaleX;
            x_Axis_Offset = anXYData.VertOffsetX;
        }

        /// <summary>
        /// Widens each axis by 15% of its data span on both sides. For example XdataMin 0 and
        /// XdataMax 10 give deltaX = 10 * 0.30 / 2 = 1.5 and a range of -1.5 to 11.5. The range is
        /// then stretched to the mask only when checkFixedLimits reports a mask bound outside it.
        /// </summary>
        protected internal virtual void incrementRanges(XYData anXYData)
        {
            // Magic number is 30%
            double deltaX = (anXYData.XdataMax - anXYData.XdataMin) * .30 / 2;
            double deltaY = (anXYData.YdataMax - anXYData.YdataMin) * .30 / 2;

            incr_xAxis_MaxValue = anXYData.XdataMax + deltaX;
            incr_xAxis_MinValue = anXYData.XdataMin - deltaX;

            incr_yAxis_MaxValue = anXYData.YdataMax + deltaY;
            incr_yAxis_MinValue = anXYData.YdataMin - deltaY;

            if (checkFixedLimits())
            {
                adjustLimitsBasedOnMask();
            }
        }

        /// <summary>
        /// Only ever widens the ranges. If the widened X range is -1.5 to 11.5 and the mask spans X
        /// from 0 to 20, the maximum becomes 20 and the minimum stays -1.5. It does nothing when no
        /// mask is defined.
        /// </summary>
        protected internal virtual void adjustLimitsBasedOnMask()
        {
            XYMaskData xyMaskData = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData;

            if (!xyMaskData.MaskDefined)
            {
                return;
            }

            //Get the ranges from XYMaskData
            double maskMinXValue = xyMaskData.XMin;
            double maskMaxXValue = xyMaskData.XMax;
            double maskMinYValue = xyMaskData.YMin;
            double maskMaxYValue = xyMaskData.YMax;

            //Compare the values with the deltaX and deltaY values and decide
            //which value has to be chosen.
            if (maskMinXValue < incr_xAxis_MinValue)
            {
                incr_xAxis_MinValue = maskMinXValue;
            }

            if (maskMaxXValue > incr_xAxis_MaxValue)
            {
                incr_xAxis_MaxValue = maskMaxXValue;
            }

            if (maskMinYValue < incr_yAxis_MinValue)
            {
                incr_yAxis_MinValue = maskMinYValue;
            }

            if (maskMaxYValue > incr_yAxis_MaxValue)
            {
                incr_yAxis_MaxValue = maskMaxYValue;
            }
        }

        /// <summary>
        /// Returns true only when the mask is enabled, the algorithm is SOA, the plot and the mask
        /// agree on log scale, and at least one of the four mask bounds lies outside the widened
        /// ranges. In every other case it returns false, so the ranges are left alone.
        /// </summary>
        protected internal virtual bool checkFixedLimits()
        {
            XYMaskData xyMaskData = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData;

            if ((PWR2App.Application.DataController.SOAConfigInterface.MaskEnabled) &&
                (PWR2App.Application.Measurement.getAlgorithmName().Equals(Constants.SOA)) &&
                (this.XYPlotModel.LogScale == this.XYPlotModel.XYMaskController.XyMaskModel.Log))
            {

                if ((xyMaskData.XMin >= incr_xAxis_MinValue) &&
                    (xyMaskData.XMin <= incr_xAxis_MaxValue) &&
                    (xyMaskData.XMax >= incr_xAxis_MinValue) &&
                    (xyMaskData.XMax <= incr_xAxis_MaxValue) &&
                    (xyMaskData.YMin >= incr_yAxis_MinValue) &&
                    (xyMaskData.YMin <= incr_yAxis_MaxValue) &&
                    (xyMaskData.YMax >= incr_yAxis_MinValue) &&
                    (xyMaskData.YMax <= incr_yAxis_MaxValue))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the ranges outright with the mask extents, unlike adjustLimitsBasedOnMask,
        /// which only widens them. It does nothing when no mask is defined.
        /// </summary>
        protected internal virtual void setFixedLimits()
        {
            XYMaskData xyMaskData = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData;

            if (!xyMaskData.MaskDefined)
            {
                return;
            }

            incr_xAxis_MinValue = xyMaskData.XMin;
            incr_xAxis_MaxValue = xyMaskData.XMax;
            incr_yAxis_MinValue = xyMaskData.YMin;
            incr_yAxis_MaxValue = xyMaskData.YMax;
        }
        /// <summary>
        /// The mask polygons are rescaled first so that listeners redrawing on UPDATE_UI_PLOT see
        /// polygons that match the current ranges.
        /// </summary>
        public virtual void notifyUI()
        {
            updateMaskPolygons();
            PWRPropertyChangedEventArgs pwrPropertyChangedEventArgs = new PWRPropertyChangedEventArgs(UPDATE_UI_PLOT);
            OnPropertyChange(pwrPropertyChangedEventArgs);
        }

        /// <summary>
        /// Adding and removing handlers is synchronized on the instance, so handler lists changed
        /// from different threads do not lose entries.
        /// </summary>
        public event PWRPropertyChangedEventHandler PropertyChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.al += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.al -= value; }
		}

		/// <summary>
		/// Calls every handler synchronously on the calling thread, and does nothing when there are
		/// none.
		/// </summary>
		protected virtual void OnPropertyChange(PWRPropertyChangedEventArgs e)
		{
			if (this.al != null)
				this.al(this, e);
		}

        /// <summary>
        /// Same three conditions as checkFixedLimits: the mask is enabled, the algorithm is SOA,
        /// and the log-scale settings match. Without all three the stored scaled polygons are left
        /// as they were.
        /// </summary>
        private void updateMaskPolygons()
        {
            if ((PWR2App.Application.DataController.SOAConfigInterface.MaskEnabled) &&
                (PWR2App.Application.Measurement.getAlgorithmName().Equals(Constants.SOA)) &&
                (this.XYPlotModel.LogScale == this.XYPlotModel.XYMaskController.XyMaskModel.Log))
            {
                adjustMaskPolygons();
            }
        }

        /// <summary>
        /// Allocates the shared pointers array and all grids. Of these, only currentPointersForZoom
        /// and previousFirstQuadrantPointers are filled with -1 here, through
        /// resetCurrentZoomPointers; the others keep the default 0 until resetAll or the individual
        /// reset methods fill them with -1.
        /// </summary>
        private void initialize()
        {
            int recLength = this.XYPlotModel.XYData.RecordLength;
            pointers = new int[recLength];

            currentPointers = new int[XYPlotConstants_Fields.WIDTH][];
            for (int x = 0; x < XYPlotConstants_Fields.WIDTH; x++)
            {
                currentPointers[x] = new int[XYPlotConstants_Fields.HEIGHT];
            }

            startPointers = new int[XYPlotConstants_Fields.WIDTH][];
            for (int x = 0; x < XYPlotConstants_Fields.WIDTH; x++)
            {
                startPointers[x] = new int[XYPlotConstants_Fields.HEIGHT];
            }

            previousPointers = new int[XYPlotConstants_Fields.WIDTH][];
            for (int x = 0; x < XYPlotConstants_Fields.WIDTH; x++)
            {
                previousPointers[x] = new int[XYPlotConstants_Fields.HEIGHT];
            }

            currentPointersForZoom = new int[XYPlotConstants_Fields.WIDTH][];
            for (int x = 0; x < XYPlotConstants_Fields.WIDTH; x++)
            {
                currentPointersForZoom[x] = new int[XYPlotConstants_Fields.HEIGHT];
            }

            firstQuadrantStartPointers = new int[XYPlotConstants_Fields.HALF_SCREEN_WIDTH][];
            for (int x = 0; x < XYPlotConstants_Fields.HALF_SCREEN_WIDTH; x++)
            {
                firstQuadrantStartPointers[x] = new int[XYPlotConstants_Fields.HALF_SCREEN_HEIGHT];
            }

            previousFirstQuadrantPointers = new int[XYPlotConstants_Fields.HALF_SCREEN_WIDTH][];
            for (int x = 0; x < XYPlotConstants_Fields.HALF_SCREEN_WIDTH; x++)
            {
                previousFirstQuadrantPointers[x] = new int[XYPlotConstants_Fields.HALF_SCREEN_HEIGHT];
            }

            // Each Graphics object is kept for the lifetime of the plot, so updateDotConnectBuffer
            // and resetStartPointers can draw on the bitmaps without creating a new one each time.
            fullScreenDotConnectBmpGraphics =
                 System.Drawing.Graphics.FromImage(fullScreenDotConnectBmp);
            fullScreenDotConnectBmpGraphics.Clear(XYPlotConstants_Fields.TEMP_DOT_CONNECT_COLOR);

            halfScreenDotConnectBmpGraphics =
                 System.Drawing.Graphics.FromImage(halfScreenDotConnectBmp);
            halfScreenDotConnectBmpGraphics.Clear(XYPlotConstants_Fields.TEMP_DOT_CONNECT_COLOR);

            this.resetCurrentZoomPointers();
        }

        /// <summary>
        /// Makes the zoom grid built last the active zoomed grid, then clears the build grid to -1
        /// for the next zoom step.
        /// </summary>
        public virtual void copyCurrentToPrevious()
        {
            for (int x = 0; x < XYPlotConstants_Fields.WIDTH; x++)
            {
                for (int y = 0; y < XYPlotConstants_Fields.HEIGHT; y++)
                {
                    previousPointers[x][y] = currentPointersForZoom[x][y];
                    currentPointersForZoom[x][y] = -1;
                }
            }
        }

        /// <summary>
        /// Used when the zoomed grid has to start from the unzoomed full-screen grid.
        /// </summary>
        public virtual void copyStartToPrevious()
        {
            for (int x = 0; x < XYPlotConstants_Fields.WIDTH; x++)
            {
                for (int y = 0; y < XYPlotConstants_Fields.HEIGHT; y++)
                {
                    previousPointers[x][y] = startPointers[x][y];
                }
            }
        }

        /* This method will be used to copy original x and y values. The getXYData method uses these
         original values to calculate actual values.
        */
        public virtual void intializeArrayReferences(XYData anXYData)
        {
            xOriginalArray_reference = anXYData.XOriginalData;
            yOriginalArray_reference = anXYData.YOriginalData;
        }

        /// <summary>
        /// Reads WIDTH * HEIGHT 32-bit integers in x-major order, the order
        /// save_Previous350_350_file writes them, straight into previousPointers.
        /// </summary>
        public virtual void retrieve_Previous350_350_file(System.String fileName)
        {
            try
            {
                System.IO.FileStream fileInputStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                System.IO.BinaryReader binReader = new BinaryReader(new System.IO.BufferedStream(fileInputStream, 512000));
                int[][] myPointers = previousPointers;

                for (int x = 0; x < XYPlotConstants_Fields.WIDTH; x++)
                {
                    for (int y = 0; y < XYPlotConstants_Fields.HEIGHT; y++)
                    {
                        myPointers[x][y] = binReader.ReadInt32();
                    }
                }

                binReader.Close();

                fileInputStream.Close();
            }
            catch (System.Exception)
            {
                System.Console.Out.WriteLine(GetType().FullName + ".propertyChange:");
            }
        }

        /// <summary>
        /// The parameter hides the field of the same name and selects file zoomInCount - 1, so it
        /// must be 1 to 5; anything else throws inside the try and is only logged.
        /// </summary>
        public virtual void save_Previous350_350_file(int zoomInCount)
        {
            try
            {
                int[][] myPointers = previousPointers;

                System.IO.FileStream fileOutputStream = new FileStream(fileNames_350_350[zoomInCount - 1], FileMode.Create);
                System.IO.BinaryWriter binWriter = new BinaryWriter(new BufferedStream(fileOutputStream, 512000));
                for (int x = 0; x < XYPlotConstants_Fields.WIDTH; x++)
                {
                    for (int y = 0; y < XYPlotConstants_Fields.HEIGHT; y++)
                    {
                        binWriter.Write(myPointers[x][y]);
                    }
                }

                // The BufferedStream itself is never closed, so this flush is what pushes the
                // buffered grid into the FileStream before that stream is closed.
                binWriter.Flush();

                fileOutputStream.Close();
            }
            catch (System.Exception)
            {
                System.Console.Out.WriteLine(GetType().FullName + ".propertyChange:");
            }
        }

        /// <summary>
        /// Empties the unzoomed grids and both line images before a new conversion. Resetting the
        /// previous point to -1 keeps updateDotConnectBuffer from joining the first new sample to
        /// the last point of the old trace.
        /// </summary>
        public virtual void resetStartPointers()
        {
            for (int x = 0; x < XYPlotConstants_Fields.WIDTH; x++)
            {
                for (int y = 0; y < XYPlotConstants_Fields.HEIGHT; y++)
                {
                    startPointers[x][y] = -1;
                }
            }
            for (int x = 0; x < XYPlotConstants_Fields.HALF_SCREEN_WIDTH; x++)
            {
                for (int y = 0; y < XYPlotConstants_Fields.HALF_SCREEN_HEIGHT; y++)
                {
                    firstQuadrantStartPointers[x][y] = -1;
                }
            }
            prevXPlotValue = -1;
            prevYPlotValue = -1;

            // The images are cleared to black here, while initialize clears them to
            // TEMP_DOT_CONNECT_COLOR.
            fullScreenDotConnectBmpGraphics.Clear(System.Drawing.Color.Black);
            halfScreenDotConnectBmpGraphics.Clear(System.Drawing.Color.Black);

            ConversionDone = false;
        }

        /// <summary>
        /// Clears only the zoom build grid and the zoomed half-screen grid; previousPointers is
        /// left untouched.
        /// </summary>
        protected internal virtual void resetCurrentZoomPointers()
        {
            for (int x = 0; x < XYPlotConstants_Fields.WIDTH; x++)
            {
                for (int y = 0; y < XYPlotConstants_Fields.HEIGHT; y++)
                {
                    currentPointersForZoom[x][y] = -1;
                }
            }

            for (int x = 0; x < XYPlotConstants_Fields.HALF_SCREEN_WIDTH; x++)
            {
                for (int y = 0; y < XYPlotConstants_Fields.HALF_SCREEN_HEIGHT; y++)
                {
                    previousFirstQuadrantPointers[x][y] = -1;
                }
            }
        }

        /// <summary>
        /// Returns to the unzoomed view. The widened ranges are rebuilt from the current XYData
        /// before the subclass recomputes its ratios, the cursor is cleared, and notifyUI redraws
        /// with rescaled mask polygons.
        /// </summary>
        public virtual void resetZoom()
        {
            this.resetCurrentZoomPointers();
            clearZoomFiles();
            this.stack.Clear();
            this.zoomInCount = 0;
            incrementRanges(this.XYPlotModel.XYData);
            this.initializeShortRangesAndRatios();
            xYPlotModel.resetCursorData();
            xYPlotModel.resetCursorResults();
            this.notifyUI();
        }
        /// <summary>
        /// Full reset back to an empty plot: ranges become 0, every grid and the shared pointers
        /// array become -1, zoom files are deleted, and the cursor goes back to no selection. No UI
        /// event is raised.
        /// </summary>
        public virtual void resetAll()
        {
            this.clearRanges();
            this.resetCurrentZoomPointers();
            this.clearZoomFiles();
            this.stack.Clear();
            this.zoomInCount = 0;
            this.resetPointers();
            this.resetStartPointers();
            this.resetCurrentPointers();
            this.resetPreviousPointers();
            this.stack.Clear();
            this.zoomInCount = 0;
            cursorArraySize = 0;
            cursorStartIndex = -1;
        }

        private void clearRanges()
        {
            this.incr_xAxis_MaxValue = 0;
            this.incr_xAxis_MinValue = 0;
            this.incr_yAxis_MaxValue = 0;
            this.incr_yAxis_MinValue = 0;
        }

        /// <summary>
        /// Each zoom path is deleted whether it exists as a file or as a directory; paths that do
        /// not exist are skipped.
        /// </summary>
        protected void clearZoomFiles()
        {
            int length = fileNames_350_350.Length;

            for (int i = 0; i < length; i++)
            {
                FileInfo fileInfo = new System.IO.FileInfo(fileNames_350_350[i]);

                if ((System.IO.Directory.Exists(fileInfo.FullName)) || (System.IO.File.Exists(fileInfo.FullName)))
                {

                    if (System.IO.Directory.Exists(fileInfo.FullName))
                        System.IO.Directory.Delete(fileInfo.FullName);
                    else
                        System.IO.File.Delete(fileInfo.FullName);
                }
            }
        }


        /// <summary>
        /// x and y are grid coordinates, with y counted down from the top. If the pixel is empty,
        /// updateNearestResults moves the lookup to a sample within a few pixels. The chain is then
        /// measured and collected, and the cursor event is raised even when nothing was found.
        /// </summary>
        public virtual void updateResults(int x, int y, int width, int height)
        {
            try
            {
                this.updateCursorArrayStartIndex(x, y);

                if (this.CursorStartIndex == -1)
                {
                    this.updateNearestResults(x, y, width, height);
                }
                // Must run before updateWfmIndexArray, which walks exactly CursorArraySize links.
                this.updateCursorArraySize();
                this.updateWfmIndexArray();
                // The provider receives the index array only when a sample was found; with no
                // sample, the cursor data is reset.
                if ((this.XYPlotModel.ResultsProvider != null) && (this.CursorStartIndex != -1))
                {
                    this.XYPlotModel.ResultsProvider.updateResults(this.wfmIndexArray, this.cursorArraySize);
                }
                else
                {
                    if (this.CursorStartIndex == -1)
                    {
                        this.XYPlotModel.resetCursorData();
                    }
                }
                this.updateUICursor(this.cursorArraySize);
            }
            catch (System.Exception e)
            {
                // Exceptions, including out-of-range coordinates in the grid lookup, are logged
                // with a stack trace, and no cursor event is raised.
                System.Console.Out.WriteLine(GetType().FullName + ".updateResults:");
                SupportClass.WriteStackTrace(e, Console.Error);
            }
        }

        /// <summary>
        /// Raises a cursor update and always reports false.
        /// </summary>
        public virtual bool generateTwoCursorData(int x, int y, int width, int height)
        {
            this.updateUICursor(5);
            return false;
        }

        public virtual void updateUICursor(int size)
        {
            // Notify the UI to update its position.
            PWRPropertyChangedEventArgs pwrPropertyChangedEventArgs = new PWRPropertyChangedEventArgs(UPDATE_UI_CURSOR);
            OnPropertyChange(pwrPropertyChangedEventArgs);
        }


        /// <summary>
        /// Searches a square of ±5 pixels (±3 on the half screen), clamped to the grid. The scan
        /// goes column by column and stops at the first non-empty cell, so the leftmost, then
        /// topmost, hit wins rather than the closest one. The upper edges are exclusive: for x = 2
        /// at full screen, columns 0 to 6 are scanned.
        /// </summary>
        public virtual void updateNearestResults(int x, int y, int width, int height)
        {
            int offset = 5;
            if (!this.XYPlotModel.FullScreen)
                offset = 3;
            try
            {
                int x1 = x - offset;
                int y1 = y - offset;
                int x2 = x + offset;
                int y2 = y + offset;
                int temp;
                if (x1 > x2)
                {
                    temp = x1;
                    x1 = x2;
                    x2 = temp;
                }
                if (y1 > y2)
                {
                    temp = y1;
                    y1 = y2;
                    y2 = temp;
                }
                // Clamping keeps the window inside the width by height grid for clicks near an
                // edge.
                if (x1 < 0)
                    x1 = 0;
                if (y1 < 0)
                    y1 = 0;

                if (x2 >= width)
                    x2 = width - 1;
                if (y2 >= height)
                    y2 = height - 1;

                int[] myPointers = pointers;
                int[][] plotPointers = this.PlotPointers;
                if (!this.XYPlotModel.FullScreen)
                    plotPointers = this.HalfScreenPlotPointers;
                int foundX = x;
                int foundY = y;
                int i = -1;
                // The break at the top of this loop ends the outer scan once the inner loop has
                // found a sample.
                for (int currX = x1; currX < x2; currX++)
                {
                    if (i != -1)
                        break;
                    for (int currY = y1; currY < y2; currY++)
                    {
                        i = plotPointers[currX][currY];
                        if (i != -1)
                        {
                            foundX = currX;
                            foundY = currY;
                            break;
                        }
                    }
                }
                // When nothing was found, foundX and foundY are still the clicked pixel, so
                // CursorStartIndex stays -1.
                this.updateCursorArrayStartIndex(foundX, foundY);

                this.xYPlotModel.XYCursorData.X1 = foundX;
                // The cursor Y is stored as a distance up from the bottom, for example height 350
                // and row 100 give 250.
                this.xYPlotModel.XYCursorData.Y1 = height - foundY;
                if (this.CursorStartIndex == -1)
                {
                    return;
                }
            }
            catch (System.Exception e)
            {
                System.Console.Out.WriteLine(GetType().FullName + ".updateNearestResults:");
                SupportClass.WriteStackTrace(e, Console.Error);
            }
        }

        /// <summary>
        /// Picks one of four grids from two flags, screen size and zoom. The same choice is made in
        /// PlotPointers and HalfScreenPlotPointers.
        /// </summary>
        public virtual void updateCursorArrayStartIndex(int x, int y)
        {
            if (this.XYPlotModel.FullScreen)
            {
                if (zoomInCount > 0)
                {
                    this.CursorStartIndex = this.previousPointers[x][y];
                }
                else
                {
                    this.CursorStartIndex = this.startPointers[x][y];
                }
            }
            else
            {
                if (zoomInCount > 0)
                {
                    this.CursorStartIndex = this.previousFirstQuadrantPointers[x][y];
                }
                else
                {
                    this.CursorStartIndex = this.firstQuadrantStartPointers[x][y];
                }
            }
        }

        /// <summary>
        /// Follows the chain from CursorStartIndex for CursorArraySize steps. For example, a start
        /// of 12 with pointers[12] = 40 and pointers[40] = -1 gives [12, 40]. When the size is 0,
        /// the result is an empty array.
        /// </summary>
        public virtual void updateWfmIndexArray()
        {
            int[] myPointers = pointers;
            this.wfmIndexArray = new int[this.CursorArraySize];
            int index = this.CursorStartIndex;
            for (int i = 0; i < this.CursorArraySize; i++)
            {
                this.wfmIndexArray[i] = index;
                index = myPointers[index];
            }
        }

        /// <summary>
        /// Counts the links until -1, so a start index of -1 gives 0.
        /// </summary>
        public virtual void updateCursorArraySize()
        {
            int size = 0;
            int index = this.CursorStartIndex;
            while (index != -1)
            {
                size++;
                index = pointers[index];
            }
            this.CursorArraySize = size;
        }

        /// <summary>
        /// Clears the shared array that every instance uses.
        /// </summary>
        public virtual void resetPointers()
        {
            for (int i = 0; i < pointers.Length; i++)
            {
                pointers[i] = -1;
            }
        }

        public virtual void resetCurrentPointers()
        {
            for (int x = 0; x < XYPlotConstants_Fields.WIDTH; x++)
            {
                for (int y = 0; y < XYPlotConstants_Fields.HEIGHT; y++)
                {
                    currentPointers[x][y] = -1;
                }
            }
        }

        public virtual void resetPreviousPointers()
        {
            for (int x = 0; x < XYPlotConstants_Fields.WIDTH; x++)
            {
                for (int y = 0; y < XYPlotConstants_Fields.HEIGHT; y++)
                {
                    previousPointers[x][y] = -1;
                }
            }
        }

        /// <summary>
        /// Joins the previous point to sample i on both images; no line is drawn for the first
        /// sample, since i is 0. yPlotValue counts up from the bottom and is flipped to a row, so
        /// with HEIGHT 350 a value of 50 becomes row 300. Half-screen coordinates are divided by 3
        /// with integer truncation.
        /// </summary>
        protected internal virtual void updateDotConnectBuffer(int i, int xPlotValue, int yPlotValue)
        {
            int recLength = this.XYPlotModel.XYData.RecordLength;
            if ((i != 0) && (i != recLength))
            {
                if ((this.prevXPlotValue != -1) && (this.prevYPlotValue != -1))
                {
                    this.fullScreenDotConnectBmpGraphics.DrawLine(
                             this.pen, this.prevXPlotValue, this.prevYPlotValue, xPlotValue,
                             XYPlotConstants_Fields.HEIGHT - yPlotValue);

                    this.halfScreenDotConnectBmpGraphics.DrawLine(
                        this.pen, this.prevXPlotValue / 3, this.prevYPlotValue / 3, xPlotValue / 3,
                        XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - yPlotValue / 3);
                }
            }
            // The previous point is always updated, even when no line was drawn, so the next
            // sample joins to this one.
            this.prevXPlotValue = xPlotValue;
            this.prevYPlotValue = XYPlotConstants_Fields.HEIGHT - yPlotValue;
        }

        /// <summary>
        /// Moves the mask's fail polygon from its own pixel grid, which spans the mask limits (in
        /// log units when the plot is logarithmic), into plot pixels across the current widened
        /// ranges. The shape is then closed along the plot edges, and the result is stored back on
        /// the mask data together with a third-size copy.
        /// </summary>
        protected internal virtual void adjustMaskPolygons()
        {
            XYMaskData xyMaskData = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData;

            if (!xyMaskData.MaskDefined)
            {
                return;
            }

            System.Drawing.Point[] failPoly = xyMaskData.FailPolygon;
            // Fixed capacity of 25 points: FailPolygonLength has to lie between 4 and 25 for the
            // edge fix-ups below to stay in range.
            System.Drawing.Point[] scaledFailPoly = new System.Drawing.Point[25];

            double scaledMinXValue = this.XYPlotModel.LogScale ? getLogValue(xyMaskData.XMin) : xyMaskData.XMin;

            double scaledMaxXValue = this.XYPlotModel.LogScale ? getLogValue(xyMaskData.XMax) : xyMaskData.XMax;

            // Value per mask pixel across the mask's own X span.
            double xPrecisionForMaskPolygon =
                (scaledMaxXValue - scaledMinXValue) / XYPlotConstants_Fields.WIDTH;

            double scaledMinYValue = this.XYPlotModel.LogScale ? getLogValue(xyMaskData.YMin) : xyMaskData.YMin;

            double scaledMaxYValue = this.XYPlotModel.LogScale ? getLogValue(xyMaskData.YMax) : xyMaskData.YMax;

            double yPrecisionForMaskPolygon =
                (scaledMaxYValue - scaledMinYValue) / XYPlotConstants_Fields.HEIGHT;

            this.failMaskPolygonLength = xyMaskData.FailPolygonLength;

            double actualMaskMinXRange = this.incr_xAxis_MinValue;
            double actualMaskMaxXRange = this.incr_xAxis_MaxValue;
            // Value per plot pixel across the current widened X range.
            double xPolygonConversionFactor =
                (actualMaskMaxXRange - actualMaskMinXRange) / (XYPlotConstants_Fields.WIDTH);
            double actualMaskMinYRange = this.incr_yAxis_MinValue;
            double actualMaskMaxYRange = this.incr_yAxis_MaxValue;
            double yPolygonConversionFactor =
                (actualMaskMaxYRange - actualMaskMinYRange) / (XYPlotConstants_Fields.HEIGHT);


            for (int i = 0; i < failMaskPolygonLength; i++)
            {
                // Mask pixel, then value, then plot pixel. For a mask spanning 0 to 100 and a
                // widened range of -15 to 115, mask pixel 0 gives value 0, which lands at 15 *
                // WIDTH / 130 plot pixels. Mask pixel WIDTH / 2 gives 50 and lands at WIDTH / 2.
                int xval = (int)System.Math.Round(((failPoly[i].X) * (xPrecisionForMaskPolygon) + scaledMinXValue - this.Incr_xAxis_MinValue) / xPolygonConversionFactor);
                // Mask Y is a row from the top, so it is turned into a height above the bottom,
                // converted the same way as X, and then turned back into a row.
                int yval = XYPlotConstants_Fields.HEIGHT - (int)System.Math.Round((((XYPlotConstants_Fields.HEIGHT - failPoly[i].Y) * (yPrecisionForMaskPolygon) + scaledMinYValue - this.Incr_yAxis_MinValue) / yPolygonConversionFactor));
                scaledFailPoly[i] = new System.Drawing.Point(xval, yval);
            }
            // Forces the first point onto the left edge. The last four points are pinned to the
            // bottom and right edges of the plot, and the final point repeats the right edge at
            // the top (WIDTH, 0).
            scaledFailPoly[0] = new System.Drawing.Point(0, scaledFailPoly[0].Y);
            scaledFailPoly[failMaskPolygonLength - 4] =
                new System.Drawing.Point(scaledFailPoly[failMaskPolygonLength - 4].X, XYPlotConstants_Fields.HEIGHT);
            scaledFailPoly[failMaskPolygonLength - 3] = new System.Drawing.Point(
                XYPlotConstants_Fields.WIDTH, XYPlotConstants_Fields.HEIGHT);
            scaledFailPoly[failMaskPolygonLength - 2] = new System.Drawing.Point(
                XYPlotConstants_Fields.WIDTH, 0);
            scaledFailPoly[failMaskPolygonLength - 1] =
                new System.Drawing.Point(scaledFailPoly[failMaskPolygonLength - 3].X, 0);

            // Stored on the shared mask data, and adjustHalfScreenMaskPolygons reads it back from
            // there, so this assignment must come first.
            PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.ScaledFailPolygon = scaledFailPoly;

            adjustHalfScreenMaskPolygons();
        }

        /// <summary>
        /// Virtual accessors for the mask limits, giving subclasses a single place to change which
        /// limits they use.
        /// </summary>
        protected internal virtual double getMaskXMin(XYMaskData maskData)
        {
            return maskData.XMin;
        }

        protected internal virtual double getMaskYMin(XYMaskData maskData)
        {
            return maskData.YMin;
        }

        protected internal virtual double getMaskXMax(XYMaskData maskData)
        {
            return maskData.XMax;
        }

        protected internal virtual double getMaskYMax(XYMaskData maskData)
        {
            return maskData.YMax;
        }

        /// <summary>
        /// Divides each full-screen point by 3 with integer truncation for the half-screen view,
        /// reading the polygon adjustMaskPolygons has just stored.
        /// </summary>
        protected internal virtual void adjustHalfScreenMaskPolygons()
        {
            XYMaskData xyMaskData = PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData;

            System.Drawing.Point[] halfScreenscaledFailPoly = new System.Drawing.Point[25];
            System.Drawing.Point[] scaledFailPoly = xyMaskData.ScaledFailPolygon;

            int failPolyLength = xyMaskData.FailPolygonLength;

            for (int i = 0, x = 0, y = 0; i < failPolyLength; i++)
            {
                x = scaledFailPoly[i].X / 3;
                y = scaledFailPoly[i].Y / 3;
                halfScreenscaledFailPoly[i] = new System.Drawing.Point(x, y);
            }
            xyMaskData.ScaledFailPolygonHalfScreen = halfScreenscaledFailPoly;
        }
    }
}
