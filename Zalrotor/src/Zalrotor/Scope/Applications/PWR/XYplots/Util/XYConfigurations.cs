namespace Zalrotor.Scope.Applications.PWR.XYplots.Util
{
	using System;
	using XYPlotModel = Zalrotor.Scope.Applications.PWR.XYplots.XYPlotModel;


	/// <summary> This class will perform all the actions involved in the configuration of the XYPlot
	/// application. Storing and retrieving setup will be all managed in this class.
	/// </summary>
	public partial class XYConfigurations
	{
		/// <summary> The Dot Join value of the application
		/// </summary>
		virtual public bool DotJoin
		{
			get
			{
				System.String joinFlag = (System.String) settingFileContents[(System.Object) XYPlotAppConfigConstants_Fields.DOT_CONNECT_KEY];
				bool joinOn = false;
				// A missing key, or any value other than exactly "true", reads as false.
				if ((joinFlag != null) && "true".Equals(joinFlag))
				{
					joinOn = true;
				}
				return joinOn;
			}
			
			set
			{
				if (true == value)
				{
					settingFileContents[(System.Object) XYPlotAppConfigConstants_Fields.DOT_CONNECT_KEY] = "true";
				}
				else
				{
					settingFileContents[(System.Object) XYPlotAppConfigConstants_Fields.DOT_CONNECT_KEY] = "false";
				}
			}
			
		}
		/// <summary> The Graph Type in the configurations HashTable, this hash table
		/// will contain all configuration elements that are to be stored to the disk.
		/// </summary>
		virtual public System.String GraphType
		{
			get
			{
				System.String graphTypeObj = (System.String) settingFileContents[(System.Object) XYPlotAppConfigConstants_Fields.GRAPH_TYPE_KEY];
				return graphTypeObj;
			}
			
			set
			{
				settingFileContents[(System.Object) XYPlotAppConfigConstants_Fields.GRAPH_TYPE_KEY] = value;
			}
			
		}
		
		/// <summary> The configurations HashTable.
		/// </summary>
		virtual public System.Collections.Hashtable SettingFileContents
		{
			get
			{
				return settingFileContents;
			}
			
			// The table is swapped by reference; later changes through either holder affect the
			// other.
			set
			{
				settingFileContents = value;
			}
			
		}
		protected internal bool retVal = true;
		/// <summary>
		/// Two builders are created, but nothing in this class uses them.
		/// </summary>
		protected internal System.Text.StringBuilder[] buffers = new System.Text.StringBuilder[2];
		
		protected internal System.Collections.ArrayList listeners;
		
		//set empty hash to a default hash table
		private System.Collections.Hashtable settingFileContents = new System.Collections.Hashtable();
		
		/// <summary> Constructor
		/// 
		/// </summary>
		public XYConfigurations()
		{
			listeners = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			buffers[0] = new System.Text.StringBuilder();
			buffers[1] = new System.Text.StringBuilder();
		}
		
		public virtual System.Collections.Hashtable getSettingFileContents()
		{
			return settingFileContents;
		}
		
		public virtual void  setSettingFileContents(System.Collections.Hashtable settingFileContents)
		{
			this.settingFileContents = settingFileContents;
		}
		/// <summary> This method will set the Graph Type to the configurations HashTable, this hash table
		/// will contain all configuration elements that are to be stored to the disk.
		/// </summary>
		public virtual void  setGraphType(System.String gType)
		{
			settingFileContents[XYPlotAppConfigConstants_Fields.GRAPH_TYPE_KEY] = gType;
		}
		/// <summary> This method will return the Graph Type by retrieving Graph Type object from the
		/// configurations HashTable.
		/// </summary>
		public virtual System.String getGraphType()
		{
			System.String graphTypeObj = (System.String) settingFileContents[XYPlotAppConfigConstants_Fields.GRAPH_TYPE_KEY];
			return graphTypeObj;
		}
		/// <summary> This method will set the Dot Join value to the application
		/// </summary>
		public virtual void  setDotJoin()
		{
			System.String joinFlag = (System.String) settingFileContents[XYPlotAppConfigConstants_Fields.DOT_CONNECT_KEY];
			if ((joinFlag != null) && "true".Equals(joinFlag))
			{
				// This applies to the shared model instance, not to a model passed in.
				XYPlotModel.getInstance().DotConnect = true;
			}
			else
			{
				XYPlotModel.getInstance().DotConnect = false;
			}
		}
	}
}
