/*
 * Tracks up to MAX_PLOT_SIZE overlay plot files by slot index, plus a queue of recently saved plot
 * paths, and reports each change to subscribers through the PropertyChange event. LoadPlots fills
 * the slots from a path list after ClearData empties them, so listeners first see PROP_CLEAR_PLOT
 * and then PROP_LOAD_PLOT. Once an XYPlotModel is assigned, its SAVE_DATA events feed
 * ValidateRecentQueue, and LoadRecentPlots later reloads the slots from that queue. The slot flag
 * arrays, the two hashtables and PlotSize are shared state that LoadPlots and ClearData rewrite
 * together.
 */
namespace Zalrotor.Scope.Applications.PWR.XYplots
{
    using System;
    using System.Runtime.CompilerServices;
	using Zalrotor.Scope.Applications.PWR.XYplots.Mask;

    public class XYOverlayModel
    {
        /// <summary>
        /// Fixes the length of both bool arrays, so slot indices run from 0 to 9, and is also the
        /// cap on the recent-path queue.
        /// </summary>
        public static readonly int MAX_PLOT_SIZE = 10;
        public static readonly String PROP_CLEAR_PLOT = "PROP_CLEAR_PLOT";
        public static readonly String PROP_LOAD_PLOT = "PROP_LOAD_PLOT";
        public static readonly String PROP_SELECT_PLOT = "PROP_SELECT_PLOT";
        public static readonly String PROP_ENABLE_RECENT = "PROP_ENABLE_RECENT";
        /// <summary>
        /// Multicast delegate behind the PropertyChange event; it is null while nobody is
        /// subscribed.
        /// </summary>
        private PWRPropertyChangedEventHandler al = null;
        /// <summary>
        /// Per-slot flags, indexed like the hashtables. LoadPlots sets both to true for each filled
        /// slot and to false for the rest.
        /// </summary>
        private bool[] m_bExistPlotArray = null;
        private bool[] m_bSelectedPlotArray = null;
        /// <summary>
        /// Both hashtables are keyed on the boxed int slot index. Their values are the full path
        /// and the name part from ExtractFileName.
        /// </summary>
        private System.Collections.Hashtable m_objFileNameHashTable = null;
        private System.Collections.Hashtable m_objFilePathHashTable = null;
        private int m_iPlotSize = 0;
        /// <summary>
        /// Holds saved plot paths oldest first, with no duplicates and at most MAX_PLOT_SIZE
        /// entries.
        /// </summary>
        private System.Collections.Queue m_objRecentQueue = null;
        private XYMaskData m_objLimitsData = null;
        private XYPlotModel m_objXYPlotModel = null;

        public XYOverlayModel()
        {
            Initialize();
        }

        private void Initialize()
        {
            m_bExistPlotArray = new bool[MAX_PLOT_SIZE];
            m_bSelectedPlotArray = new bool[MAX_PLOT_SIZE];
            m_objFileNameHashTable = new System.Collections.Hashtable(MAX_PLOT_SIZE);
            m_objFilePathHashTable = new System.Collections.Hashtable(MAX_PLOT_SIZE);
            m_objRecentQueue = new System.Collections.Queue(MAX_PLOT_SIZE);
            m_objLimitsData = new XYMaskData();
            // The limits start from the constant mask bounds. LimitsData hands out this same
            // object, so callers can change it in place.
            m_objLimitsData.XMin = XYPlotConstants_Fields.MASK_X_MIN;
            m_objLimitsData.XMax = XYPlotConstants_Fields.MASK_X_MAX;
            m_objLimitsData.YMin = XYPlotConstants_Fields.MASK_Y_MIN;
            m_objLimitsData.YMax = XYPlotConstants_Fields.MASK_Y_MAX;
        }
        
        public void SelectPlot(int p_iPlotNumber, bool p_bVisible)
        {
            // p_iPlotNumber must be 0 to MAX_PLOT_SIZE - 1, or the array write throws
            // IndexOutOfRangeException. The slot does not need to hold a file, and the event
            // carries the slot number as its new value.
            m_bSelectedPlotArray[p_iPlotNumber] = p_bVisible;
            PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(PROP_SELECT_PLOT, null, p_iPlotNumber);
            OnPropertyChange(e);
        }

        public void LoadPlots(String[] p_filePaths)
        {
            // ClearData fires PROP_CLEAR_PLOT before the load event. It also resets PlotSize,
            // which the next line sets again.
            ClearData();
            // More than MAX_PLOT_SIZE paths makes the array writes in the loop throw. An empty
            // array leaves every slot empty.
            PlotSize = p_filePaths.Length;            
            for (int i = 0; i < PlotSize; i++)
            {
                m_objFilePathHashTable[i] = p_filePaths[i];
                m_objFileNameHashTable[i] = ExtractFileName(p_filePaths[i]);
                m_bExistPlotArray[i] = true;
                m_bSelectedPlotArray[i] = true;
            }

            // Unused slots get empty strings rather than no entry. After a load, every index from
            // 0 to 9 has a key in both tables, while after ClearData alone none does.
            if (PlotSize < MAX_PLOT_SIZE)
            {
                for (int i = PlotSize; i < MAX_PLOT_SIZE; i++)
                {
                    m_objFilePathHashTable[i] = "";
                    m_objFileNameHashTable[i] = "";
                    m_bExistPlotArray[i] = false;
                    m_bSelectedPlotArray[i] = false;
                }
            }

			PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(PROP_LOAD_PLOT, null, null);
			OnPropertyChange(e);
        }

        private String ExtractFileName(String p_FilePath)
        {
            String obtainedFileName;
            // Only backslash separators count. With none, lastIndexOfSlash is -1 and the name
            // starts at index 0.
            int lastIndexOfSlash = p_FilePath.LastIndexOf("\\");
            int endIndex = 0;

            if (p_FilePath.ToLower().EndsWith(XYPlotConstants_Fields.PLT_EXTENSION))
            {
                // The lookup uses the same lower-cased path as the extension test, so an
                // upper-case extension is found here too.
                endIndex = p_FilePath.ToLower().LastIndexOf(XYPlotConstants_Fields.PLT_EXTENSION);
            }
            else
            {
                endIndex = p_FilePath.Length;
            }

            // Turns endIndex into a length. For "C:\dir\file" with no extension, endIndex is 11
            // and the slash is at 6, so 11 - 6 = 5 and Substring(7, 4) returns "file". When the
            // extension is present, endIndex is where it starts, so it is dropped.
            endIndex -= lastIndexOfSlash;
            obtainedFileName = p_FilePath.Substring(lastIndexOfSlash + 1, endIndex - 1);
            return obtainedFileName;
        }

        public void ClearData()
        {
            // Unlike LoadPlots, this removes every hashtable entry instead of writing empty
            // strings. The recent queue and the limits are left unchanged.
            PlotSize = 0;

            for (int i = 0; i < MAX_PLOT_SIZE; i++)
            {
                m_bExistPlotArray[i] = false;
                m_bSelectedPlotArray[i] = false;
            }
            m_objFilePathHashTable.Clear();
            m_objFileNameHashTable.Clear();
            
			PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(PROP_CLEAR_PLOT, null, null);
			OnPropertyChange(e);
        }
        
        public System.Collections.Hashtable FilePaths
        {
        	get
        	{
        		return m_objFilePathHashTable;
        	}
        }
        
        public System.Collections.Hashtable FileNames
        {
        	get
        	{
        		return m_objFileNameHashTable;
        	}
        }

        public bool[] AvailablePlotArray
        {
            get
            {
                return m_bExistPlotArray;
            }
        }

        public bool[] SelectedPlotArray
        {
            get
            {
                return m_bSelectedPlotArray;
            }
        }

        public int PlotSize
        {
            get
            {
                return m_iPlotSize;
            }
            // A plain store: the slot arrays and hashtables are not touched, which is why
            // LoadPlots and ClearData set this alongside them.
            set
            {
                m_iPlotSize = value;
            }
        }

        public XYMaskData LimitsData
        {
            get
            {
                return m_objLimitsData;
            }
        }

        public XYPlotModel XYPlotModel
        {
            get
            {
                return m_objXYPlotModel;
            }
            set
            {
                // value must be non-null, because it is subscribed to on the next line. From then
                // on, saves on that model reach ValidateRecentQueue.
                m_objXYPlotModel = value;
                m_objXYPlotModel.PropertyChange +=
                    new PWRPropertyChangedEventHandler(XYPlotModel_PropertyChange);
            }
        }

        private void XYPlotModel_PropertyChange(Object sender, PWRPropertyChangedEventArgs e)
        {
            String propName = e.PropertyName;
            // Only SAVE_DATA events are handled; for them, NewValue is read as the saved path
            // string.
            if (propName.Equals(XYPlotModel.SAVE_DATA))
            {
                ValidateRecentQueue(e);
            }
        }

        public void LoadRecentPlots()
        {
            // ToArray lists the queue oldest first, so slot 0 receives the oldest recent path.
            Object[] tmpArray = m_objRecentQueue.ToArray();
            // This PlotSize only sizes the string array. LoadPlots resets it through ClearData and
            // sets it again from the array length. CopyTo casts each element to String, which
            // holds because only path strings are ever enqueued.
            PlotSize = tmpArray.Length;

            String[] tmpPlotArray = new String[PlotSize];
            tmpArray.CopyTo(tmpPlotArray, 0);
            LoadPlots(tmpPlotArray);
        }

        private void ValidateRecentQueue(PWRPropertyChangedEventArgs e)
        {
            String tmpPath = (String)e.NewValue;
            // Paths without the plot extension, or already queued, are ignored. The duplicate
            // check compares strings exactly, so it is case-sensitive.
            if (tmpPath.ToLower().EndsWith(XYPlotConstants_Fields.PLT_EXTENSION))
            {
                if (!m_objRecentQueue.Contains(tmpPath))
                {
                    // Drops the oldest paths until there is room. At the cap of 10, one dequeue
                    // and one enqueue keep the count at 10, so an eleventh distinct path evicts
                    // the first.
                    while (m_objRecentQueue.Count >= MAX_PLOT_SIZE)
                    {
                        m_objRecentQueue.Dequeue();
                    }
                    m_objRecentQueue.Enqueue(tmpPath);
                    // Nothing here empties the queue, and the trim always leaves at least nine
                    // entries. A count of 1 therefore occurs only after the first saved path, so
                    // PROP_ENABLE_RECENT fires once.
                    if (m_objRecentQueue.Count == 1)
                    {
                        PWRPropertyChangedEventArgs evt = new PWRPropertyChangedEventArgs(PROP_ENABLE_RECENT, null, null);
                        OnPropertyChange(evt);
                    }
                }
            }
        }
        
	   public event PWRPropertyChangedEventHandler PropertyChange
	   {
	      // The synchronized add and remove lock on this instance, so concurrent subscribe calls
	      // do not lose handlers.
	      [MethodImpl(MethodImplOptions.Synchronized)]
	      add
	      {
	         al += value;
	      }
	      [MethodImpl(MethodImplOptions.Synchronized)]
	      remove
	      {
	         al -= value;
	      }
	   }
	   protected virtual void OnPropertyChange(PWRPropertyChangedEventArgs e)
	   {
	      // Handlers run on the calling thread; with no subscribers the event is simply dropped.
	      if (al != null)
	      {
	         al(this, e);
	      }
	    }
    }
}
