namespace Zalrotor.Scope.Applications.PWR.XYplots
{
	using System;
    using Zalrotor.Scope.Applications.PWR.XYplots.Mask;
    using Zalrotor.Scope.Applications.PWR.XYplots.Util;

	/// <summary> The Controller component of the XY Plot Application </summary>
	public class XYPlotController
	{
		virtual public XYPlotModel XYPlotModel
		{
			get
			{
				return xYPlotModel;
			}
		}
		virtual public Zalrotor.Scope.Applications.PWR.XYplots.Mask.XYMaskController XYMaskController
		{
			get
			{
				return xYMaskController;
			}
		}
		private XYPlotModel xYPlotModel;
		private Zalrotor.Scope.Applications.PWR.XYplots.Mask.XYMaskController xYMaskController;
		private Zalrotor.Scope.Applications.PWR.XYplots.Util.XYConfigurations xYConfigurations;
		
		/// <summary>  Initializes the XYPlotController class
		/// </summary>
		/// <param name="recLength">maximum regular record length
		/// </param>
		public XYPlotController(int recLength)
		{
			initialize(recLength);
		}
		
		/// <summary> initializes all the components 
		/// </summary>
		private void  initialize(int recLength)
		{
			// The model is created first because the mask controller and configurations are
			// attached to it below.
			xYPlotModel = new XYPlotModel(recLength);
			try
			{
			}
			catch (System.Exception e)
			{
				SupportClass.WriteStackTrace(e, Console.Error);
			}
			
			xYMaskController = new Zalrotor.Scope.Applications.PWR.XYplots.Mask.XYMaskController();
			xYConfigurations = new Zalrotor.Scope.Applications.PWR.XYplots.Util.XYConfigurations();
			xYPlotModel.XYMaskController = xYMaskController;
			xYPlotModel.XYConfigurations = xYConfigurations;
		}
		
		/// <summary> Updates the Plots based on the user choices
		/// </summary>
		public virtual void  updatePlot()
		{
			
			// The flags are cleared first so the model converts and plots every record again
			// rather than reusing earlier results.
			resetConversionFlags();
			xYPlotModel.updatePlot();
		}
		
		/// <summary> Resets all the conversion flags, so that all the record will 
		/// convert and plot
		/// </summary>
		private void  resetConversionFlags()
		{
			// Both the linear and the log plot are reset, whichever one is currently shown.
			xYPlotModel.ConversionDone = false;
			xYPlotModel.XYLinearPlot.DotConnectConversionDone = false;
			xYPlotModel.XYLogPlot.DotConnectConversionDone = false;
			xYPlotModel.XYLinearPlot.PlottingDone = false;
			xYPlotModel.XYLogPlot.PlottingDone = false;
		}
		
		
		/// <summary> updates the plot by calling the Models method of updating the plot
		/// </summary>
		public virtual void  updatePlot(bool isLogScale, bool isDotConnect, bool isFullScreen)
		{
			
			resetConversionFlags();
			// Cursor data is cleared before the redraw because the scale or display mode may have
			// changed.
			this.XYPlotModel.resetCursorData();
			xYPlotModel.updatePlot(isLogScale, isDotConnect, isFullScreen);
		}
		
		/// <summary> shows up mask editor
		/// </summary>
		public virtual void  showMaskEditor()
		{
			xYMaskController.showMaskEditor();
		}
		
		/// <summary> not used
		/// </summary>
		public virtual void  validateUI()
		{
		}
		
		/// <summary> not used
		/// </summary>
		public virtual void  showOverlayFrame()
		{
		}
		
		/// <summary> not used
		/// </summary>
		public virtual void  hideOverlayFrame()
		{
		}
		
		/// <summary> not used
		/// </summary>
		public virtual void  stopButtonRequired(bool reqd)
		{
		}
		
		/// <summary> not used
		/// </summary>
		public virtual void  readyToStart()
		{
		}
		
		/// <summary> not used
		/// </summary>
		public virtual void  readyToStop(bool state)
		{
		}
		
		/// <summary> not used
		/// </summary>
		public virtual void  updateTwoCursorResult()
		{
		}
	}
}
