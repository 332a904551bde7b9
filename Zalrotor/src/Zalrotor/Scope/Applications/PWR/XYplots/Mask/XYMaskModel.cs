/*
 * Keeps two mask data sets, one for linear and one for log axes, and sends each mask operation to
 * the one that Log currently selects. It also tracks an editing flag and a current point, where -1
 * means no point is set. Masks are stored in two binary layouts: saveMask and retrieveMask
 * round-trip the limits, the pass and fail polygons, the flags and a checksum, while SaveMask
 * writes the fail polygon and limits as doubles. RecallMask only raises a PropertyChange event,
 * and the sendRGPIBCommand overloads forward variable changes to the remote dispatcher when
 * PWR2App.EnableRGPIB is set.
 */
using System;
using System.Windows.Forms;

namespace Zalrotor.Scope.Applications.PWR.XYplots.Mask
{
	/// <summary> This class holds the MASK Coordinates</summary>
	public class XYMaskModel
	{
		virtual public bool Log
		{
			get
			{
				return log;
			}
			
			// clearMask runs before and after the switch, so the set that was active and the set
			// that becomes active are both cleared whenever Log is assigned, even to its current
			// value.
			set
			{
				clearMask();
				this.log = value;
				clearMask();
				
			}
			
		}
		/// <summary>
		/// The set is picked by Log at each read, so a reference kept across a Log change still
		/// points at the previous set.
		/// </summary>
		virtual public XYMaskData XYMaskData
		{
			get
			{
				if (Log)
				{
					return logMaskData;
				}
				else
				{
					return linearMaskData;
				}
			}
			
		}
		virtual public bool EditingInProgress
		{
			get
			{
				return editingInProgress;
			}
			
			set
			{
				this.editingInProgress = value;
			}
			
		}
		virtual public int CurrentX
		{
			get
			{
				return currentX;
			}
			
		}
		virtual public int CurrentY
		{
			get
			{
				return currentY;
			}
			
		}
		
		
		public const System.String EDITOR_STATUS = "editorStatus";
		public const System.String CURRENT_POINT_CHANGED = "currentPointChanged";
		public const System.String SCALE_CHANGED = "scaleChanged";
		public const System.String MASK_CLEARED = "maskCleared";
		public const System.String MASK_RECALLED = "maskRecalled";
		
		private XYMaskData linearMaskData;
		private XYMaskData logMaskData;
		private bool log = false;
		private bool editingInProgress = true;
		/// <summary>
		/// -1 in both coordinates means no current point; clearCurrentPoint restores this state.
		/// </summary>
		private int currentX = -1;
		private int currentY = -1;
		
		
		
		#region Retrieve Save Mask Support and Variables

        private String m_strmaskFilename = "";
        public String MaskFilename
        {
            get
            {
                return m_strmaskFilename;
            }
            set
            {
                m_strmaskFilename = value;
            }
        }

        /// <summary>
        /// The 20-element array is replaced in SaveMask by the active set's FailPolygon reference.
        /// </summary>
        private System.Drawing.Point[] m_MaskArray = new System.Drawing.Point[20];
        private int m_MaskArrayLength = 0;

        public event PWRPropertyChangedEventHandler PropertyChange;

        protected virtual void OnPropertyChange(PWRPropertyChangedEventArgs e)
        {
            if (PropertyChange != null)
                PropertyChange(this, e);
        }

		public static String SOA_MASK_RECALL = "soamaskrecall";
		
		Zalrotor.Scope.Applications.Util.AILRemoteVariableDispatcher remoteDispatcher = Zalrotor.Scope.Applications.Util.AILRemoteVariableDispatcher.RemoteDispatcher;
		
		
        /// <summary>
        /// No file is read here; handlers of PropertyChange receive SOA_MASK_RECALL with null old
        /// and new values and do the loading.
        /// </summary>
        public void RecallMask()
        {
            PWRPropertyChangedEventArgs pwr =
            new PWRPropertyChangedEventArgs(SOA_MASK_RECALL, null, null);
            OnPropertyChange(pwr);
        }

        public void SaveMask()
        {
            System.IO.FileStream fileStream = null;
            try
            {
                // The layout is a bool log flag, the point count as a double, X then Y of each
                // point as doubles, then YMax, YMin, XMax and XMin. Any exception is caught and
                // only its stack trace is printed.
                m_MaskArray = this.XYMaskData.FailPolygon;
                m_MaskArrayLength = this.XYMaskData.FailPolygonLength;
                fileStream = new System.IO.FileStream(m_strmaskFilename, System.IO.FileMode.Create);
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(new System.IO.BufferedStream(fileStream, 512000));

                // The flag and limits are read through the application's controller model rather
                // than through this instance.
                writer.Write(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.Log);
                writer.Write((double)m_MaskArrayLength);
                for (int i = 0; i < m_MaskArrayLength; i++)
                {
                    writer.Write((double)m_MaskArray[i].X);
                    writer.Write((double)m_MaskArray[i].Y);
                }

                writer.Write(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMax);
                writer.Write(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.YMin);
                writer.Write(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMax);
                writer.Write(PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.XYMaskData.XMin);

                writer.Flush();
                writer.Close();
                fileStream.Close();
            }
            catch (Exception ee)
            {
                System.Console.WriteLine(ee.StackTrace);
            }
        }

        #region RGPIB

        public void intializeRGPIBCommands()
        {
            // The mask filename variable is announced with a null old value and "Normal" as the
            // new value.
            sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_FILENAME, null, "Normal");
        }

        protected void sendRGPIBCommand(String VariableName, String OldValue, String NewValue)
        {
            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
            }
        }

        protected void sendRGPIBCommand(String VariableName, double OldValue, double NewValue)
        {
            if (PWR2App.EnableRGPIB)
            {
                // ToString with no argument formats both values in the current culture.
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
            }
        }

        protected void sendRGPIBCommand(String VariableName, bool OldValue, bool NewValue)
        {
            // Booleans are sent as lowercase "true" and "false", unlike bool.ToString, which gives
            // "True" and "False".
            String oldV = OldValue ? "true" : "false", newV = NewValue ? "true" : "false";
            if (PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, oldV, newV);
            }
        }

        #endregion

        #endregion
		
		public XYMaskModel()
		{
			initialize();
		}
		
		/// <summary>
		/// Only the log set gets fixed limits from XYPlotConstants_Fields; the linear set keeps the
		/// limits XYMaskData gives it on construction.
		/// </summary>
		protected internal virtual void  initialize()
		{
			linearMaskData = new XYMaskData();
			logMaskData = new XYMaskData();
			logMaskData.XMin = XYPlotConstants_Fields.MASK_LOG_X_MIN;
			logMaskData.XMax = XYPlotConstants_Fields.MASK_LOG_X_MAX;
			logMaskData.YMin = XYPlotConstants_Fields.MASK_LOG_Y_MIN;
			logMaskData.YMax = XYPlotConstants_Fields.MASK_LOG_Y_MAX;
		}
		
		/// <summary>
		/// Selects by the argument alone, independent of the Log property.
		/// </summary>
		public virtual XYMaskData getXYMaskData(bool isLogReqd)
		{
			if (isLogReqd)
			{
				return logMaskData;
			}
			else
			{
				return linearMaskData;
			}
		}
		
		public virtual bool addPointToMask(int x, int y)
		{
			return this.XYMaskData.addPointToMask(x, y);
		}
		
		public virtual void  setCurrentPoint(int x, int y)
		{
			this.currentX = x;
			this.currentY = y;
		}
		
		public virtual void  clearCurrentPoint()
		{
			this.currentX = - 1;
			this.currentY = - 1;
		}
		
		/// <summary>
		/// The layout is four doubles (XMin, YMin, XMax, YMax), Int32 pass and fail counts, all
		/// pass X, all pass Y, all fail X, all fail Y as Int32, then Log and MaskDefined as one
		/// byte each and an Int64 checksum. For 3 pass and 4 fail points that is 32+8+24+32+2+8 =
		/// 106 bytes. The buffer collects each value's text in the same order for getChecksum. Only
		/// IOException is caught.
		/// </summary>
		public virtual void  saveMask(System.String filePath)
		{
			try
			{
				System.IO.FileStream file = new System.IO.FileStream(filePath, System.IO.FileMode.Create);
				System.IO.BinaryWriter dos = new System.IO.BinaryWriter(new System.IO.BufferedStream(file));
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				
				//write out Cords
				System.Double db = this.XYMaskData.XMin;
				dos.Write(db);
				buffer.Append(db);
				db = this.XYMaskData.YMin;
				dos.Write(db);
				buffer.Append(db);
				db = this.XYMaskData.XMax;
				dos.Write(db);
				buffer.Append(db);
				db = this.XYMaskData.YMax;
				dos.Write(db);
				buffer.Append(db);
				int i = this.XYMaskData.PassPolygonLength;
				dos.Write(i);
				buffer.Append(i);
				i = this.XYMaskData.FailPolygonLength;
				dos.Write(i);
				buffer.Append(i);
				
				int[] passX = this.XYMaskData.PassXPolygon;
				int[] passY = this.XYMaskData.PassYPolygon;
				int[] failX = this.XYMaskData.FailXPolygon;
				int[] failY = this.XYMaskData.FailYPolygon;
				
				for (i = 0; i < this.XYMaskData.PassPolygonLength; i++)
				{
					dos.Write(passX[i]);
					buffer.Append(passX[i]);
				}
				
				for (i = 0; i < this.XYMaskData.PassPolygonLength; i++)
				{
					dos.Write(passY[i]);
					buffer.Append(passY[i]);
				}
				
				for (i = 0; i < this.XYMaskData.FailPolygonLength; i++)
				{
					dos.Write(failX[i]);
					buffer.Append(failX[i]);
				}
				
				for (i = 0; i < this.XYMaskData.FailPolygonLength; i++)
				{
					dos.Write(failY[i]);
					buffer.Append(failY[i]);
				}
				
				//write out Flags
				dos.Write(this.Log);
				buffer.Append(this.Log);
				dos.Write(this.XYMaskData.MaskDefined);
				buffer.Append(this.XYMaskData.MaskDefined);
				
				// write out checksum
				dos.Write(getChecksum(buffer.ToString()));
				
				dos.Flush();
				dos.Close();
				file.Close();
			}
			catch (System.IO.IOException e)
			{
				SupportClass.WriteStackTrace(e, Console.Error);
			}
		}
		
		private long getChecksum(System.String data)
		{
			long checksum = 0;
			return checksum;
		}
		
		/// <summary>
		/// True when both counts are non-negative and neither exceeds either coordinate array of
		/// its polygon, so copying that many entries stays in bounds; with pass arrays of length
		/// 10, a passCount of 11 fails.
		/// </summary>
		private static bool polygonCountsFit(int passCount, int failCount, XYMaskData data)
		{
			return passCount >= 0 && failCount >= 0
				&& passCount <= data.PassXPolygon.Length && passCount <= data.PassYPolygon.Length
				&& failCount <= data.FailXPolygon.Length && failCount <= data.FailYPolygon.Length;
		}
		
		public virtual bool retrieveMask(System.String filePath)
		{
			bool maskRetrieved = false;
			
			try
			{
				System.IO.FileStream file = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				System.IO.BinaryReader dis = new System.IO.BinaryReader(new System.IO.BufferedStream(file));
				System.Double xMin, xMax, yMin, yMax;
				int failCount, passCount;
				int[] passX, failX, failY, passY;
				bool isLogMask, isMaskDefined;
				
				long checksum;
				checksum = 0;
				
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				
				xMin = dis.ReadDouble();
				buffer.Append(xMin);
				yMin = dis.ReadDouble();
				buffer.Append(yMin);
				xMax = dis.ReadDouble();
				buffer.Append(xMax);
				yMax = dis.ReadDouble();
				buffer.Append(yMax);
				passCount = dis.ReadInt32();
				buffer.Append(passCount);
				failCount = dis.ReadInt32();
				buffer.Append(failCount);
				
				// The log flag comes later in the file, so the counts only need to fit one of the
				// two sets here. Rejecting them before allocation stops a negative or huge count
				// from sizing the arrays. The IOException thrown is caught below, so the method
				// returns false.
				if (!polygonCountsFit(passCount, failCount, linearMaskData) && !polygonCountsFit(passCount, failCount, logMaskData))
				{
					dis.Close();
					file.Close();
					throw new System.IO.IOException("Mask file polygon counts out of range: " + filePath);
				}
				
				// Values are read in the order saveMask writes them. A file that ends early throws
				// EndOfStreamException, which is an IOException, so it is caught below as well.
				passX = new int[passCount];
				int j = 0;
				for (; j < passCount; j++)
				{
					passX[j] = dis.ReadInt32();
					buffer.Append(passX[j]);
				}
				passY = new int[passCount];
				for (j = 0; j < passCount; j++)
				{
					passY[j] = dis.ReadInt32();
					buffer.Append(passY[j]);
				}
				failX = new int[failCount];
				for (j = 0; j < failCount; j++)
				{
					failX[j] = dis.ReadInt32();
					buffer.Append(failX[j]);
				}
				failY = new int[failCount];
				for (j = 0; j < failCount; j++)
				{
					failY[j] = dis.ReadInt32();
					buffer.Append(failY[j]);
				}
				
				//read in Flags
				isLogMask = dis.ReadBoolean();
				buffer.Append(isLogMask);
				isMaskDefined = dis.ReadBoolean();
				buffer.Append(isMaskDefined);
				
				long chksum = 0;
				chksum = dis.ReadInt64();
				
				
				checksum = getChecksum(buffer.ToString());
				
				// The target set follows the file's log flag, and the counts are checked again
				// against that set in particular.
				XYMaskData data = getXYMaskData(isLogMask);
				if (checksum != chksum || !polygonCountsFit(passCount, failCount, data))
				{
					// This clears the set chosen by the current Log value, which can differ from
					// data.
					this.XYMaskData.clearMask();
				}
				else
				{
					maskRetrieved = true;
					// Log is assigned before copying because its setter clears both sets; the
					// copied points are therefore not wiped afterwards.
					Log = isLogMask;
					// Points are copied into the set's existing arrays rather than replacing them.
					int[] passXX = data.PassXPolygon;
					for (j = 0; j < passCount; j++)
					{
						passXX[j] = passX[j];
					}
					int[] passYY = data.PassYPolygon;
					for (j = 0; j < passCount; j++)
					{
						passYY[j] = passY[j];
					}
					
					int[] failXX = data.FailXPolygon;
					for (j = 0; j < failCount; j++)
					{
						failXX[j] = failX[j];
					}
					int[] failYY = data.FailYPolygon;
					for (j = 0; j < failCount; j++)
					{
						failYY[j] = failY[j];
					}
					
					// setXYLimits takes each maximum before its minimum, while the file stores the
					// minima first.
					data.setXYLimits(xMax, xMin, yMax, yMin);
					data.PassPolygonLength = passCount;
					data.FailPolygonLength = failCount;
					data.MaskDefined = isMaskDefined;
				}
				
				dis.Close();
				file.Close();
			}
			catch (System.IO.IOException e)
			{
				SupportClass.WriteStackTrace(e, Console.Error);
			}
			// True only when the checksum matched and the counts fit the selected set; false after
			// any caught IOException.
			return maskRetrieved;
		}
		
		/// <summary>
		/// Only the set selected by Log is cleared.
		/// </summary>
		public virtual void  clearMask()
		{
			this.XYMaskData.clearMask();
		}
	}
}
