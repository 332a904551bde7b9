namespace Zalrotor.Scope.Applications.PWR.XYplots.Mask
{
	using System;


	/// <summary> Controller class of the XY Mask </summary>
	public class XYMaskController
	{
		/// <summary>
		/// The model is created once in the constructor and never replaced.
		/// </summary>
		virtual public XYMaskModel XyMaskModel
		{
			get
			{
				return xyMaskModel;
			}
		}
		virtual public System.String XLabel
		{
			// The label values are discarded.
			set
			{
			}
			
		}
		virtual public System.String YLabel
		{
			set
			{
			}
			
		}
		private XYMaskModel xyMaskModel;
        
		/// <summary> Constructor
		/// </summary>
		public XYMaskController()
		{
			initialize();
		}
		
		private void  initialize()
		{
			xyMaskModel = new XYMaskModel();
		}
        
        
		[STAThread]
		public static void  Main(System.String[] args)
		{
			// The model is created and then discarded.
			XYMaskModel xyMaskModel = new XYMaskModel();
		}
		
		/// <summary> not used in this verison
		/// </summary>
		public virtual void  showMaskEditor()
		{
		}
		
		/// <summary> not used in this verison
		/// </summary>
		public virtual void  hideMaskEditor()
		{
		}
	}
}
