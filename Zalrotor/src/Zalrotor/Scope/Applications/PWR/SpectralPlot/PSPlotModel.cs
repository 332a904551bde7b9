/*
 * Turns spectral analysis results into integer pixel arrays for a full-size plot and a
 * one-third-size plot, tracks the selected marker and nested zooms, and tells listeners through
 * PropertyChange events. The single shared instance comes from PSModel. Its constructor sizes the
 * arrays and, when the application object exists, binds to the results interface. execute() runs
 * the full pipeline: load data, fit ranges, derive per-pixel scales, bin points, then raise
 * UPDATE_PLOT. Zooming pushes or pops the previous ranges on a stack and reruns only scaling and
 * binning, so execute must have run once before zooming or binning.
 */
using System;
using System.Collections;

using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.meas;

using Zalrotor.Scope.Applications.PWR;

namespace Zalrotor.Scope.Applications.PWR.SpectralPlot
{
	/// <summary> PSPropertyNames defines the static names for the properties that drive the 
	/// Apply Configuration, part of the model-view-controller design paradigm.
	/// 
	/// </summary>
	public struct PSPropertyNames_Fields
	{
		/// <summary>
		/// These names travel in PWRPropertyChangedEventArgs; of them only UPDATE_PLOT and
		/// CHANGE_MARKER are raised inside PSPlotModel.
		/// </summary>
		public static readonly string SHOW_PLOT = "Show Plot";
		public static readonly string UPDATE_PLOT = "Update Plot";
		public static readonly string CHANGE_SCALE = "Change Scale";
		public static readonly string CHANGE_MARKER = "Change Marker";
		public static readonly string CHANGE_SCREEN = "Change Screen";
		public static readonly string UPDATE_ZOOM = "Update Zoom";
		public static readonly string SAVE_IMAGE = "Save Image";
	}
	
	/// <summary> Spectral Plot Model converts the spectral analysis results into plot data.
	/// 
	/// </summary>
	public class PSPlotModel
	{
		/// <summary>
		/// Setting only stores the flag and raises UPDATE_PLOT; plot data is not recomputed.
		/// </summary>
		virtual public bool FullScreen
		{
			get
			{
				return fullScreen;
			}
			
			set
			{
				fullScreen = value;
				PWRPropertyChangedEventArgs beltaraEvent = new PWRPropertyChangedEventArgs(PSPropertyNames_Fields.UPDATE_PLOT);
				OnPropertyChange(beltaraEvent);
			}
			
		}
		/// <summary>
		/// Setting reruns execute, which raises UPDATE_PLOT itself, so listeners get UPDATE_PLOT
		/// twice per set. It needs the results interface bound in initialize, since setPlotData
		/// reads through it.
		/// </summary>
		virtual public string VerticalScale
		{
			get
			{
				return verticalScale;
			}
			
			set
			{
				verticalScale = value;
				execute();
				PWRPropertyChangedEventArgs beltaraEvent = new PWRPropertyChangedEventArgs(PSPropertyNames_Fields.UPDATE_PLOT);
				OnPropertyChange(beltaraEvent);
			}
			
		}
		virtual public string Xlabel
		{
			get
			{
				return xlabel;
			}
			
			set
			{
				xlabel = value;
			}
			
		}
		virtual public string Xunits
		{
			get
			{
				return xunits;
			}
			
			set
			{
				xunits = value;
			}
			
		}
		virtual public string Yunits
		{
			get
			{
				return yunits;
			}
			
			set
			{
				yunits = value;
			}
			
		}
		/// <summary>
		/// Upper bound on nested zooms; zoomInPlot refuses a sixth level and leaves the plot as it
		/// is.
		/// </summary>
		public const int MAX_ZOOM_COUNT = 5;
		
		[System.STAThread]
		public static void  Main(string[] args)
		{
			PSPlotModel psModel = new PSPlotModel();
		}
		
		// This class is a singleton class.
		public static PSPlotModel PSModel
		{
			// Created on first access; every later call returns that same instance.
			get
			{
				if (null == pSPlotModel)
				{
					pSPlotModel = new PSPlotModel();
				}
				return pSPlotModel;
			}
			
		}
		virtual public double MinAmplitude
		{
			get
			{
				return minAmplitude;
			}
			
		}
		virtual public double MaxAmplitude
		{
			get
			{
				return maxAmplitude;
			}
			
		}
		virtual public double MinFrequency
		{
			get
			{
				return minFrequency;
			}
			
		}
		virtual public double MaxFrequency
		{
			get
			{
				return maxFrequency;
			}
			
		}
		virtual public string Ylabel
		{
			get
			{
				return ylabel;
			}
			
			set
			{
				ylabel = value;
			}
			
		}
		virtual public string PlotTitle
		{
			get
			{
				return plotTitle;
			}
			
			set
			{
				plotTitle = value;
			}
			
		}
		virtual public int[] YPlotArray
		{
			get
			{
				return yPlotArray;
			}
			
		}
		virtual public int[] XPlotArray
		{
			get
			{
				return xPlotArray;
			}
			
		}
		virtual public double[][] PeaksArray
		{
			get
			{
				return peaksArray;
			}
			
		}
		/// <summary>
		/// Indexes with markerIndex, so callers should first check MarkerArrayLength &gt; 0; an
		/// index of -1 or a null array throws.
		/// </summary>
		virtual public double MarkerAmplitude
		{
			get
			{
				return markerAmplitudeArray[markerIndex];
			}
			
		}
		virtual public double MarkerFrequency
		{
			get
			{
				return markerFrequencyArray[markerIndex];
			}
			
		}
		/// <summary>
		/// Gives -1 rather than 0 when no marker data is loaded; nextMarker relies on this to drive
		/// markerIndex to -1.
		/// </summary>
		virtual public int MarkerArrayLength
		{
			get
			{
				if (markerAmplitudeArray != null)
				{
					return markerAmplitudeArray.Length;
				}
				else
				{
					return - 1;
				}
			}
			
		}
		virtual public int MarkerIndex
		{
			get
			{
				return markerIndex;
			}
			
		}
		/// <summary>
		/// Maps the current marker to full-screen pixels with the same formula as convertPlotData.
		/// The returned array is one shared two-element array, so a later call overwrites it; with
		/// no marker data it returns whatever it last held, initially 0,0.
		/// </summary>
		virtual public int[] MarkerPlotIndices
		{
			get
			{
				if (markerAmplitudeArray == null || markerFrequencyArray == null || markerAmplitudeArray.Length == 0 || 0 == markerFrequencyArray.Length)
				{
					return markerPlotIndex;
				}
				else
				{
					int i = MarkerIndex;
					double value_Renamed = markerFrequencyArray[i];
					// Example: minFrequency 0, hScale 10 and a marker at 255 give column 25. The
					// row counts up from minAmplitude, not down from the top.
					int indexx = (int) ((value_Renamed - minFrequency) / hScale);
					int indexy = (int) ((markerAmplitudeArray[i] - minAmplitude) / vScale);
					
					markerPlotIndex[0] = indexx;
					markerPlotIndex[1] = indexy;
					return markerPlotIndex;
				}
			}
			
		}
		virtual public int[] YHalfScreenPlotArray
		{
			get
			{
				return yHalfScreenPlotArray;
			}
			
		}
		virtual public int[] XHalfScreenPlotArray
		{
			get
			{
				return xHalfScreenPlotArray;
			}
			
		}
		virtual public PSPointsData XYZoomData
		{
			get
			{
				return xYZoomData;
			}
			
		}
		virtual public bool ZoomIn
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
		virtual public string HorizontalScale
		{
			get
			{
				return horizontalScale;
			}
			
		}
		
		virtual public int ZoomCount
		{
			get
			{
				return zoomCount;
			}
			
		}
		virtual public string XTableUnits
		{
			get
			{
				return xTableUnits;
			}
			
		}
		virtual public string YTableUnits
		{
			get
			{
				return yTableUnits;
			}
			
		}
		virtual public int FirstPeakAmplitude
		{
			get
			{
				return firstPeakAmplitude;
			}
			
		}
		virtual public int FirstPeakFrequency
		{
			get
			{
				return firstPeakFrequency;
			}
			
		}
		virtual public int LastPeakAmplitude
		{
			get
			{
				return lastPeakAmplitude;
			}
			
		}
		virtual public int LastPeakFrequency
		{
			get
			{
				return lastPeakFrequency;
			}
			
		}
		virtual public bool SilentMode
		{
			get
			{
				return silentMode;
			}
			
			set
			{
				silentMode = value;
			}
			
		}
		/// <summary>
		/// Multiplying a natural log by this gives a base-10 log, e.g. getLogValue(1000) = 3.
		/// </summary>
		public static readonly double LOG_CONVERSION_FACTOR = 1 / System.Math.Log(10);
		
		private static PSPlotModel pSPlotModel = null;
		
		private bool fullScreen = false;
		/// <summary>
		/// Placeholder ranges until setPlotData loads real ones from the results.
		/// </summary>
		private double minAmplitude = 10;
		private double maxAmplitude = 100;
		private double minFrequency = 10;
		private double maxFrequency = 100;
		private double[] amplitudeArray;
		private double[] frequencyArray;
		private double[] markerAmplitudeArray;
		private double[] markerFrequencyArray;
		private double[][] peaksArray;
		private int[] markerPlotIndex;
		
		/// <summary>
		/// Data units per full-screen pixel, set in setScaleAndBaseline and used to bin points and
		/// to undo zoom rectangles.
		/// </summary>
		private double vScale;
		private double hScale;
		private double vHalfScreenScale;
		private double hHalfScreenScale;
		
		private string verticalScale = "";
		private string horizontalScale = "";
		private string plotTitle = "";
		
		private string xunits = "";
		private string yunits = "";
		private string xTableUnits = "";
		private string yTableUnits = "";
		private string xlabel = "";
		private string ylabel = "";
		
		/// <summary>
		/// Pixel rows, counted from the padded minimum, of the results' own unpadded amplitude
		/// minimum.
		/// </summary>
		private int baseline = 0;
		private int halfScreenBaseline = 0;
		
		private SpectralAnalysisResultsInterface spar;
		
		private string resultUnits;
		/// <summary>
		/// X arrays hold the column index. Y arrays hold the highest row binned into each column,
		/// or -Int32.MaxValue where no point landed.
		/// </summary>
		private int[] xPlotArray;
		private int[] yPlotArray;
		private int[] xHalfScreenPlotArray;
		private int[] yHalfScreenPlotArray;
		
		private int markerIndex;
		private PSPointsData xYZoomData;
		
		private bool zoomIn = true;
		private int zoomCount = 0;
		/// <summary>
		/// Each entry is {minFrequency, maxFrequency, maxAmplitude, minAmplitude} saved before one
		/// zoom-in; its depth follows zoomCount.
		/// </summary>
		private System.Collections.Stack zoomStack;
		
		/// <summary>
		/// Bins of the neighbouring points just outside the plot. firstPeak holds the last point
		/// left of column 0, lastPeak the first point at or past WIDTH; each stays -Int32.MaxValue
		/// when there is none.
		/// </summary>
		private int firstPeakFrequency = 0;
		private int firstPeakAmplitude = 0;
		private int lastPeakFrequency = 0;
		private int lastPeakAmplitude = 0;
		
		private bool silentMode;

	    // holder for saving image
	    private string m_strFilePath = "";

		/// <summary>
		/// InitBlock comes first so the arrays exist even when initialize returns early for lack of
		/// an application.
		/// </summary>
		private PSPlotModel()
		{
			InitBlock();
			initialize();
		}
		/// <summary>
		/// Order matters: setPlotData loads the raw min/max that setRanges pads, setRanges ends by
		/// computing the scales, and convertPlotData needs those scales. updateUnits needs
		/// resultUnits from setPlotData.
		/// </summary>
		public virtual void execute()
		{
			zoomCount = 0; // back to normal display. Zoom in is zero
			setPlotData();
			setRanges();
			updateUnits();
			convertPlotData();
			updatePlot();
		}
		public virtual void  updatePlot()
		{
			PWRPropertyChangedEventArgs beltaraEvent = new PWRPropertyChangedEventArgs(PSPropertyNames_Fields.UPDATE_PLOT);
			OnPropertyChange(beltaraEvent);
		}

		public event PWRPropertyChangedEventHandler PropertyChange;
		
		/// <summary>
		/// Raised only when at least one handler is subscribed.
		/// </summary>
		protected virtual void OnPropertyChange(PWRPropertyChangedEventArgs e)
		{
			if (PropertyChange != null)
				PropertyChange(this, e);
		}
		
		/// <summary> This method sets up the units of the result.
		/// 
		/// </summary>
		public virtual void  updateUnits()
		{
			/// <summary> The spectralAnalysisResult class methods return the values that is normaized to V or A.
			/// Amplitude unit will be V or A. While the actual values would be KV or KA.
			/// </summary>
			if (verticalScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG))
			{
				yunits = PSPlotConstants_Fields.Y_DB_UNIT;
				yTableUnits = PSPlotConstants_Fields.Y_TABLE_DB_UNIT;
			}
			else if (verticalScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBm))
			{
				yunits = PSPlotConstants_Fields.Y_DBM_UNIT;
				yTableUnits = PSPlotConstants_Fields.Y_TABLE_DBM_UNIT;
			}
			else if (verticalScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG_dBu))
			{
				yunits = PSPlotConstants_Fields.Y_DBU_UNIT;
				yTableUnits = PSPlotConstants_Fields.Y_TABLE_DBU_UNIT;
			}
			else if (verticalScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_PEAK))
			{
				// Linear scales pick units by resultUnits. Any other result unit, or a vertical
				// scale matching none of the five cases, leaves yunits and yTableUnits as they
				// were.
				if (resultUnits.Equals(SpectralAnalysisResultsInterface_Fields.UNITS_VOLTS))
				{
					yunits = PSPlotConstants_Fields.Y_V_PEAK_UNIT;
					yTableUnits = PSPlotConstants_Fields.Y_V_TABLE_UNIT;
				}
				else if (resultUnits.Equals(SpectralAnalysisResultsInterface_Fields.UNITS_AMPERES))
				{
					yunits = PSPlotConstants_Fields.Y_A_PEAK_UNIT;
					yTableUnits = PSPlotConstants_Fields.Y_A_TABLE_UNIT;
				}
			}
			else if (verticalScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_RMS))
			{
				if (resultUnits.Equals(SpectralAnalysisResultsInterface_Fields.UNITS_VOLTS))
				{
					yunits = PSPlotConstants_Fields.Y_V_RMS_UNIT;
					yTableUnits = PSPlotConstants_Fields.Y_V_TABLE_UNIT;
				}
				else if (resultUnits.Equals(SpectralAnalysisResultsInterface_Fields.UNITS_AMPERES))
				{
					yunits = PSPlotConstants_Fields.Y_A_RMS_UNIT;
					yTableUnits = PSPlotConstants_Fields.Y_A_TABLE_UNIT;
				}
			}
		}
		
		private void  setPlotData()
		{
			// Assigned before any read so that the ranges and arrays read below come after the
			// results object holds the current vertical scale.
			spar.SpectralAnalysisAmplitudeScale = verticalScale;
			
			minAmplitude = spar.SpectralAnalysisAmplitudeMin;
			maxAmplitude = spar.SpectralAnalysisAmplitudeMax;
			minFrequency = spar.SpectralAnalysisFrequencyMin;
			maxFrequency = spar.SpectralAnalysisFrequencyMax;
			
			amplitudeArray = spar.SpectralAnalysisAmplitudeArray;
			frequencyArray = spar.SpectralAnalysisFrequencyArray;
			markerAmplitudeArray = spar.SpectralAnalysisMarkerAmplitudeArray;
			markerFrequencyArray = spar.SpectralAnalysisMarkerFrequencyArray;
			peaksArray = spar.SpectralAnalysisPeakArray;
			resultUnits = spar.SpectralAnalysisResultUnits;
		}
		
		/// <summary>
		/// Turns the zoom rectangle from pixel coordinates back into data values, using the scales
		/// of the view being zoomed.
		/// </summary>
		private void  setZoomInPlotData()
		{
			if (horizontalScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG))
			{
				// Max is assigned before min because both lines read the old minFrequency. In the
				// log case the result is 10 raised to the computed value.
				maxFrequency = System.Math.Pow(10, (xYZoomData.X2) * hScale + minFrequency);
				minFrequency = System.Math.Pow(10, (xYZoomData.X1) * hScale + minFrequency);
			}
			else
			{
				// Example: minFrequency 0, hScale 10, X1 20, X2 50 give a new range of 200 to 500.
				maxFrequency = (xYZoomData.X2) * hScale + minFrequency;
				minFrequency = (xYZoomData.X1) * hScale + minFrequency;
			}
			
			// Y values are screen rows counted from the top, hence HEIGHT minus Y: Y1 = 0 maps
			// back to HEIGHT * vScale + minAmplitude, the old maximum. Max again comes first so
			// both lines use the old minimum.
			maxAmplitude = (PSPlotConstants_Fields.HEIGHT - xYZoomData.Y1) * vScale + minAmplitude;
			minAmplitude = (PSPlotConstants_Fields.HEIGHT - xYZoomData.Y2) * vScale + minAmplitude;
		}
		
		/// To convert the amplitude data and frequency data in to a set
		/// of X and Y points that can be plotted.
		///
		public virtual void  convertPlotData()
		{
			// Every column starts empty and the neighbour-point trackers are cleared, so points
			// from an earlier pass or zoom do not persist.
			resetPlotArrays();
			
			int indexX = 0, indexY = 0;
			int halfScreenIndexX = 0, halfScreenIndexY = 0;
			double freq = 0;
			
			// Needs amplitudeArray loaded by setPlotData. If frequencyArray is null, getFrequency
			// returns 0 and every point is skipped.
			for (int i = 0; i < amplitudeArray.Length; i++)
			{
				freq = getFrequency(i);
				// Only look at the positive frequency portion of the spectrum
				if ((freq > 0.0) && (amplitudeArray[i] < Zalrotor.Scope.Applications.PWR.meas.SpectralAnalysisAlgorithm.LOG_NEG_ZERO))
				{
					// Example: minFrequency 0, hScale 10, frequency 255 give column 25. Amplitude
					// -40 with minAmplitude -100 and vScale 0.5 gives row 120.
					indexX = (int) ((freq - minFrequency) / hScale);
					indexY = (int) ((amplitudeArray[i] - minAmplitude) / vScale);
					
					// Overwritten for each point left of the plot, so it ends holding the last
					// such point in array order.
					if (indexX < 0)
					{
						firstPeakFrequency = indexX;
						firstPeakAmplitude = indexY;
					}
					// The guard keeps only the first point at or past the right edge.
					if ((indexX >= PSPlotConstants_Fields.WIDTH) && (lastPeakFrequency == - System.Int32.MaxValue))
					{
						lastPeakFrequency = indexX;
						lastPeakAmplitude = indexY;
					}
					if ((indexX >= 0) && (indexX < PSPlotConstants_Fields.WIDTH))
					{
						// Several points can land in one column; the column keeps the highest row,
						// so the peak shows.
						if (indexY > yPlotArray[indexX])
						{
							yPlotArray[indexX] = indexY;
						}
						// End of real Spectral Plot Values
						
						halfScreenIndexY = indexY / 3;
						// The small plot divides the full-screen bins by 3, so column 25 and row
						// 120 become column 8 and row 40.
						halfScreenIndexX = indexX / 3;
						
						if (halfScreenIndexY > yHalfScreenPlotArray[halfScreenIndexX])
						{
							yHalfScreenPlotArray[halfScreenIndexX] = halfScreenIndexY;
						}
						// Do the math for half screen values.
					}
				}
			}
		}
		/// <summary> This method basically finds the max and min amplitude to fit into the plot
		/// 
		/// </summary>
		private void  setRanges()
		{
			/// <summary> Implemented for the log function to get to a reasonable maximum and
			/// minimum range.
			/// </summary>
			if (horizontalScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG))
			{
				//// getLogValue() is meant for scale that spans in multitude of 10 - used with log plots.
				maxFrequency = (System.Math.Ceiling(getLogValue(maxFrequency)));
				// Log frequency bounds are widened to whole decades, e.g. 250 to 25000 becomes 2.4
				// to 4.4 and then 2 to 5. From here on, frequencies are in decades.
				minFrequency = (System.Math.Floor(getLogValue(minFrequency)));
			}
			double realMinAmplitude;
			/// Set maximum and minimum amplitudes so it will fit inside the plot
			if (verticalScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_PEAK) || verticalScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_RMS))
			{
				// This is for eliminating the floor and ceiling from the plot.
				// The division by 20 (in the LOG mode) has no significance in the linear scale (either LINEAR_PEAK or LINEAR_RMS).
				double extraValue = 0.1 * (maxAmplitude - minAmplitude);
				// Pads 10% of the span on each side, e.g. 0 to 2 becomes -0.2 to 2.2. Equal min
				// and max get no padding.
				maxAmplitude += extraValue;
				realMinAmplitude = minAmplitude - extraValue;
			}
			else
			{
				// Adds about +0.83 dB above and -0.92 dB below, then rounds outward to multiples
				// of 20. Example: max -3 becomes -2.17 and then 0; min -175 becomes -175.92 and
				// then -180.
				maxAmplitude = (getLogValue(1.1) * 20) + maxAmplitude;
				realMinAmplitude = (getLogValue(0.9) * 20) + minAmplitude;
				/// Added to make the B-Gnd to -180 dB only and not to -175 dBV.
				maxAmplitude = ((System.Math.Ceiling(maxAmplitude / 20))) * 20;
				realMinAmplitude = ((System.Math.Floor(realMinAmplitude / 20))) * 20;
			}
			// minAmplitude is replaced only here so that both branches can compute the padded
			// minimum before it is stored.
			minAmplitude = realMinAmplitude;
			setScaleAndBaseline();
		}
		
		
		private void  setScaleAndBaseline()
		{
			// If max equals min, this is 0 and later divisions by it give infinities.
			vScale = (maxAmplitude - minAmplitude) / PSPlotConstants_Fields.HEIGHT;
			vHalfScreenScale = (maxAmplitude - minAmplitude) / (PSPlotConstants_Fields.HALF_SCREEN_HEIGHT);
			
			// Uses the results' unpadded minimum, so the baseline sits above row 0 by the padding.
			baseline = (int) ((spar.SpectralAnalysisAmplitudeMin - minAmplitude) / vScale);
			halfScreenBaseline = (int) ((spar.SpectralAnalysisAmplitudeMin - minAmplitude) / (vHalfScreenScale));
			
			//Scale for the frequency
			hScale = (maxFrequency - minFrequency) / (PSPlotConstants_Fields.WIDTH);
			// Unlike hScale, this is pixels per frequency unit, not units per pixel.
			hHalfScreenScale = (PSPlotConstants_Fields.HALF_SCREEN_WIDTH) / (maxFrequency - minFrequency);
		}
		
		private void  InitBlock()
		{
			yHalfScreenPlotArray = new int[PSPlotConstants_Fields.HALF_SCREEN_WIDTH];
			xHalfScreenPlotArray = new int[PSPlotConstants_Fields.HALF_SCREEN_WIDTH];
			yPlotArray = new int[PSPlotConstants_Fields.WIDTH];
			xPlotArray = new int[PSPlotConstants_Fields.WIDTH];
			markerPlotIndex = new int[2];
			// Default so updateUnits has a result unit to compare before any data is loaded.
			resultUnits = SpectralAnalysisResultsInterface_Fields.UNITS_VOLTS;
		}
		
		public virtual void  initialize()
		{
			// Without the application object it returns early. In that case the scales stay empty
			// strings, and xYZoomData and zoomStack stay null.
			if (!(null == Zalrotor.Scope.Applications.PWR.PWR2App.Application))
			{
				spar = Zalrotor.Scope.Applications.PWR.PWR2App.Application.ResultController.SpectralAnalysisResultsInterface;
			}
			else
			{
				return ;
			}
			
			verticalScale = SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_PEAK;
			// This is not SCALE_LOG, and horizontalScale has no setter, so the frequency axis is
			// binned linearly.
			horizontalScale = SpectralAnalysisResultsInterface_Fields.SCALE_LINEAR_PEAK;
			
			plotTitle = PSPlotConstants_Fields.TITLE;
			ylabel = PSPlotConstants_Fields.Y_LABEL;
			xlabel = PSPlotConstants_Fields.X_LABEL;
			xunits = PSPlotConstants_Fields.X_UNIT;
			xTableUnits = PSPlotConstants_Fields.X_TABLE_UNIT;
			xYZoomData = new PSPointsData();
			zoomStack = new System.Collections.Stack();
		}
		
		public virtual void  showPlot()
		{
		}
		
		public static double getLogValue(double value_Renamed)
		{
			// Inputs of zero or below give -Infinity or NaN, following Math.Log.
			return System.Math.Log(value_Renamed) * LOG_CONVERSION_FACTOR;
		}
		
		/// <summary> Reset all the plot arrays (x,Y, xhalf, yhalf) to the default values
		/// 
		/// </summary>
		protected internal virtual void  resetPlotArrays()
		{
			int i = 0;
			for (; i < (PSPlotConstants_Fields.WIDTH); i++)
			{
				xPlotArray[i] = i;
				// -Int32.MaxValue marks an empty column so any real bin wins convertPlotData's
				// greater-than test.
				yPlotArray[i] = - System.Int32.MaxValue;
			}
			i = 0;
			for (; i < PSPlotConstants_Fields.HALF_SCREEN_WIDTH; i++)
			{
				xHalfScreenPlotArray[i] = i;
				yHalfScreenPlotArray[i] = - System.Int32.MaxValue;
			}
			firstPeakFrequency = - System.Int32.MaxValue;
			firstPeakAmplitude = - System.Int32.MaxValue;
			// Must be reset here: convertPlotData records lastPeak only while it still holds this
			// value.
			lastPeakFrequency = - System.Int32.MaxValue;
			lastPeakAmplitude = - System.Int32.MaxValue;
		}
		
		/// <summary> This method should be called when the 'next marker' button is clicked.
		/// 
		/// 
		/// </summary>
		public virtual void  nextMarker()
		{
			// Clamps at the last marker: with 3 markers, index 2 becomes 3 and then 2 again. With
			// no marker data the index ends at -1.
			markerIndex++;
			if (!(markerIndex < MarkerArrayLength))
			{
				markerIndex = MarkerArrayLength - 1;
				if (!(MarkerArrayLength > 0))
				{
					markerIndex = - 1;
				}
			}
			PWRPropertyChangedEventArgs beltaraEvent = new PWRPropertyChangedEventArgs(PSPropertyNames_Fields.CHANGE_MARKER);
			OnPropertyChange(beltaraEvent);
		}
		
		/// <summary> This method should be called when the 'previous marker' button is clicked
		/// 
		/// </summary>
		public virtual void  previousMarker()
		{
			// Clamps at 0 even when there are no markers, so the index can be 0 while the marker
			// arrays are empty.
			markerIndex--;
			if (markerIndex < 0)
			{
				markerIndex = 0;
			}
			PWRPropertyChangedEventArgs beltaraEvent = new PWRPropertyChangedEventArgs(PSPropertyNames_Fields.CHANGE_MARKER);
			OnPropertyChange(beltaraEvent);
		}

	    // added for image retrieval
        public string ImagePath
	    {
	        set
	        {
	            m_strFilePath = value;
	        }
            get
            {
                return m_strFilePath;
            }
	    }
	    
		/// <summary> This method should be called when the 'save snapshot' button is clicked.
		/// 
		/// </summary>
		public virtual void  saveImage(System.String newPath)
	    {
	        // Only stores the path, in the same field ImagePath uses; no event is raised.
	        m_strFilePath = newPath;
		}
		
		/// <summary> This method should be called when the zoom in button is clicked
		/// 
		/// </summary>
		public virtual void  zoomInPlot()
		{
			// The count is raised first and undone past MAX_ZOOM_COUNT. Otherwise the current
			// ranges are pushed before xYZoomData, which must already hold the selection in
			// pixels, replaces them.
			zoomCount++;
			if (zoomCount > MAX_ZOOM_COUNT)
			{
				zoomCount--;
			}
			else
			{
				double[] zoomData = new double[4];
				zoomData[0] = minFrequency;
				zoomData[1] = maxFrequency;
				zoomData[2] = maxAmplitude;
				zoomData[3] = minAmplitude;
				
				SupportClass.StackPush(zoomStack, zoomData);
				
				setZoomInPlotData();
				setScaleAndBaseline();
				convertPlotData();
				updatePlot();
			}
		}
		
		/// <summary> This method should be called when the zoom out button is clicked
		/// 
		/// </summary>
		public virtual void  zoomOutPlot()
		{
			// At count 0 nothing is popped, which keeps Pop off an empty stack.
			zoomCount--;
			if (zoomCount < 0)
			{
				zoomCount = 0;
			}
			else
			{
				// Read in the same element order zoomInPlot stored, restoring the ranges and then
				// recomputing scales from them.
				double[] zoomData = (double[]) zoomStack.Pop();
				minFrequency = zoomData[0];
				maxFrequency = zoomData[1];
				maxAmplitude = zoomData[2];
				minAmplitude = zoomData[3];
				
				setScaleAndBaseline();
				convertPlotData();
				updatePlot();
			}
		}
		private double getFrequency(int i)
		{
			if (null == frequencyArray)
			{
				return 0;
			}
			
			if (horizontalScale.Equals(SpectralAnalysisResultsInterface_Fields.SCALE_LOG))
			{
				// On a log axis this returns log10 so points match the decade ranges set in
				// setRanges.
				return getLogValue(frequencyArray[i]);
			}
			else
			{
				return frequencyArray[i];
			}
		}
		
		/// <summary> This method should be called then the plot changes
		/// 
		/// </summary>
		public virtual void  resetMarker()
		{
			// Decides by the amplitude array, not the marker arrays. A null array leaves
			// markerIndex unchanged.
			if (amplitudeArray != null)
			{
				if (amplitudeArray.Length > 0)
				{
					markerIndex = 0;
				}
				else
				{
					markerIndex = - 1;
				}
			}
		}
	}
}
