namespace Zalrotor.Scope.Applications.PWR.cam
{
	using System;
	
	using beltara.tds.proxies;
	using Zalrotor.Scope.Applications.PWR.interfaces.cam;
	using Zalrotor.Scope.Applications.PWR.interfaces.constants;
	using beltara.apps.dso.proxies;
	
	/// <summary> This class implements the underlying execution engine for CAM.  
	/// 
	/// </summary>
	public sealed class CAMController : CAMExecuteInterface, CAMInputsInterface, CAMResultsInterface
	{

		/// <summary>
		/// Test will use this. Set it using test code 
		/// Note that these properties are temporary these are required for the unit testNot to be used
		/// </summary>
		public double CursorMaxPosition
		{
			get
			{
				return cursorMaxPosition;
			}
			
			set
			{
				cursorMaxPosition = value;
			}
			
		}
		/// <summary>
		/// Test will use this. Set it using test code.
		/// Note that these properties are temporary these are required for the unit testNot to be used
		/// </summary>
		public double CursorMinPosition
		{
			get
			{
				return cursorMinPosition;
			}
			
			set
			{
				cursorMinPosition = value;
			}
			
		}

		/// <summary>Get cursor position for cursor one.</summary>
		/// <returns> The <code>double</code> position for cursor one
		/// 
		/// </returns>
		public double CursorPositionOne
		{
			get
			{
				
				// A return of 0 means no cursor kind has been chosen yet, so none of the cases
				// below matched.
				double position = 0; //To notify no change in position
				// The case numbers are the HBARS_TIME..VBARS_DATA_INDEX constants. Data index (7)
				// reads the time position of Vbar 1, not a data index.
				switch (getCursorToBeAssociated())
				{
					
					case 1:  position = aCursorProxy.HbarsPosition1;
						break;
					
					case 2:  position = aCursorProxy.HbarsPosition1AsPercent;
						break;
					
					case 3: 
					case 7:  position = aCursorProxy.VbarsPosition1;
						break;
					
					case 4:  position = aCursorProxy.VbarsPosition1AsPercent;
						break;
					
					case 5:  position = aCursorProxy.PairedPosition1;
						break;
					
					case 6:  position = aCursorProxy.PairedPosition1AsPercent;
						break;
					}
				return position; //To notify no change in position
			}
			
		}

		/// <summary>Get cursor position for cursor two.</summary>
		/// <returns> The <code>double</code> position for cursor two
		/// 
		/// </returns>
		public double CursorPositionTwo
		{
			get
			{
				double position = 0;
				// The case numbers match those in CursorPositionOne. Case 7 again returns a time
				// value rather than a data index.
				switch (getCursorToBeAssociated())
				{
					
					case 1:  position = aCursorProxy.HbarsPosition2;
						break;
					
					case 2:  position = aCursorProxy.HbarsPosition2AsPercent;
						break;
					
					case 3: 
					case 7:  position = aCursorProxy.VbarsPosition2;
						break;
					
					case 4:  position = aCursorProxy.VbarsPosition2AsPercent;
						break;
					
					case 5:  position = aCursorProxy.PairedPosition2;
						break;
					
					case 6:  position = aCursorProxy.PairedPosition2AsPercent;
						break;
					}
				return position;
			}
			
		}
		
		/// <summary>Gets the name of the presently selected cursor before the current configuration.
		/// </summary>
		/// <returns> 	CURSOR_NAME_ONE for Cursor 1 and
		/// CURSOR_NAME_TWO for Cursor 2.
		/// 
		/// </returns>
		public string SelectedCursorName
		{
			get
			{
				return cursorName;
			}
			
		}
		
		/// <summary>Get the current configured zoom factor.
		/// </summary>
		/// <returns> 	<code>int</code> zoom factor
		/// 
		/// </returns>
		public int ZoomFactor
		{
			get
			{
				return zoomFactor;
			}
			
			set
			{
				zoomFactor = value;
			}
			
		}
		
		// The controller class is singleton. Since the controller class is implementing multiple user interfaces, the static variable used for 
		// storing singleton instance is created only when getCAMController() method is called. This is needed when there are multiple interfaces
		// based singleton classes. If we go with multiple interfaces then there will be multiple instances created.
		public static CAMController aCAMController = null;
		
		/// <summary>This method will return the proxies
		/// 
		/// </summary>
		/// <returns>CAMExecuteInterface
		/// 
		/// </returns>
		public static CAMExecuteInterface CAMExecuteInterface
		{
			get
			{
				return aCAMController;
			}
			
		}
		
		/// <summary>This method will return the proxies
		/// 
		/// </summary>
		/// <returns>CAMInputsInterface
		/// 
		/// </returns>
		public static CAMInputsInterface CAMInputsInterface
		{
			get
			{
				// Each read of this property builds a new controller and replaces the shared
				// instance. The other two static accessors return whatever was built last, or null
				// if this one has never been read.
				aCAMController = new CAMController();
				return aCAMController;
			}
			
		}
		
		/// <summary>This method will return the proxies
		/// 
		/// </summary>
		/// <returns>CAMResultsInterface
		/// 
		/// </returns>
		public static CAMResultsInterface CAMResultsInterface
		{
			get
			{
				return aCAMController;
			}
			
		}
		
		/// <summary>
		/// Variables
		/// </summary>
		internal CursorSystemProxy aCursorProxy;
		internal ZoomSystemProxy aZoomProxy;
		internal WfmpreSystemProxy aWfmpreProxy;
		internal VerticalSystemProxy aVerProxy;
		private int zoomFactor;
		private string cursorType = CAMConstants_Fields.CURSOR_TYPE_HBARS;
		private string cursorMode = CAMConstants_Fields.CURSOR_MODE_INDEPENDENT;
		private string cursorName = CAMConstants_Fields.CURSOR_NAME_ONE;
		private string cursorPositionType = CAMConstants_Fields.CURSOR_POSITION_TIME_STAMP;
		private int numberOfCursors = CAMConstants_Fields.CURSOR_NUM_ONE;
		private string source = "CH1";
		/// <summary>
		/// Holds the cursor kind chosen by setCursorToBeAssociated (1 to 7). It stays 0 until that
		/// runs, and keeps its old value when the type and position type match no branch.
		/// </summary>
		private int temp = 0;
		private double cursorMaxPosition = 0;
		
		private double cursorMinPosition = 0;
		
		/// <summary>
		/// Holds the kind captured on the first association. Later calls reuse it until reset()
		/// clears the first-association flags.
		/// </summary>
		private int cursor = 0;
		private int recordLength = 0;
		/// <summary>The following constants are used in associateCursor function 
		/// </summary>
		private const int HBARS_TIME = 1;
		private const int HBARS_PERCENTAGE = 2;
		private const int VBARS_TIME = 3;
		private const int VBARS_PERCENTAGE = 4;
		private const int PAIRED_TIME = 5;
		private const int PAIRED_PERCENTAGE = 6;
		private const int VBARS_DATA_INDEX = 7;
		
		/// <summary>Need to call this method when client tools/apps is configuring WfmStartStop
		/// on wfmpre system. In scenario like auto set it is mandatory to call this method
		/// 
		/// </summary>
		public bool wfmStartStopSetReq = false;

		/// <summary>Tells what is the present status of WfmStartStopSetReq flag
		/// 
		/// </summary>
		/// <returns> returns boolean
		/// 
		/// </returns>
		public bool WfmStartStopSetReq
		{
			get
			{
				return wfmStartStopSetReq;
			}
			
		}

		/// <summary>Sets the cursors in selected/menu active state.
		/// </summary>
        private string SelectedCursor
		{
			set
			{
                string selectedCursorType = getCursorType();
                if (selectedCursorType.Equals(CAMConstants_Fields.CURSOR_TYPE_HBARS))
                {
                    aCursorProxy.SelectedHbar = cursorName;
                }
                else if (selectedCursorType.Equals(CAMConstants_Fields.CURSOR_TYPE_VBARS))
                {
                    aCursorProxy.SelectedVbar = cursorName;
                }
                else if (selectedCursorType.Equals(CAMConstants_Fields.CURSOR_TYPE_PAIRED))
                {
                    //Do Nothing
                }
                else if (selectedCursorType.Equals(CAMConstants_Fields.CURSOR_TYPE_SPLIT))
                {
                    //Do Nothing
                }
			}
			
		}

		/// <summary>Need to call this method when client tools/apps is configuring WfmStartStop
		/// on wfmpre system. In scenario like auto set it is mandatory to call this method
		/// 
		/// </summary>
		public bool WfmStartStopReq
		{
			set
			{
				wfmStartStopSetReq = value;
			}
		}

		/// <summary>Sets the vertical zoom source one to enable for vertcal zoom.
		/// </summary>
		/// <param name="newVerZoomSource">	The source of the waveform that is of
		/// interest to zoom the vertical portion.
		/// 
		/// </param>
		public string VerticalZoomSourceOne
		{ 
			set
			{
				zoomSourceOne = value;
			}
			
		}
		
		/// <summary>Sets the vertical zoom source three to enable for vertcal zoom.
		/// </summary>
		/// <param name="newVerZoomSource">	The source of the waveform that is of
		/// interest to zoom the vertical portion.
		/// 
		/// </param>
		public string VerticalZoomSourceThree
		{ 
			set
			{
				zoomSourceThree = value;
			}
			
		}
		
		
		/// <summary>Sets the vertical zoom source two to enable for vertcal zoom.
		/// </summary>
		/// <param name="newVerZoomSource">	The source of the waveform that is of
		/// interest to zoom the vertical portion.
		/// 
		/// </param>
		public string VerticalZoomSourceTwo
		{ 
			set
			{
				zoomSourceTwo = value;
			}
			
		}
		
		/// <summary>This property allows the apps to configure the correct number
		/// of divisions applicable for zoom.
		/// 
		/// This particular call is required so that for 8 division case there will be no 
		/// view problem while zooming waveform.
		/// 
		/// Also, this need not to be set from the apps for the default 10 division case.
		/// </summary>
		/// <param name="noOfDiv">
		/// 
		/// </param>
		public int WfmNoOfDiv
		{
			set
			{
				noOfDivs = value;
			}
			
		}
		
		
		/// <summary>To Zoom or not to zoom
		/// 
		/// </summary>
		private bool isFirstAssocCursorOne = true;
		private bool isFirstAssocCursorTwo = true;
		private bool zoomNeeded = false;
		
		/// <summary>Tell what is the present status of ZoomNeeded flag
		/// 
		/// </summary>
		/// <returns> returns boolean
		/// 
		/// </returns>
		public bool ZoomNeeded
		{
			get
			{
				return zoomNeeded;
			}
			
			set
			{
				zoomNeeded = value;
			}
			
		}
		
		
		/// <summary> Private variables
		/// </summary>
		
		private string zoomSourceOne = Constants_Fields.EMPTY_STRING;
		private string zoomSourceTwo = Constants_Fields.EMPTY_STRING;
		private string zoomSourceThree = Constants_Fields.EMPTY_STRING;

		/// <summary>
		/// Only EIGHT_DIVISION changes the zoom position math. Any other value leaves the plain
		/// percentage.
		/// </summary>
		private int noOfDivs = Constants_Fields.TEN_DIVISION;
		
		private bool CursorPositionTypeDataIndex
		{
			
			get
			{
				return false;
			}
			
		}
		
		/// <summary> Constructor
		/// </summary>
		public CAMController()
		{
			initialize();
		}
		
		/// <summary>Tells whether the firm content area is applicable.
		/// </summary>
		/// <returns> boolean
		/// 
		/// </returns>
		public bool isfirmareaapplicable()
		{
			return true;
		}
		
		/// <summary>This function calculates cursor position based on the cursor type passed.
		/// 
		/// The three types of cursor positions are Time, Percentage and Index.
		/// </summary>
		public void associateCursor(double position)
		{
			// The checks and the cursor-kind lookup run only on the first call after construction
			// or reset(). Later calls reuse the cached kind even if the type or mode has changed
			// since.
			if (isFirstAssocCursorOne)
			{
				/*
				 * Need to set full waveform length, otherwise it will set only the record length.
				 */
				if (WfmStartStopSetReq)
				{
					// This runs before the cursor checks, so the data range is widened even when
					// the checks below then throw.
					aWfmpreProxy.DataStart = 0;
					aWfmpreProxy.DataStop = recordLength;
				}
				// Checks for the total number of cursors if cursors are already associated.
				if (getNumberOfCursors() == CAMConstants_Fields.CURSOR_NUM_TWO)
				{
					throw new CAMException("E801");
				}										
				
				// Need to change the number of cursors when cursors are made independent.
				// If cursors are not made independent then it shows an error.
				if (getCursorMode().Equals(CAMConstants_Fields.CURSOR_MODE_TRACK))
				{
					throw new CAMException("E802");
				}				
				
				setCursorToBeAssociated();
				cursor = getCursorToBeAssociated();
			}
			
			// Throws an error if the position lies outside the range of the cursors.
			if (cursor == VBARS_TIME || cursor == PAIRED_TIME)
			{
				// Only time-based Vbars and Paired positions are range checked. The limits are the
				// positions read after the cursors were moved to 0% and 100% in
				// setCursorToBeAssociated.
				if (position < CursorMinPosition || position > CursorMaxPosition)
				{
					throw new CAMException("E803");
				}
			}
			
			setSelectedSourceOn();
			// A kind of 0, left when the type or position type matched nothing, ends in E804.
			switch (cursor)
			{
				
				case HBARS_TIME: 
					// Sets the Hbars cursor position in time value.
					aCursorProxy.SelectedHbarsPosition = position;
					break;
				
				
				case HBARS_PERCENTAGE:  // Sets the Hbars cursor position in percentage.
					aCursorProxy.SelectedHbarsPositionAsPercent = position;
					break;
				
				
				case VBARS_TIME: 
					// Sets the Vbars cursor position in time value.
					aCursorProxy.SelectedVbarsPosition = position;
					break;
				
				
				case VBARS_DATA_INDEX:
					// Sets the Vbars cursor position in data value.
					aCursorProxy.SelectedVbarsPositionAsPercent = getCursorPositionAsPercentage((int) position);
					break;
				
				
				case VBARS_PERCENTAGE:  // Sets the Vbars cursor position in percentage.
					aCursorProxy.SelectedVbarsPositionAsPercent = position;
					break;
				
				
				case PAIRED_TIME: 
					// Sets the Paired cursor position in time value.
					aCursorProxy.PairedPosition1 = position;
					break;
				
				
				case PAIRED_PERCENTAGE:  // Sets the Paired cursor position in percentage.
					aCursorProxy.PairedPosition1AsPercent = position;
					break;
				
				
				default: 
					throw new CAMException("E804");
				}
			
			// Sets the selected cursor type back.
			aCursorProxy.Function = getCursorType();
			
			// The flag is cleared only after the proxy writes succeed. If a write throws, the next
			// call repeats the first-association checks.
			if (isFirstAssocCursorOne == true)
			{
				isFirstAssocCursorOne = false;
			}
			
			#region Zoom Block
			if (ZoomNeeded)
			{
				/*
				* In zoom block we need to make sure that zoom 2 3 and 4 are off        
				*/
				
				setZoomZoomXState("Zoom2", CAMConstants_Fields.CURSOR_STATE_OFF);
				
				setZoomZoomXState("Zoom3", CAMConstants_Fields.CURSOR_STATE_OFF);
				
				setZoomZoomXState("Zoom4", CAMConstants_Fields.CURSOR_STATE_OFF);
				
				// The other zoom windows are turned off before Zoom1 is turned on, so only one
				// zoom view is shown.
				setZoomZoomXState("Zoom1", CAMConstants_Fields.CURSOR_STATE_ON);
				
				/*
				* The point on this zoom window position is placed at the mid point between
				* cursors placed, which will be on the exact position we selected on
				*/
				
				aZoomProxy.HorizontalPosition = getZoomWindowPosition((int) position);
				
				
				// Gets the zoom factor(number of divisions configured for zoom). based on this zoom factor app will show the zoom view in waveform.
				aZoomProxy.HorizontalScale = ZoomFactor;
				
				/*
				* In zoom mode do not need to change the vertical scale of the waveform its s horrible on DPO
				*/
				
				//Need to reset the vertical position for main, mag, and other source
				setVerticalZoomFactorForChannel(getSource(), 1);
				setVerticalZoomPositionForChannel(getSource(), 0);
				
				// Need to assign the vertical zoom source.
				if (!zoomSourceOne.Equals(Constants_Fields.EMPTY_STRING))
				{
					setVerticalZoomFactorForChannel(zoomSourceOne, 1);
					setVerticalZoomPositionForChannel(zoomSourceOne, 0);
				}
				
				if (!zoomSourceTwo.Equals(Constants_Fields.EMPTY_STRING))
				{
					setVerticalZoomFactorForChannel(zoomSourceTwo, 1);
					setVerticalZoomPositionForChannel(zoomSourceTwo, 0);
				}
				
				if (!zoomSourceThree.Equals(Constants_Fields.EMPTY_STRING))
				{
					setVerticalZoomFactorForChannel(zoomSourceThree, 1);
					setVerticalZoomPositionForChannel(zoomSourceThree, 0);
				}
				aZoomProxy.State = "ON";
			}
			
			if (!ZoomNeeded)
			{
                aZoomProxy.State = CAMConstants_Fields.CURSOR_STATE_OFF;
			}
			#endregion Zoom Block
			
		}
		
		/// <summary>This function is introduced to handle paired position 
		/// i.e whenever cursor position key in meas box is edited, this function will be called.
		/// In this function, the "SELECTED:" in the command has to be removed else sytax error will be over
		/// 
		/// </summary>
		/// <param name="cursorOnePosition">cursor position of the first cursor
		/// </param>
		/// <param name="cursorTwoPosition">cursor position of the second cursor
		/// </param>
		public void  associateCursor(double cursorOnePosition, double cursorTwoPosition)
		{
			// This uses its own first-association flag, separate from the single-position
			// overload. It skips the two-cursor and track-mode checks that the single-position
			// overload makes.
			if (isFirstAssocCursorTwo == true)
			{
				setCursorToBeAssociated();
				cursor = getCursorToBeAssociated();
			}
			
			// Sets the source to on.
			setSelectedSourceOn();
			
			switch (cursor)
			{
				
				case HBARS_TIME: 
					// Sets the Hbars cursor position in time value.
					aCursorProxy.HbarsPosition1 = cursorOnePosition;
					aCursorProxy.HbarsPosition2 = cursorTwoPosition;
					break;
				
				
				case HBARS_PERCENTAGE:  // Sets the Hbars cursor position in percentage.
					aCursorProxy.HbarsPosition1AsPercent = cursorOnePosition;
					aCursorProxy.HbarsPosition2AsPercent = cursorTwoPosition;
					break;
				
				
				case VBARS_TIME: 
					// Sets the Vbars cursor position in time value.
					aCursorProxy.VbarsPosition1 = cursorOnePosition;
					aCursorProxy.VbarsPosition2 = cursorTwoPosition;
					break;
				
				
				case VBARS_PERCENTAGE:  // Sets the Vbars cursor position in percentage.
					aCursorProxy.VbarsPosition1AsPercent = cursorOnePosition;
					aCursorProxy.VbarsPosition2AsPercent = cursorTwoPosition;
					break;
				
				
				case PAIRED_TIME: 
					// Sets the Paired cursor position in time value.
					aCursorProxy.PairedPosition1 = cursorOnePosition;
					aCursorProxy.PairedPosition2 = cursorTwoPosition;
					break;
				
				
				
				case PAIRED_PERCENTAGE:  // Sets the Paired cursor position in percentage.
					aCursorProxy.PairedPosition1AsPercent = cursorOnePosition;
					aCursorProxy.PairedPosition2AsPercent = cursorTwoPosition;
					break;
				case VBARS_DATA_INDEX: 
					// VBARS data index.
					aCursorProxy.VbarsPosition1AsPercent = getCursorPositionAsPercentage((int) cursorOnePosition);
					aCursorProxy.VbarsPosition2AsPercent = getCursorPositionAsPercentage((int) cursorTwoPosition);
					break;
				
				
				default: 
					throw new CAMException("E804");
				}
			
			// Sets the selected cursor type back.
			aCursorProxy.Function = getCursorType();
			if (isFirstAssocCursorTwo == true)
			{
				isFirstAssocCursorTwo = false;
			}
			
			#region Zoom Block
			if (ZoomNeeded)
			{
				/*
				* In zoom block we need to make sure that zoom 2 3 and 4 are off        
				*/
				
				setZoomZoomXState("Zoom2", CAMConstants_Fields.CURSOR_STATE_OFF);
				
				setZoomZoomXState("Zoom3", CAMConstants_Fields.CURSOR_STATE_OFF);
				
				setZoomZoomXState("Zoom4", CAMConstants_Fields.CURSOR_STATE_OFF);
				
				setZoomZoomXState("Zoom1", CAMConstants_Fields.CURSOR_STATE_ON);
				
				/*
				* The point on this zoom window position is placed at the mid point between
				* cursors placed, which will be on the exact position we selected on
				*/
				
				double zoomwindowlocation;
				// Zoom centres on the midpoint when two cursors are set. For example, cursors at
				// 200 and 600 centre zoom on index 400.
				if (getNumberOfCursors() == 2)
				{
					zoomwindowlocation = (cursorTwoPosition + cursorOnePosition) / 2;
				}
				else
				{
					zoomwindowlocation = cursorOnePosition;
				}
				aZoomProxy.HorizontalPosition = getZoomWindowPosition((int) zoomwindowlocation);
				
				// Gets the zoom factor(number of divisions configured for zoom). based on this zoom factor app will show the zoom view in waveform.
				aZoomProxy.HorizontalScale = ZoomFactor;
				
				/*
				* In zoom mode do not need to change the vertical scale of the waveform its s horrible on DPO
				*/
				
				//Need to reset the vertical position for main, mag, and other source
				setVerticalZoomFactorForChannel(getSource(), 1);
				setVerticalZoomPositionForChannel(getSource(), 0);
				
				// Need to assign the vertical zoom source.
				if (!zoomSourceOne.Equals(Constants_Fields.EMPTY_STRING))
				{
					setVerticalZoomFactorForChannel(zoomSourceOne, 1);
					setVerticalZoomPositionForChannel(zoomSourceOne, 0);
				}
				
				if (!zoomSourceTwo.Equals(Constants_Fields.EMPTY_STRING))
				{
					setVerticalZoomFactorForChannel(zoomSourceTwo, 1);
					setVerticalZoomPositionForChannel(zoomSourceTwo, 0);
				}
				
				if (!zoomSourceThree.Equals(Constants_Fields.EMPTY_STRING))
				{
					setVerticalZoomFactorForChannel(zoomSourceThree, 1);
					setVerticalZoomPositionForChannel(zoomSourceThree, 0);
				}
                aZoomProxy.State = CAMConstants_Fields.CURSOR_STATE_ON;
			}
			
			if (!ZoomNeeded)
			{
                aZoomProxy.State = "OFF";
			}
			#endregion Zoom Block
		}
		
		/// <summary>This function is used to get the cursor attributes from the controller class.
		/// 
		/// </summary>
		/// <returns> cursor attributes
		/// 
		/// </returns>
		public CAMController getCAMController()
		{
			return aCAMController;
		}

		/// <summary>This function gets the cursor mode from the scope. INDEPENDENT or TRACK.
		/// 
		/// </summary>
		/// <returns> cursor mode
		/// 
		/// </returns>
		public string getCursorMode()
		{
			string mode = ScopeProxyRegistry.Registry.getGpibDevice().getReplyForQuery("CURSOR:MODE?");
			return mode;
		}
		
		/// <summary>This method will return the cursor position as a percentage of wfm length.
		/// 
		/// </summary>
		/// <param name="dataIndex">
		/// 
		/// </param>
		/// <returns> double
		/// 
		/// </returns>
		private double getCursorPositionAsPercentage(int dataIndex)
		{
			// Data index should not be greater than the record length.
			if (dataIndex > recordLength)
			{
				// An index equal to recordLength is allowed and gives 100%. Negative indexes pass
				// through and give a negative percentage.
				throw new CAMException("E803");
			}
			
			double position;
			// Example: index 250 of a 1000-point record gives 25.0.
			position = ((double) dataIndex / getRecordLength()) * 100;
			return position;
		}
		
		
		/// <summary>In general cursor positions percentage is calculated out of 10d as the divisions of a scope waveform is 10.
		///  Below method is to calculate the cursor position as percent for a waveform 
		///  for which the record length has been changed.
		/// </summary> 
		private double getZoomWindowPosition(int dataIndex)
		{
			if (dataIndex > recordLength)
			{
				throw new CAMException("E803");
			}
			double position = ((double) dataIndex / getRecordLength()) * 100;
			if (noOfDivs == Constants_Fields.EIGHT_DIVISION)
			{
				if (isfirmareaapplicable() == true)
				{
					// On an 8-division display the percentage is mapped into the middle 80% of the
					// screen. For example, 50% becomes 10 + 8 × 5 = 50, and 0% becomes 10.
					position = calculateEightDivCursorPercentage(noOfDivs, position);
				}
			}
			return position;
		}
		
		/// <summary>Gets the cursor position type for the selected cursor from the controller class.
		/// 
		/// </summary>
		/// <returns> 	String of cursor position type
		/// 
		/// </returns>
		public string getCursorPositionType()
		{
			return cursorPositionType;
		}
		
		/// <summary>This function gets the index of the cursor to be associated.
		/// 
		/// </summary>
		/// <returns> 	1 Hbar Time
		/// 2 Hbar Percentage
		/// 3 Vbar Time
		/// 4 Vbar Percentage
		/// 5 Paired Time
		/// 6 Paired Percentage
		/// 7 Vbar Data Index
		/// 
		/// </returns>
		public int getCursorToBeAssociated()
		{
			return temp;
		}
		
		/// <summary>Gets the cursor type from the original object.
		/// 
		/// </summary>
		/// <returns> Any one of CURSOR_TYPE_HBARS, CURSOR_TYPE_VBARS,
		/// CURSOR_TYPE_PAIRED, or CURSOR_TYPE_SPLIT.
		/// 
		/// </returns>
		public string getCursorType()
		{
			return cursorType;
		}
		
		/// <summary>Gets the number of cursors configured from the controller class.
		/// 
		/// </summary>
		/// <returns> 	The <code>int</code> That represents the number of cursor(s) that
		/// are configured.  Default value is 1, the max value is 2.
		/// 
		/// </returns>
		public int getNumberOfCursors()
		{
			return numberOfCursors;
		}
		
		/// <summary>Gets the  record length.
		/// 
		/// </summary>
		/// <returns> 	The <code>int</code> That represents the record length.  
		/// 
		/// </returns>
		public int getRecordLength()
		{
			return recordLength;
		}
		
		/// <summary>This function gets the source on which the scope is present.
		/// 
		/// </summary>
		/// <returns> 	source of the scope
		/// 
		/// </returns>
		public string getSource()
		{
			return source;
		}
		
		/// <summary>This function is for initialization of the variables.
		/// 
		/// </summary>
		public void initialize()
		{
			aCursorProxy = CursorSystemProxy.GetCursorSystemProxy();
			aZoomProxy = ZoomSystemProxy.GetZoomSystemProxy();
			aWfmpreProxy = WfmpreSystemProxy.GetWfmpreSystemProxy();
			aVerProxy = VerticalSystemProxy.GetVerticalSystemProxy();
			aZoomProxy = ZoomSystemProxy.GetZoomSystemProxy();
            aCursorProxy.Function = CAMConstants_Fields.CURSOR_STATE_OFF;
		}
		
		/// <summary>This function resets the Cam flags and zoom variables.
		/// 
		/// </summary>
		public void reset()
		{
			isFirstAssocCursorOne = true;
			isFirstAssocCursorTwo = true;
			zoomSourceOne = Constants_Fields.EMPTY_STRING;
			zoomSourceTwo = Constants_Fields.EMPTY_STRING;
			zoomSourceThree = Constants_Fields.EMPTY_STRING;
		}
		
		/// <summary>Sets the cursor mode from the original object.
		/// 
		/// </summary>
		public void setCursorMode(string newCursorMode)
		{
			cursorMode = newCursorMode;
			ScopeProxyRegistry.Registry.getGpibDevice().send("CURSOR:MODE " + cursorMode);
		}
		
		/// <summary>Sets the cursor position type from the original object.
		/// 
		/// 
		/// </summary>
		public void setCursorPositionType(string newCursorPositionType)
		{
			cursorPositionType = newCursorPositionType;
		}
		
		/// <summary>This function sets the index of the cursor to be associated.
		/// 
		/// </summary>
		private void  setCursorToBeAssociated()
		{
			string selectedCursorType = getCursorType();
			string selectedCursor = SelectedCursorName;
			string selectedCursorPositionType = getCursorPositionType();
			
			string selectedPairedCursor = SelectedCursorName;
			if (selectedCursorType.Equals(CAMConstants_Fields.CURSOR_TYPE_HBARS))
			{
				if (selectedCursorPositionType.Equals(CAMConstants_Fields.CURSOR_POSITION_TIME_STAMP))
				{
					temp = HBARS_TIME;
				}
				else if (selectedCursorPositionType.Equals(CAMConstants_Fields.CURSOR_POSITION_PERCENTAGE))
				{
					temp = HBARS_PERCENTAGE;
				}
				
				// Sets the position of both the cursors.
				setSelectedSourceOn();
				// The cursors are driven to 0% and 100% so that their positions, read back, give
				// the time limits used by the range check in associateCursor.
				aCursorProxy.HbarsPosition1AsPercent = 0;
				aCursorProxy.HbarsPosition2AsPercent = 100;
				CursorMinPosition = aCursorProxy.HbarsPosition1;
				CursorMaxPosition = aCursorProxy.HbarsPosition2;
			}
			else if (selectedCursorType.Equals(CAMConstants_Fields.CURSOR_TYPE_VBARS))
			{
				if (selectedCursorPositionType.Equals(CAMConstants_Fields.CURSOR_POSITION_TIME_STAMP))
				{
					temp = VBARS_TIME;
				}
				else if (selectedCursorPositionType.Equals(CAMConstants_Fields.CURSOR_POSITION_PERCENTAGE))
				{
					temp = VBARS_PERCENTAGE;
				}
                // This condition is handled when the cursor position type is data index.
                if (selectedCursorPositionType.Equals(CAMConstants_Fields.CURSOR_POSITION_DATA_INDEX))
                {
                    temp = VBARS_DATA_INDEX;
                }
				// Sets the position of both the cursors.
				setSelectedSourceOn();
				aCursorProxy.VbarsPosition1AsPercent = 0;
				aCursorProxy.VbarsPosition2AsPercent = 100;
				CursorMinPosition = aCursorProxy.VbarsPosition1;
				CursorMaxPosition = aCursorProxy.VbarsPosition2;
			}
			else if (selectedCursorType.Equals(CAMConstants_Fields.CURSOR_TYPE_PAIRED))
			{
				if (selectedCursorPositionType.Equals(CAMConstants_Fields.CURSOR_POSITION_TIME_STAMP))
				{
					temp = PAIRED_TIME;
				}
				else if (selectedCursorPositionType.Equals(CAMConstants_Fields.CURSOR_POSITION_PERCENTAGE))
				{
					temp = PAIRED_PERCENTAGE;
				}
				
				// Sets the position of both the cursors.
				setSelectedSourceOn();
				aCursorProxy.PairedPosition1AsPercent = 0;
				aCursorProxy.PairedPosition2AsPercent = 100;
				CursorMinPosition = aCursorProxy.PairedPosition1;
				CursorMaxPosition = aCursorProxy.PairedPosition2;
			}
		}
		
		/// <summary>This method sets the cursor type to the original object
		/// 
		/// </summary>
		public void  setCursorType(string newCursorType)
		{
			cursorType = newCursorType;
			// The type is written and then the function is turned straight off. The chosen type is
			// applied again only in associateCursor.
			aCursorProxy.Function = cursorType;  // Turns the cursor on.
			aCursorProxy.Function = CAMConstants_Fields.CURSOR_STATE_OFF;
        }
		
		/// <summary>Sets the number of cursors.
		/// 
		/// 
		/// </summary>
		public void  setNumberOfCursors(int newNumberOfCursors)
		{
			numberOfCursors = newNumberOfCursors;
		}
		
		/// <summary>Sets the  record length.
		/// 
		/// 
		/// </summary>
		public void  setRecordLength(int newRecordLength)
		{
			recordLength = newRecordLength;
		}
		
		/// <summary>Sets the source for the cursor to work at.
		/// 
		/// </summary>
		public void  setSource(string newSource)
		{
			source = newSource;
			aCursorProxy.CursorSource = source;
		}

		/// <summary>Turns on the selected source so that the cursors can be placed on the screen.
		/// 
		/// </summary>
		public void setSelectedSourceOn()
		{
			// Select ON the particular source
			int r_error;
			aVerProxy.setSelectedStateForWaveform(source, "ON");
			try
			{
				// 10,000,000 ticks is a one-second pause after turning the source on, before the
				// error queue is read.
				System.Threading.Thread.Sleep(new System.TimeSpan(10000000L));
			}
			catch (System.Threading.ThreadInterruptedException e)
			{
				SupportClass.WriteStackTrace(e, System.Console.Error);
			}
			try
			{
				
				// Every queued error is drained. Codes 2248 and 2410 end the loop with E805, and
				// any exception while reading is also turned into E805.
				while (PWR2App.Application.DataController.CommonInputsConfigInterface.Error)
				{
					r_error = PWR2App.Application.DataController.CommonInputsConfigInterface.readError();
					if (2248 == r_error || 2410 == r_error)
					{
						throw new CAMException("E805");
					}
				}
			}
			catch (System.Exception)
			{
				throw new CAMException("E805");
			}								
		}
		
		
		/// <summary>This function sets the factor for the selected waveform while zoom is enabled.
		/// This factor will change the vertial scale per division of the waveform.
		/// 
		/// </summary>
		/// <param name="aChannel">source of the waveform
		/// </param>
		/// <param name="factor">factor for zooming
		/// </param>
		private void setVerticalZoomFactorForChannel(string aChannel, double factor)
		{
			String cmdBuffer;
			cmdBuffer = "ZOOM:" + aChannel + ":VERTical:SCAle " + factor.ToString(System.Globalization.CultureInfo.InvariantCulture);
			ScopeProxyRegistry.Registry.getGpibDevice().send(cmdBuffer);
		}

		/// <summary>This function sets the position for the selected waveform while zoom is enabled.
		/// The position will be set on the exact point where the cursor is page.
		/// 
		/// </summary>
		/// <param name="aChannel">source on which channel the waveform exists
		/// </param>
		/// <param name="position">position on which cursor is placed
		/// </param>
		private void setVerticalZoomPositionForChannel(string aChannel, double position)
		{
			String cmdBuffer;
			cmdBuffer = "ZOOm:" + aChannel + ":VERTical:Position " + position.ToString(System.Globalization.CultureInfo.InvariantCulture);
			ScopeProxyRegistry.Registry.getGpibDevice().send(cmdBuffer);
		}
		
		/// <summary>This function is used to set the state of a zoom window.
		/// </summary>
		/// <param name="aZoom">which zoom has to be enabled. Zoom1, Zoom2 etc.,
		/// </param>
		private void setZoomZoomXState(string aZoom, string state)
		{
			ScopeProxyRegistry.Registry.getGpibDevice().send("ZOOM:" + aZoom + ":State " + state);
		}

		/// <summary>This function calculates the firm content area and returns the 
		/// resultant cursor percentage position.
		/// When no of divisoins are not 8 then firm content area is not applicable.
		/// 
		/// </summary>
		/// <param name="div">
		/// </param>
		/// <param name="per">
		/// </param>
		/// <returns> double
		/// 
		/// </returns>
		public double calculateEightDivCursorPercentage(int div, double per)
		{
			if (div == Constants_Fields.EIGHT_DIVISION)
			{
				// The result is 10 + 8 × (per / 10). For example, per = 25 gives 30.
				return (10.0 + 8.0 * (per / 10.0));
			}
			return per;
		}
	}
}
