/*
 * Projects a two-channel waveform onto a pixel grid of sample indices, with a one-third scale grid
 * for the half-screen view, and keeps zoom, highlight and two-cursor state in step with that
 * projection. convertPlotData does the full-view projection first. It sets the raw-unit ranges and
 * the ratios vscratio and iscratio, and every later method divides by these to turn a sample into
 * a pixel. setZoomInWindow and zoomOut keep a stack of up to five zoom levels, rebuild the grid
 * from the previous level's grid and then re-project the highlight and cursors. Cursor positions
 * are stored as sample indices, so they survive a change of scale.
 */
using System;
using SolidBrush = System.Drawing.SolidBrush;
using Pen = System.Drawing.Pen;
using Color = System.Drawing.Color;
using System.Collections;

namespace Zalrotor.Scope.Applications.PWR.XYplots
{

	public class XYLinearPlot:XYPlot
	{
		/// <summary>
		/// Counts the zoom levels in use, from 0 for the full view up to the cap of 5 set in
		/// setZoomInWindow.
		/// </summary>
		public override int ZoomInCount
		{
			get
			{
				return zoomInCount;
			}
			
		}
		
		/// <summary>
		/// For each full-size pixel, holds the first sample of the highlight range that lands
		/// there, or -1 once resetHighlightPointers has run.
		/// </summary>
		protected internal int[][] highlightStartPointers;
		
		/// <summary>
		/// Same as highlightStartPointers for the one-third scale grid, indexed by pixel / 3.
		/// </summary>
		protected internal int[][] highlightFirstQuadrantStartPointers;
		
		/// <summary>
		/// Sample indices under cursor 1 and cursor 2, with -1 meaning unset; two-cursor results
		/// are calculated only when both are set.
		/// </summary>
		protected internal int firstCursorIndex;
		
		protected internal int secondCursorIndex;
		
		/// <summary>
		/// After highlightPlotBetween these hold sample indices, not values: the samples with the
		/// highest and lowest pixel row in the highlight range.
		/// </summary>
		protected internal int yMax;
		
		protected internal int yMin;
		
        public int[][] HighlightHalfScreenPointers
		{
			get
			{
				return highlightFirstQuadrantStartPointers;
			}
			
		}
		
        public int[][] HighlightPointers
		{
			get
			{
				return highlightStartPointers;
			}

		}

	    public XYLinearPlot(XYPlotModel aModel):base(aModel)
		{
			InitBlock();
			// New int arrays are zero-filled, so these grids read as sample 0 everywhere until
			// resetHighlightPointers fills them with -1.
			highlightStartPointers = new int[XYPlotConstants_Fields.WIDTH][];
			for (int i = 0; i < XYPlotConstants_Fields.WIDTH; i++)
			{
				highlightStartPointers[i] = new int[XYPlotConstants_Fields.HEIGHT];
			}
			highlightFirstQuadrantStartPointers = new int[XYPlotConstants_Fields.HALF_SCREEN_WIDTH][];
			for (int j = 0; j < XYPlotConstants_Fields.HALF_SCREEN_WIDTH; j++)
			{
				highlightFirstQuadrantStartPointers[j] = new int[XYPlotConstants_Fields.HALF_SCREEN_HEIGHT];
			}
		}
		private void  InitBlock()
		{
			firstCursorIndex = - 1;
			secondCursorIndex = - 1;
			// Opposite extremes, so no real value starts out above yMin or below yMax.
			yMax = System.Int32.MinValue + 1;
			yMin = System.Int32.MaxValue;
		}
		public override void convertPlotData()
		{
			long startTime = (System.DateTime.Now.Ticks - 621355968000000000) / 10000;
			long endTime;
			XYData xyData;
			int i;
			short xs, ys;
			try
			{
				xyData = XYPlotModel.XYData;
				// The ranges and ratios must be ready before the loop, because each sample is
				// divided by vscratio and iscratio.
				initializeScaleAnOffset(xyData);
				incrementRanges(xyData);
				intializeArrayReferences(xyData);
				initializeShortRangesAndRatios();
				xs = 0;
				ys = 0;
				
				try
				{
                    // The loop treats -1 in startPointers and currentPointers as an empty pixel,
                    // so the grids must be reset before any sample is placed.
                    resetStartPointers();
					for (i = 0; i < xyData.RecordLength; i++)
					{
						// Converts raw units to a pixel column; for example, a minimum of -100 and
						// a vscratio of 2 put x = 40 at column 70.
						xs = (short) System.Math.Round((xOriginalArray_reference[i] - wfm_short_xAxis_MinValue) / vscratio);
						ys = (short) System.Math.Round((yOriginalArray_reference[i] - wfm_short_yAxis_MinValue) / iscratio);
						
						// Samples outside the grid are not stored in it, but they still reach the
						// dot-connect buffer below.
						if (xs >= 0 && xs < XYPlotConstants_Fields.WIDTH && ys >= 0 && ys < XYPlotConstants_Fields.HEIGHT)
						{
							// Only the first sample to reach a pixel becomes its start pointer.
							// The 3x3 block around it in the half-screen grid is overwritten each
							// time one of its pixels is first hit, so it ends up holding the
							// latest such sample.
							if (startPointers[xs][ys] == - 1)
							{
								startPointers[xs][ys] = i;
								firstQuadrantStartPointers[xs / 3][ys / 3] = i;
							}
							// Chains samples that share a pixel through XYPlot.pointers in time
							// order: the previous tail points to i, and i becomes the new tail
							// marked -1.
							if (currentPointers[xs][ys] != - 1)
							{
								XYPlot.pointers[currentPointers[xs][ys]] = i;
								XYPlot.pointers[i] = - 1;
							}
							currentPointers[xs][ys] = i;
						}
						
						if (XYPlotModel.DotConnect)
							updateDotConnectBuffer(i, xs, ys);
					}
					// ConversionDone is set only when the loop finishes, while PlottingDone below
					// is set even after an exception.
					ConversionDone = true;
				}
				catch (System.IndexOutOfRangeException e_1)
				{
					
					SupportClass.WriteStackTrace(e_1, System.Console.Error);
				}
			}
			catch (System.Exception e)
			{
                System.Console.Out.WriteLine(GetType().FullName + ".convertPlotData:");
				SupportClass.WriteStackTrace(e, Console.Error);
			}
			PlottingDone = true;
			endTime = (System.DateTime.Now.Ticks - 621355968000000000) / 10000;
			
			if (XYPlotModel.XYConfigurations.SecondCursorReqd)
			{
				// Highlighting sets yMax and yMin, so cursor 1 goes to the highest-row sample and
				// cursor 2 to the lowest-row sample of the range.
				highlightPlotBetween(XYPlotModel.XYConfigurations.HighlightStart, XYPlotModel.XYConfigurations.HighlightStop);
				
				firstCursorIndex = yMax;
				secondCursorIndex = yMin;
				
				adjustTwoCursors(XYPlotConstants_Fields.HEIGHT);
				
				if (firstCursorIndex != - 1 && secondCursorIndex != - 1)
				{
					XYPlotModel.TwoCursorResultProvider.calculate(firstCursorIndex, secondCursorIndex);
				}
			}
		}
		protected internal override void  initializeShortRangesAndRatios()
		{
			// Turns the ranges into raw waveform units as (value + offset) / scale; for example,
			// an offset of 5 and a scale of 0.01 map -5..5 to 0..1000.
			wfm_short_xAxis_MaxValue = (incr_xAxis_MaxValue + x_Axis_Offset) / x_Axis_Scale;
			wfm_short_xAxis_MinValue = (incr_xAxis_MinValue + x_Axis_Offset) / x_Axis_Scale;
			
			// since all waveform values are short data type hence no additional int to short typecast is nec
			wfm_short_yAxis_MaxValue = (incr_yAxis_MaxValue + y_Axis_Offset) / y_Axis_Scale;
			wfm_short_yAxis_MinValue = (incr_yAxis_MinValue + y_Axis_Offset) / y_Axis_Scale;
			
			// The ratios are raw units per pixel, and every projection in this class divides by
			// them.
			vscratio = (wfm_short_xAxis_MaxValue - wfm_short_xAxis_MinValue) / XYPlotConstants_Fields.WIDTH;
			iscratio = (wfm_short_yAxis_MaxValue - wfm_short_yAxis_MinValue) / XYPlotConstants_Fields.HEIGHT;
		}
		public override void  setZoomInWindow(int x1, int y1, int x2, int y2)
		{
			try
			{
                int[][] localPointers;
                ArrayList zoomInfoArrayList;
                string zoomFileName;
                int x_min, x_max, y_min, y_max, temp_x, temp_y;
                // The count goes up before the cap check, so a sixth zoom request resets it to 5
                // and leaves the view as it is.
                zoomInCount++;
                XYData xyData = XYPlotModel.XYData;
				
				if (zoomInCount > 5)
				{
					zoomInCount = 5;
					return ;
				}
				
				// The first zoom reads from the full-view grid and copies it into
				// previousPointers. Deeper zooms read the grid built by the last zoom.
				if (stack.Count == 0)
				{
					localPointers = startPointers;
					copyStartToPrevious();
				}
				else
				{
					localPointers = previousPointers;
				}
				
				// Entry layout that zoomOut reads back by index: 0-3 are the incremented ranges
				// before this zoom, 4-7 are the old window corners, and 8 is the saved grid file
				// name.
				zoomInfoArrayList = new System.Collections.ArrayList();
				zoomInfoArrayList.Add(incr_xAxis_MinValue);
				zoomInfoArrayList.Add(incr_xAxis_MaxValue);
				zoomInfoArrayList.Add(incr_yAxis_MinValue);
				zoomInfoArrayList.Add(incr_yAxis_MaxValue);
				zoomInfoArrayList.Add(x_left);
				zoomInfoArrayList.Add(y_left);
				zoomInfoArrayList.Add(x_right);
				zoomInfoArrayList.Add(y_right);
				
				save_Previous350_350_file(zoomInCount);
				
                zoomFileName = fileNames_350_350[zoomInCount - 1];
				zoomInfoArrayList.Add(zoomFileName);
				
				SupportClass.StackPush(stack, zoomInfoArrayList);
				
				x_left = x1;
				y_left = y1;
				x_right = x2;
				y_right = y2;
				
				// The corners may arrive from a drag in any direction, so they are sorted into
				// minimum and maximum on each axis.
				x_min = x_left;
				x_max = x_right;
				y_min = y_left;
				y_max = y_right;
				
				if (x_min > x_max)
				{
					temp_x = x_min;
					x_min = x_max;
					x_max = temp_x;
				}
				
				if (y_min > y_max)
				{
					temp_y = y_min;
					y_min = y_max;
					y_max = temp_y;
				}
				
				// Maps a pixel corner linearly into the current incremented range and then into
				// raw units; for example, a corner at a tenth of WIDTH over a range of 0 to 10
				// gives 1 before the offset and scale are applied.
				wfm_short_xAxis_MinValue = ((x_min * (incr_xAxis_MaxValue - incr_xAxis_MinValue)) / XYPlotConstants_Fields.WIDTH + incr_xAxis_MinValue + x_Axis_Offset) / x_Axis_Scale;
				wfm_short_xAxis_MaxValue = ((x_max * (incr_xAxis_MaxValue - incr_xAxis_MinValue)) / XYPlotConstants_Fields.WIDTH + incr_xAxis_MinValue + x_Axis_Offset) / x_Axis_Scale;
				wfm_short_yAxis_MinValue = ((y_min * (incr_yAxis_MaxValue - incr_yAxis_MinValue)) / XYPlotConstants_Fields.WIDTH + incr_yAxis_MinValue + y_Axis_Offset) / y_Axis_Scale;
				wfm_short_yAxis_MaxValue = ((y_max * (incr_yAxis_MaxValue - incr_yAxis_MinValue)) / XYPlotConstants_Fields.WIDTH + incr_yAxis_MinValue + y_Axis_Offset) / y_Axis_Scale;
				// Rebuilds the incremented ranges from the new raw limits so the next zoom level
				// starts from this window.
				incr_xAxis_MinValue = wfm_short_xAxis_MinValue * x_Axis_Scale - x_Axis_Offset;
				incr_xAxis_MaxValue = wfm_short_xAxis_MaxValue * x_Axis_Scale - x_Axis_Offset;
				incr_yAxis_MinValue = wfm_short_yAxis_MinValue * y_Axis_Scale - y_Axis_Offset;
				incr_yAxis_MaxValue = wfm_short_yAxis_MaxValue * y_Axis_Scale - y_Axis_Offset;
				
				int[][] localPreviousPointers = previousPointers;
				int[][] localCurrentPointersForZoom = currentPointersForZoom;
				
				int zoomPointer = 0;

                resetCurrentZoomPointers();

				double _vscratio = (wfm_short_xAxis_MaxValue - wfm_short_xAxis_MinValue) / XYPlotConstants_Fields.WIDTH;
				double _iscratio = (wfm_short_yAxis_MaxValue - wfm_short_yAxis_MinValue) / XYPlotConstants_Fields.WIDTH;
				
				vscratio = _vscratio;
				iscratio = _iscratio;
				

				// Scans only the pixels inside the window, excluding the maximum row and column.
				// Only the one sample index stored for each old pixel is re-projected into the new
				// grid.
				for (int i = x_min; i < x_max; i++)
				{
					for (int j = y_min; j < y_max; j++)
					{
						int i_index = localPointers[i][j];
						if (i_index != - 1)
						{
							short x_Val = (short) (long) System.Math.Round((xOriginalArray_reference[i_index] - wfm_short_xAxis_MinValue) / _vscratio);
							short y_Val = (short) (long) System.Math.Round((yOriginalArray_reference[i_index] - wfm_short_yAxis_MinValue) / _iscratio);
							
							if (x_Val >= 0 && x_Val < XYPlotConstants_Fields.WIDTH && y_Val >= 0 && y_Val < XYPlotConstants_Fields.HEIGHT)
							{
								localCurrentPointersForZoom[x_Val][y_Val] = i_index;
								previousFirstQuadrantPointers[x_Val / 3][y_Val / 3] = i_index;
								// Counts every placement, including those that overwrite an
								// earlier one in the same pixel.
								zoomPointer++;
							}
						}
					}
				}
				
				zoomDataLength = zoomPointer;
				
				// The new grid becomes previousPointers, which is the source for the next zoom in.
				copyCurrentToPrevious();
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine(GetType().FullName + ".setZoomInWindow:");
				SupportClass.WriteStackTrace(e, Console.Error);
			}
			
			// This runs even when the zoom failed, so the highlight and cursors always follow the
			// current ratios before the UI is told to repaint.
			if (XYPlotModel.XYConfigurations.SecondCursorReqd)
			{
				highlightPlotBetween(XYPlotModel.XYConfigurations.HighlightStart, XYPlotModel.XYConfigurations.HighlightStop);
				
				adjustTwoCursors(XYPlotConstants_Fields.HEIGHT);
			}
			notifyUI();
		}
		public override void  zoomOut()
		{
			try
			{
                XYData xyData = XYPlotModel.XYData;
				
				// Leaving the first zoom level needs no replay: the entry is dropped and resetZoom
				// restores the full view.
				if (zoomInCount == 1)
				{
					stack.Pop();
					zoomInCount--;
					resetZoom();
					return ;
				}
				
				if (stack.Count == 0 && zoomInCount == 0)
				{
					zoomInCount = 0;
					return ;
				}
				
				int[][] localPreviousPointers = previousPointers;
				
				if (zoomInCount > 0)
				{
					
					// The popped entry holds the window corners that produced the level being
					// returned to.
					ArrayList current_zoomInfoArrayList = (ArrayList) stack.Pop();
					
					if ((zoomInCount - 1) >= 1)
					{
						int n = stack.Count;
						object[] zoomStackValues = stack.ToArray();
						
						// Picks the entry below the popped one; with three levels, n is 2 after
						// the pop and the index is 2 - (1 + 1) = 0.
						ArrayList previous_zoomInfoArrayList = (ArrayList) zoomStackValues[n - ((zoomInCount - 2) + 1)];
						
						incr_xAxis_MinValue = (System.Double) previous_zoomInfoArrayList[0];
						incr_xAxis_MaxValue = (System.Double) previous_zoomInfoArrayList[1];
						incr_yAxis_MinValue = (System.Double) previous_zoomInfoArrayList[2];
						incr_yAxis_MaxValue = (System.Double) previous_zoomInfoArrayList[3];
						
						// Restores the grid file saved when that earlier zoom level was entered.
						retrieve_Previous350_350_file(previous_zoomInfoArrayList[8].ToString());
						
						if (zoomInCount - 1 == 1)
						{
							// Returning to level 1 replays its window on the full-view grid.
							localPreviousPointers = startPointers;
						}
					}
					
					x_left = (System.Int32) current_zoomInfoArrayList[4];
					y_left = (System.Int32) current_zoomInfoArrayList[5];
					x_right = (System.Int32) current_zoomInfoArrayList[6];
					y_right = (System.Int32) current_zoomInfoArrayList[7];
				}
				else
				{
					stack.Pop();
					return ;
				}
				
				if (zoomInCount == 1)
				{
					return ;
				}
				
				zoomInCount--;
				
				int x_min, x_max, y_min, y_max, temp_x, temp_y;
				
				x_min = x_left;
				x_max = x_right;
				y_min = y_left;
				y_max = y_right;
				
				if (x_min > x_max)
				{
					temp_x = x_min;
					x_min = x_max;
					x_max = temp_x;
				}
				
				if (y_min > y_max)
				{
					temp_y = y_min;
					y_min = y_max;
					y_max = temp_y;
				}
				
				// Reapplies the restored window to the restored ranges, using the same mapping as
				// setZoomInWindow.
				wfm_short_xAxis_MinValue = ((x_min * (incr_xAxis_MaxValue - incr_xAxis_MinValue)) / XYPlotConstants_Fields.WIDTH + incr_xAxis_MinValue + x_Axis_Offset) / x_Axis_Scale;
				wfm_short_xAxis_MaxValue = ((x_max * (incr_xAxis_MaxValue - incr_xAxis_MinValue)) / XYPlotConstants_Fields.WIDTH + incr_xAxis_MinValue + x_Axis_Offset) / x_Axis_Scale;
				wfm_short_yAxis_MinValue = ((y_min * (incr_yAxis_MaxValue - incr_yAxis_MinValue)) / XYPlotConstants_Fields.WIDTH + incr_yAxis_MinValue + y_Axis_Offset) / y_Axis_Scale;
				wfm_short_yAxis_MaxValue = ((y_max * (incr_yAxis_MaxValue - incr_yAxis_MinValue)) / XYPlotConstants_Fields.WIDTH + incr_yAxis_MinValue + y_Axis_Offset) / y_Axis_Scale;
				incr_xAxis_MinValue = wfm_short_xAxis_MinValue * x_Axis_Scale - x_Axis_Offset;
				incr_xAxis_MaxValue = wfm_short_xAxis_MaxValue * x_Axis_Scale - x_Axis_Offset;
				incr_yAxis_MinValue = wfm_short_yAxis_MinValue * y_Axis_Scale - y_Axis_Offset;
				incr_yAxis_MaxValue = wfm_short_yAxis_MaxValue * y_Axis_Scale - y_Axis_Offset;
				
				int zoomPointer = 0;
				
				double _vscratio = (wfm_short_xAxis_MaxValue - wfm_short_xAxis_MinValue) / XYPlotConstants_Fields.WIDTH;
				double _iscratio = (wfm_short_yAxis_MaxValue - wfm_short_yAxis_MinValue) / XYPlotConstants_Fields.WIDTH;
				vscratio = _vscratio;
				iscratio = _iscratio;
				
                resetCurrentZoomPointers();
				
				int[][] localCurrentPointersForZoom = currentPointersForZoom;

				short x_Val = 0;
				short y_Val = 0;

				// Rebuilds the grid the same way as setZoomInWindow, but reads samples directly
				// from XYData.
				for (int i = x_min; i < x_max; i++)
				{
					for (int j = y_min; j < y_max; j++)
					{
						int i_index = localPreviousPointers[i][j];
						if (i_index != - 1)
						{
							x_Val = (short) (long) System.Math.Round((xyData.XOriginalData[i_index] - wfm_short_xAxis_MinValue) / _vscratio);
							y_Val = (short) (long) System.Math.Round((xyData.YOriginalData[i_index] - wfm_short_yAxis_MinValue) / _iscratio);
							
							if (x_Val >= 0 && x_Val < XYPlotConstants_Fields.WIDTH && y_Val >= 0 && y_Val < XYPlotConstants_Fields.HEIGHT)
							{
								localCurrentPointersForZoom[x_Val][y_Val] = i_index;
								previousFirstQuadrantPointers[x_Val / 3][y_Val / 3] = i_index;
								zoomPointer++;
							}
						}
					}
				}
				
				zoomDataLength = zoomPointer;
				
				copyCurrentToPrevious();
			}
			catch (System.Exception)
			{
				System.Console.Out.WriteLine(GetType().FullName + ".zoomOut:");
			}
			
			// As in setZoomInWindow, highlight and cursors are re-projected and the UI notified
			// even after a caught exception.
			if (XYPlotModel.XYConfigurations.SecondCursorReqd)
			{
				highlightPlotBetween(XYPlotModel.XYConfigurations.HighlightStart, XYPlotModel.XYConfigurations.HighlightStop);
				adjustTwoCursors(XYPlotConstants_Fields.HEIGHT);
			}
			notifyUI();
		}
		protected internal override void  convertToDotConnectWaveform()
		{
			try
			{
				XYData xyData = XYPlotModel.XYData;
				for (int i = 0; i < xyData.RecordLength; i++)
				{
					// Rounds by adding 0.5 and truncating toward zero, which differs from
					// Math.Round for negatives: -1.7 gives -1 here and -2 there. Every sample goes
					// to updateDotConnectBuffer with no bounds check.
					short xs = (short) ((xOriginalArray_reference[i] - wfm_short_xAxis_MinValue) / vscratio + 0.5);
					short ys = (short) ((yOriginalArray_reference[i] - wfm_short_yAxis_MinValue) / iscratio + 0.5);
					updateDotConnectBuffer(i, xs, ys);
				}
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine(GetType().FullName + ".convertToDotConnectWaveform:");
				SupportClass.WriteStackTrace(e, Console.Error);
			}
		}
		/// <summary>
		/// Scans samples from start up to but not including stop. An out-of-range start throws
		/// inside the try and is only logged.
		/// </summary>
		public virtual void  highlightPlotBetween(int start, int stop)
		{
			try
			{
				yMax = start;
				yMin = start;
				
				// The pixel row of the first sample is the starting extreme, so yMax and yMin stay
				// at start if no later sample beats it.
				int ysMax = (short) System.Math.Round((yOriginalArray_reference[start] - wfm_short_yAxis_MinValue) / iscratio);
				int ysMin = ysMax;

                resetHighlightPointers();

				for (int i = start; i < stop; i++)
				{
					short xs = (short) System.Math.Round((xOriginalArray_reference[i] - wfm_short_xAxis_MinValue) / vscratio);
					short ys = (short) System.Math.Round((yOriginalArray_reference[i] - wfm_short_yAxis_MinValue) / iscratio);
					
					int XS = xs;
					int YS = ys;
					
					// Strict comparisons keep the earliest sample when several share the highest
					// or lowest row.
					if (ys > ysMax)
					{
						ysMax = ys;
						yMax = i;
					}
					
					if (ys < ysMin)
					{
						ysMin = ys;
						yMin = i;
					}
					
					if (XS >= 0 && XS < XYPlotConstants_Fields.WIDTH && YS >= 0 && YS < XYPlotConstants_Fields.HEIGHT)
					{
						// As in convertPlotData, the first highlight sample to reach a pixel
						// claims it, and the one-third grid keeps the latest claim in each 3x3
						// block.
						if (highlightStartPointers[XS][YS] == - 1)
						{
							highlightStartPointers[XS][YS] = i;
							highlightFirstQuadrantStartPointers[XS / 3][YS / 3] = i;
						}
					}
				}
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine(GetType().FullName + ".highlightPlotBetween:");
				SupportClass.WriteStackTrace(e, Console.Error);
			}
		}
		
		/// <summary>
		/// Draws the highlight range as magenta segments joining consecutive on-grid samples.
		/// Off-grid samples are skipped, so the next on-grid sample is joined to the last one
		/// drawn. It also updates yMax and yMin the same way highlightPlotBetween does.
		/// </summary>
		public virtual void  highlightPlotConnect(System.Drawing.Graphics buffer, bool halfScreen)
		{
			int start = XYPlotModel.XYConfigurations.HighlightStart;
			int stop = XYPlotModel.XYConfigurations.HighlightStop;
			
			Pen highlightPen = new Pen(new SolidBrush(Color.Magenta), 1);
			
			int xs_copy = - 1;
			int ys_copy = - 1;
			
			try
			{
				yMax = start;
				yMin = start;
				
				int ysMax = (short) System.Math.Round((yOriginalArray_reference[start] - wfm_short_yAxis_MinValue) / iscratio);
				int ysMin = ysMax;

				for (int i = start; i < stop; i++)
				{
					short xs = (short) System.Math.Round((xOriginalArray_reference[i] - wfm_short_xAxis_MinValue) / vscratio);
					short ys = (short) System.Math.Round((yOriginalArray_reference[i] - wfm_short_yAxis_MinValue) / iscratio);
					
					int XS = xs;
					int YS = ys;
					
					if (ys > ysMax)
					{
						ysMax = ys;
						yMax = i;
					}
					
					if (ys < ysMin)
					{
						ysMin = ys;
						yMin = i;
					}
					
					if (XS >= 0 && XS < XYPlotConstants_Fields.WIDTH && YS >= 0 && YS < XYPlotConstants_Fields.HEIGHT)
					{
						//Draw only if pointers point some value
						if (xs_copy != - 1)
						{
							//Half the Dot connect is achieved by choosing only one of four neighbouring Pixels
							if (halfScreen)
								buffer.DrawLine(highlightPen, xs_copy / 3, ys_copy / 3, XS / 3, (XYPlotConstants_Fields.HALF_SCREEN_HEIGHT - 1) - YS / 3);
							else
							{
								// Rows are flipped because screen y grows downward: row 0 is drawn
								// at HEIGHT - 1.
								buffer.DrawLine(highlightPen, xs_copy, ys_copy, XS, (XYPlotConstants_Fields.HEIGHT - 1) - YS);
							}
						}
						xs_copy = XS;
						// The stored previous point is already flipped at full height. The
						// half-screen branch divides it by 3, while the current point is flipped
						// at half height.
						ys_copy = (XYPlotConstants_Fields.HEIGHT - 1) - YS;
					}
				}
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine(GetType().FullName + ".highlightPlotBetween:");
				SupportClass.WriteStackTrace(e, Console.Error);
			}
		}
		
		/// <summary>
		/// Resets every cell to -1, the empty marker that highlightPlotBetween and
		/// generateTwoCursorData test.
		/// </summary>
		public virtual void  resetHighlightPointers()
		{
			int i, j;
			for (i = 0; i < XYPlotConstants_Fields.WIDTH; i++)
			{
				for (j = 0; j < XYPlotConstants_Fields.HEIGHT; j++)
				{
					highlightStartPointers[i][j] = - 1;
				}
			}
			
			for (i = 0; i < XYPlotConstants_Fields.HALF_SCREEN_WIDTH; i++)
			{
				for (j = 0; j < XYPlotConstants_Fields.HALF_SCREEN_HEIGHT; j++)
				{
					highlightFirstQuadrantStartPointers[i][j] = - 1;
				}
			}
		}
		/// <summary>
		/// Looks for a highlighted sample near a click and moves the active cursor onto it. It
		/// returns false only when nothing is found, and returns true even after a caught
		/// exception.
		/// </summary>
		public override bool generateTwoCursorData(int x, int y, int width, int height)
		{
			// Search radius in pixels: 5 in full screen, 3 on the smaller grid.
			int RADIUS_FULL_SCREEN = 5;
			if (!XYPlotModel.FullScreen)
				RADIUS_FULL_SCREEN = 3;
			
			try
			{
				int XMIN = x - RADIUS_FULL_SCREEN;
				int YMIN = y - RADIUS_FULL_SCREEN;
				int XMAX = x + RADIUS_FULL_SCREEN;
				int YMAX = y + RADIUS_FULL_SCREEN;
				
				int tempReference;
				if (XMIN > XMAX)
				{
					tempReference = XMIN;
					XMIN = XMAX;
					XMAX = tempReference;
				}
				if (YMIN > YMAX)
				{
					tempReference = YMIN;
					YMIN = YMAX;
					YMAX = tempReference;
				}
				
				// Clamps the box to the view; for example, x = 2 and y = 100 with radius 5 give
				// columns 0..6 and rows 95..104, because the upper edges are exclusive.
				if (XMIN < 0)
					XMIN = 0;
				if (YMIN < 0)
					YMIN = 0;
				
				if (XMAX >= width)
					XMAX = width - 1;
				if (YMAX >= height)
					YMAX = height - 1;
				
				int[][] localHighlightStartPointers = highlightStartPointers;
				if (!XYPlotModel.FullScreen)
					localHighlightStartPointers = highlightFirstQuadrantStartPointers;
				
				int startXValue = x, startYValue = y;
				int startArrayReference = - 1;
				
				// Scans column by column and stops at the first hit, so the leftmost, then
				// lowest-row, highlighted pixel wins.
				for (int p = XMIN; p < XMAX; p++)
				{
					if ((startArrayReference != - 1))
						break;
					
					for (int q = YMIN; q < YMAX; q++)
					{
						startArrayReference = localHighlightStartPointers[p][q];
						if (startArrayReference != - 1)
						{
							startXValue = p;
							startYValue = q;
							break;
						}
					}
				}
				
				if (startArrayReference == - 1)
				{
					return false;
				}
				//Active CURSOR needs to be moved
				if (XYPlotModel.CursorNumber == 1)
				{
					XYPlotModel.XYCursorData.X1 = startXValue;
					// Cursor y is stored flipped, as height minus the grid row.
					XYPlotModel.XYCursorData.Y1 = (height - startYValue);
					firstCursorIndex = startArrayReference;
				}
				else
				{
					XYPlotModel.XYCursorData.X2 = startXValue;
					XYPlotModel.XYCursorData.Y2 = (height - startYValue);
					secondCursorIndex = startArrayReference;
				}
				
				if (firstCursorIndex != - 1 && secondCursorIndex != - 1)
				{
					XYPlotModel.TwoCursorResultProvider.calculate(firstCursorIndex, secondCursorIndex);
				}
			}
			catch (System.Exception e)
			{
				System.Console.Out.WriteLine(GetType().FullName + ".generateTwoCursorData:");
				SupportClass.WriteStackTrace(e, Console.Error);
			}
			return true;
		}
		
		/// <summary>
		/// Clears the zoom stack and files and recomputes the full-view ranges and ratios. Cursor
		/// indices kept from before are then re-projected onto the full view.
		/// </summary>
		public override void  resetZoom()
		{
			resetCurrentZoomPointers();
			clearZoomFiles();
			stack.Clear();
			
			zoomInCount = 0;
			incrementRanges(XYPlotModel.XYData);
			initializeShortRangesAndRatios();
			XYPlotModel.resetCursorData();
			XYPlotModel.resetCursorResults();
			
			if (XYPlotModel.XYConfigurations.SecondCursorReqd)
			{
				highlightPlotBetween(XYPlotModel.XYConfigurations.HighlightStart, XYPlotModel.XYConfigurations.HighlightStop);
				adjustTwoCursors(XYPlotConstants_Fields.HEIGHT);
			}
			notifyUI();
		}
		
		/// <summary>
		/// Re-projects the samples under both cursors with the current ranges and ratios, storing y
		/// as height minus row. It must run after any change to vscratio or iscratio.
		/// </summary>
		public virtual void  adjustTwoCursors(int height)
		{
			
			// there is no need to recalculate the results as the Element
			// starting point remain the same.
			// OR If there is a change in element starting point due to zoom in/out
			// then the results too needs to be recalculated
			short xs, ys;
			if (firstCursorIndex != - 1)
			{
				xs = (short) System.Math.Round((xOriginalArray_reference[firstCursorIndex] - wfm_short_xAxis_MinValue) / vscratio);
				ys = (short) System.Math.Round((yOriginalArray_reference[firstCursorIndex] - wfm_short_yAxis_MinValue) / iscratio);
				XYPlotModel.XYCursorData.X1 = xs;
				XYPlotModel.XYCursorData.Y1 = (height - ys);
			}
			
			if (secondCursorIndex != - 1)
			{
				xs = (short) System.Math.Round((xOriginalArray_reference[secondCursorIndex] - wfm_short_xAxis_MinValue) / vscratio);
				ys = (short) System.Math.Round((yOriginalArray_reference[secondCursorIndex] - wfm_short_yAxis_MinValue) / iscratio);
				XYPlotModel.XYCursorData.X2 = xs;
				XYPlotModel.XYCursorData.Y2 = (height - ys);
			}
			
			// On the half-screen view, adjustCursorData is called after the full-scale positions
			// are set.
			if (!XYPlotModel.FullScreen)
			{
				XYPlotModel.adjustCursorData();
			}
		}
	}
}
