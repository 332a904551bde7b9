namespace Zalrotor.Scope.Applications.PWR.XYplots.Util
{
	/// <summary>
	/// Keys of the XY plot settings kept in XYConfigurations' settings table.
	/// </summary>
	public struct XYPlotAppConfigConstants_Fields
	{
		public readonly static System.String DOT_CONNECT_KEY = "DotConnect";
		public readonly static System.String GRAPH_TYPE_KEY = "GraphType";
	}
}
