using System;
using System.Collections;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.XYplots.Mask;
using Zalrotor.Scope.Applications.PWR.XYplots.Util;


namespace Zalrotor.Scope.Applications.PWR.XYplots
{
    /// <summary>
    /// Plots waveform points on log10-scaled axes. Axis bounds held in incr_*_MinValue/MaxValue are
    /// exponents (for example -3 and 2 span 0.001 to 100) and are compared against getLogValue of
    /// each sample.
    /// </summary>
    public class XYLogPlot : XYPlot
    {
        // Member variables for the Ranges
        public const double LOG_MIN = 0.00001d;
        /// <summary>
        /// Added to the log of the minimum and subtracted from the log of the maximum before
        /// rounding, so a value sitting exactly on a power of ten does not widen the axis by a
        /// whole decade.
        /// </summary>
        public const double LOG_CORRECTION = 0.00001d;

        /// <summary>
        /// Smallest positive sample value from findPositiveMin; samples below it are skipped
        /// because their log is undefined or off the left of the axis.
        /// </summary>
        private double xPosMin = 0;
        private double yPosMin = 0;


        /**
         * Costructor
         */
        public XYLogPlot(XYPlotModel aModel)
            : base(aModel)
        {
        }

        /// <summary>
        /// Bins every sample into a WIDTH x HEIGHT grid on log axes and threads samples that fall
        /// in the same cell into a linked list through pointers[]. Ranges are set up first so
        /// vscratio and iscratio are valid before any point is converted.
        /// </summary>
        public override void convertPlotData()
        {
            long ot = (((System.DateTime.Now.Ticks - 621355968000000000) / 10000));
            long nt;
            XYData xyd = XYPlotModel.XYData;
            initializeScaleAnOffset(xyd);
            incrementRanges(xyd);
            intializeArrayReferences(xyd);
            short xC;
            short yC;


            try
            {
                resetStartPointers();
                xC = 0; yC = 0;
                for (int i = 0; i < xyd.RecordLength; i++)
                {
                    double actXVal = (xOriginalArray_reference[i] * x_Axis_Scale - x_Axis_Offset); ;

                    //For Log plot ignore if ywveform value is less than
                    if (actXVal < xPosMin)
                    {
                        // Skipping here leaves xC and yC holding the previous point's values, so a
                        // later dot-connect call can see stale coordinates.
                        continue;
                        //out of bounds - continue to the next point
                    } // end if

                    // The cell index is the distance in decades from the axis minimum divided by
                    // decades per pixel. For example, with an axis from -2 to 2, a WIDTH of 400
                    // and a sample of 10, this gives (1 - (-2)) / 0.01 = 300.
                    xC = (short)System.Math.Round((getLogValue(actXVal) - incr_xAxis_MinValue) / vscratio);
                    double actYVal = (yOriginalArray_reference[i] * y_Axis_Scale - y_Axis_Offset);
                    //For Log plot ignore if ywveform value is less than
                    if (actYVal < yPosMin)
                    {
                        continue;
                        //out of bounds - continue to the next point
                    } // end if

                    yC = (short)System.Math.Round((getLogValue(actYVal) - incr_yAxis_MinValue) / iscratio);

                    // Points outside the grid are still passed to the dot-connect buffer below.
                    // Only the cell index arrays are limited to the grid.
                    if (xC >= 0 && xC < XYPlotConstants_Fields.WIDTH && yC >= 0 && yC < XYPlotConstants_Fields.HEIGHT)
                    {
                        // -1 marks an empty cell. startPointers keeps the first sample seen in
                        // each cell, and zoom in walks the grid starting from it.
                        if (startPointers[xC][yC] == -1)
                        {
                            startPointers[xC][yC] = i;

                            //The startPointers array stores the very first pointer encountered in each 
                            //subsection. To get the firstQuardant pointer we store the ones in the
                            //somewhat chaotic state we start the algorithm below.
                            //This will allow us in zoomin to have a very quick, very small lookup to
                            //get our first or subsequent zoomins
                            //The number of pairs is calculated to correspond to: WIDTH/3 and HEIGHT/3
                            firstQuadrantStartPointers[xC / 3][yC / 3] = i;
                        }

                        // Links the previous sample in this cell to the current one, so each
                        // cell's samples form a chain in record order that ends at -1.
                        if (currentPointers[xC][yC] != -1)
                        {
                            // make the previous pointer value to point to current pointer's pointer
                            // this helps to avoid going to subsection number 1 from the one that 
                            // was being traced in the previous traversal
                            pointers[currentPointers[xC][yC]] = i;

                            //Let us make sure any live pointer points to its own value
                            pointers[i] = -1;

                        }
                        currentPointers[xC][yC] = i;
                    }
                    if (XYPlotModel.DotConnect)
                    {
                        updateDotConnectBuffer(i, xC, yC);
                    }
                    // This is set inside the loop, so it stays false when the record is empty.
                    ConversionDone = true;
                } //end for

            }
            catch (System.Exception ex)
            {
                System.Console.Out.WriteLine(GetType().FullName + ".convertPlotData:");
                SupportClass.WriteStackTrace(ex, System.Console.Error);
            } //end try

            PlottingDone = true;
            nt = (((System.DateTime.Now.Ticks - 621355968000000000) / 10000));

        }//end convertPlotData

        /**
         * Sets the zoom for a particlaur window.
         */
        public override void setZoomInWindow(int x1, int y1, int x2, int y2)
        {
            // Zooms into the pixel rectangle from (x1,y1) to (x2,y2). The corners may come in
            // either order. Nesting is capped at 5 levels, and each level pushes the previous
            // ranges, corners and a saved grid file name so that zoomOut can restore them.
            int xMin = 0;
            int xMax = 0;
            int yMin = 0;
            int yMax = 0;

            try
            {
                zoomInCount++;

                XYData xyd = XYPlotModel.XYData;

                // A sixth request is ignored, and the count is held at 5 so it still matches the
                // stack depth.
                if (zoomInCount > 5)
                {
                    zoomInCount = 5;
                    return;
                }

                // store the state only once before doing any zooming in
                int[][] previousPoints;
                // Only the first zoom level starts from the full-record startPointers. Deeper
                // levels re-bin from the grid left by the last zoom.
                if (stack.Count == 0)
                {
                    previousPoints = startPointers;
                    copyStartToPrevious();
                }
                else
                {
                    // get the previous pointers from the current zoom window
                    previousPoints = previousPointers;
                }

                //Save the range that we were using before we zoomed.
                //We need old xAxis low and high and old yAxis low and high
                // we also need the xPixel1, xPixel2 and yPixel1, yPixel2
                ArrayList ar = new ArrayList();
                // The order of these entries is part of a contract: zoomOut reads indexes 0-3 as
                // ranges, 4-7 as corners and 8 as the file name.
                ar.Add(incr_xAxis_MinValue);
                ar.Add(incr_xAxis_MaxValue);
                ar.Add(incr_yAxis_MinValue);
                ar.Add(incr_yAxis_MaxValue);
                ar.Add(x_left);
                ar.Add(y_left);
                ar.Add(x_right);
                ar.Add(y_right);

                save_Previous350_350_file(zoomInCount);
                String fNew = fileNames_350_350[zoomInCount - 1];
                ar.Add(fNew);

                SupportClass.StackPush(stack, ar);

                x_left = x1;
                y_left = y1;
                x_right = x2;
                y_right = y2;


                xMin = x_left;
                xMax = x_right;
                yMin = y_left;
                yMax = y_right;

                int temp;
                if (xMin > xMax)
                {
                    temp = xMin;
                    xMin = xMax;
                    xMax = temp;
                }

                if (yMin > yMax)
                {
                    temp = yMin;
                    yMin = yMax;
                    yMax = temp;
                }

                //Determine the new xAxis/yAxis values.
                double xMinVal = incr_xAxis_MinValue;
                double yMinVal = incr_yAxis_MinValue;

                // Pixel positions are mapped linearly into the current log range. The y range is
                // also divided by WIDTH here, so it matches the x mapping only when WIDTH equals
                // HEIGHT.
                incr_xAxis_MinValue = (xMin * (incr_xAxis_MaxValue - xMinVal) / XYPlotConstants_Fields.WIDTH) + xMinVal;
                incr_xAxis_MaxValue = (xMax * (incr_xAxis_MaxValue - xMinVal) / XYPlotConstants_Fields.WIDTH) + xMinVal;
                incr_yAxis_MinValue = (yMin * (incr_yAxis_MaxValue - yMinVal) / XYPlotConstants_Fields.WIDTH) + yMinVal;
                incr_yAxis_MaxValue = (yMax * (incr_yAxis_MaxValue - yMinVal) / XYPlotConstants_Fields.WIDTH) + yMinVal;

                int plotCount = 0;

                resetCurrentZoomPointers();


                int[][] prevPointers = previousPointers;
                int[][] currentPoints = currentPointersForZoom;
                double xVal = (incr_xAxis_MaxValue - incr_xAxis_MinValue) / XYPlotConstants_Fields.WIDTH;
                double yVal = (incr_yAxis_MaxValue - incr_yAxis_MinValue) / XYPlotConstants_Fields.HEIGHT;
                // Only the first pointer in each cell is re-binned. Other samples chained in the
                // same cell are not revisited at this zoom level.
                for (int i = xMin; i < xMax; i++)
                {
                    for (int j = yMin; j < yMax; j++)
                    {
                        int pointer = previousPoints[i][j];
                        if (pointer == -1)
                            continue;

                        short xCoordinate = xOriginalArray_reference[pointer];

                        double yy = (xCoordinate * x_Axis_Scale - x_Axis_Offset);

                        //For Log plot ignore if ywveform value is less than
                        if (yy < xPosMin)
                        {
                            continue;
                            //out of bounds - continue to the next point
                        } // end if

                        xCoordinate = (short)System.Math.Round((XYPlot.getLogValue(yy) - incr_xAxis_MinValue) / xVal);

                        short yCoordinate = yOriginalArray_reference[pointer];

                        double yyy = (yCoordinate * y_Axis_Scale - y_Axis_Offset);

                        //For Log plot ignore if ywveform value is less than
                        if (yyy < yPosMin)
                        {
                            continue;
                            //out of bounds - continue to the next point
                        } // end if
                        yCoordinate = (short)System.Math.Round((XYPlot.getLogValue(yyy) - incr_yAxis_MinValue) / yVal);

                        if (xCoordinate < 0 || xCoordinate >= XYPlotConstants_Fields.WIDTH || yCoordinate < 0 || yCoordinate >= XYPlotConstants_Fields.HEIGHT)
                        {
                            //Out of Bounds. Continue to the next point.
                            continue;
                        }
                        {
                            currentPoints[xCoordinate][yCoordinate] = pointer;
                            // Cells are grouped 3x3 here, matching how convertPlotData builds its
                            // quadrant table.
                            previousFirstQuadrantPointers[xCoordinate / 3][yCoordinate / 3] = pointer;
                            plotCount++;
                        }
                    }// for j
                }// for i
                // The new grid becomes previousPointers, so the next zoom in or out starts from
                // it.
                copyCurrentToPrevious();
            }
            catch (System.Exception ex)
            {
                System.Console.Out.WriteLine(GetType().FullName + ".setZoomInWindow:");
                SupportClass.WriteStackTrace(ex, System.Console.Error);
            }
            notifyUI();
        }//end zoomIn


        /// <summary>
        /// Turns the linear data ranges into whole-decade log exponents and sets vscratio and
        /// iscratio, the decades per pixel. A minimum of zero or less is replaced by the smallest
        /// positive sample, because log is undefined there.
        /// </summary>
        private void convertRangesToLog()
        {
            XYData xyd = XYPlotModel.XYData;
            if (incr_xAxis_MinValue <= 0)
            {
                incr_xAxis_MinValue = findPositiveMin(xyd.XOriginalData, xyd.RecordLength, xyd.VertScaleX, xyd.VertOffsetX);
            }

            if (incr_yAxis_MinValue <= 0)
            {
                incr_yAxis_MinValue = findPositiveMin(xyd.YOriginalData, xyd.RecordLength, xyd.VertScaleY, xyd.VertOffsetY);
            }
            // These are captured before the mask can lower the minimums, so data filtering stays
            // tied to the data's own positive minimum.
            xPosMin = incr_xAxis_MinValue;
            yPosMin = incr_yAxis_MinValue;

            if (XYPlotModel.MaskOn && XYPlotModel.XYMaskController.XyMaskModel.getXYMaskData(XYPlotModel.LogScale).MaskDefined && XYPlotModel.XYConfigurations.MaskReqd)
            {
                XYMaskData xyMaskData = XYPlotModel.XYMaskController.XyMaskModel.getXYMaskData(XYPlotModel.LogScale);
                double maskXmin = xyMaskData.XMin;
                double maskYmin = xyMaskData.YMin;

                if (maskXmin < incr_xAxis_MinValue)
                {
                    incr_xAxis_MinValue = maskXmin;
                }

                if (maskYmin < incr_yAxis_MinValue)
                {
                    incr_yAxis_MinValue = maskYmin;
                }

            }


            // If the maximum is not positive, the axis collapses to the minimum. The equal-bounds
            // check below then widens it by one decade.
            if (incr_xAxis_MaxValue <= 0)
            {
                incr_xAxis_MaxValue = xPosMin;
            }

            if (incr_yAxis_MaxValue <= 0)
            {
                incr_yAxis_MaxValue = yPosMin;
            }

            double iXAxisMin;
            double iXAxisMax;
            double iYAxisMin;
            double iYAxisMax;

            if ((XYPlotModel.XYConfigurations.FixedLimitsReqd) &&
            (XYPlotModel.ScalingFixed))
            {
                // With fixed limits the exact user bounds are kept, only nudged inward by
                // LOG_CORRECTION.
                iXAxisMin = getLogValue(incr_xAxis_MinValue) + LOG_CORRECTION;
                iXAxisMax = getLogValue(incr_xAxis_MaxValue) - LOG_CORRECTION;
                iYAxisMin = getLogValue(incr_yAxis_MinValue) + LOG_CORRECTION;
                iYAxisMax = getLogValue(incr_yAxis_MaxValue) - LOG_CORRECTION;
            }
            else
            {
                //Take the xMin, yMin, xMax and yMax
                //The Mins are the floor of their log near value
                //The Maxes are the ceiling of their log near value
                //If after the Min, Max logs the min==max then min--.
                //The following line is made consistent with the ceil/min implementations
                //below for xMin, xMax, yMin and yMax.
                iXAxisMin = System.Math.Floor(getLogValue(incr_xAxis_MinValue) + LOG_CORRECTION);
                iXAxisMax = System.Math.Ceiling(getLogValue(incr_xAxis_MaxValue) - LOG_CORRECTION);
                iYAxisMin = System.Math.Floor(getLogValue(incr_yAxis_MinValue) + LOG_CORRECTION);
                iYAxisMax = System.Math.Ceiling(getLogValue(incr_yAxis_MaxValue) - LOG_CORRECTION);
            }

            // When the floor and the ceiling meet, for example when every value is exactly 10, the
            // range is widened to one decade so vscratio is never zero.
            if (iXAxisMin == iXAxisMax)
            {
                iXAxisMin--;
            }
            if (iYAxisMin == iYAxisMax)
            {
                iYAxisMin--;
            }

            incr_xAxis_MinValue = iXAxisMin;
            incr_xAxis_MaxValue = iXAxisMax;
            incr_yAxis_MinValue = iYAxisMin;
            incr_yAxis_MaxValue = iYAxisMax;

            vscratio = (iXAxisMax - iXAxisMin) / XYPlotConstants_Fields.WIDTH;
            iscratio = (iYAxisMax - iYAxisMin) / XYPlotConstants_Fields.HEIGHT;

        }

        /// <summary>
        /// Normal Increment:
        /// Log min/max == min/max (assume max is always greater than min)
        /// iXAxisMin = Math.floor(getLogValue(incr_xAxis_MinValue) + LOG_CORRECTION);
        /// iXAxisMax = Math.ceil(getLogValue(incr_xAxis_MaxValue) - LOG_CORRECTION);
        /// Single Valued output:
        /// iXAxisMin == iXAxisMax
        /// iXAxisMin--
        /// Fixed Increment:
        /// Log min/max == min/max (assume max is always greater than min)
        /// iXAxisMin = getLogValue(incr_xAxis_MinValue) + LOG_CORRECTION);
        /// iXAxisMax = getLogValue(incr_xAxis_MaxValue) - LOG_CORRECTION);
        /// </summary>
        /// <param name="anXYData"></param>
        /**
     * increments the range for both x and y axis by some predetermined increment
     */
        protected internal override void incrementRanges(XYData anXYData)
        {
            // The base class computes linear ranges first, and this method converts them to log
            // afterwards. Reversing the order would take the log of values that are already
            // exponents.
            base.incrementRanges(anXYData);
            //Take the wfmMin or maskMin, whichever is minimum and use it for incrementing
            //Similarly take the wfmMax or maskMax, whichever is maximum and use it for incrementing
            //for X axis first
            convertRangesToLog();
        }

        /**
     * Writes the statelist as well as plot data to a static file.
     */
        public override void zoomOut()
        {
            // Goes back one zoom level. Level 1 resets completely. Deeper levels restore the
            // ranges saved two pushes back and re-bin from the stored grid using the popped
            // corners.
            XYData xyd = XYPlotModel.XYData;


            try
            {
                // Returning from the first zoom level needs no re-binning, because resetZoom
                // restores the full plot.
                if (zoomInCount == 1)
                {

                    stack.Pop();
                    zoomInCount--;
                    resetZoom();
                    return;
                }

                if (stack.Count == 0 && zoomInCount == 0)
                {
                    zoomInCount = 0;
                    return;
                }

                int[][] prevPos = previousPointers;

                if (zoomInCount > 0)
                {
                    ArrayList State = (ArrayList)stack.Pop();
                    if (zoomInCount >= 2)
                    {
                        // ToArray lists the stack from top to bottom, so this index picks an entry
                        // counted from the bottom of the stack.
                        ArrayList aArrayList = (ArrayList)stack.ToArray()[stack.Count - ((zoomInCount - 2) + 1)];
                        incr_xAxis_MinValue = (double)aArrayList[0];
                        incr_xAxis_MaxValue = (double)aArrayList[1];
                        incr_yAxis_MinValue = (double)aArrayList[2];
                        incr_yAxis_MaxValue = (double)aArrayList[3];

                        retrieve_Previous350_350_file(aArrayList[8].ToString());

                        if (zoomInCount == 2)
                        {
                            // Going back to level 1 re-bins from the unzoomed startPointers
                            // instead of the zoomed grid.
                            prevPos = startPointers;
                        }
                    }
                    x_left = (int)State[4];
                    y_left = (int)State[5];
                    x_right = (int)State[6];
                    y_right = (int)State[7];

                }
                else
                {
                    stack.Pop();
                    return;
                }

                if (zoomInCount == 1)
                {
                    return;
                }
                else
                {
                    zoomInCount--;
                }

                //Inverse zoom to here....

                int xMin = x_left;
                int xMax = x_right;
                int yMin = y_left;
                int yMax = y_right;

                int temp;

                if (xMin > xMax)
                {
                    temp = xMin;
                    xMin = xMax;
                    xMax = temp;
                }

                if (yMin > yMax)
                {
                    temp = yMin;
                    yMin = yMax;
                    yMax = temp;
                }

                //Determine the new xAxis/yAxis values.
                double xMinVal = incr_xAxis_MinValue;
                double yMinVal = incr_yAxis_MinValue;

                incr_xAxis_MinValue = xMin * (incr_xAxis_MaxValue - xMinVal) / XYPlotConstants_Fields.WIDTH + xMinVal;
                incr_xAxis_MaxValue = xMax * (incr_xAxis_MaxValue - xMinVal) / XYPlotConstants_Fields.WIDTH + xMinVal;
                incr_yAxis_MinValue = yMin * (incr_yAxis_MaxValue - yMinVal) / XYPlotConstants_Fields.WIDTH + yMinVal;
                incr_yAxis_MaxValue = yMax * (incr_yAxis_MaxValue - yMinVal) / XYPlotConstants_Fields.WIDTH + yMinVal;

                int plotCount = 0;

                // Update the Zoom Pointers

                double xValue = (incr_xAxis_MaxValue - incr_xAxis_MinValue) / XYPlotConstants_Fields.WIDTH;
                double yValue = (incr_yAxis_MaxValue - incr_yAxis_MinValue) / XYPlotConstants_Fields.HEIGHT;

                xOriginalArray_reference = xyd.XOriginalData;
                yOriginalArray_reference = xyd.YOriginalData;
                short xC = 0;
                short yC = 0;
                resetCurrentZoomPointers();
                int[][] currentPoints = currentPointersForZoom;
                for (int i = xMin; i < xMax; i++)
                {

                    for (int j = yMin; j < yMax; j++)
                    {
                        int pointer = prevPos[i][j];
                        if (pointer == -1)
                            continue;

                        double aValue = xOriginalArray_reference[pointer] * x_Axis_Scale - x_Axis_Offset;

                        //For Log plot ignore if ywveform value is less than
                        if (aValue < xPosMin)
                        {
                            continue;
                            //out of bounds - continue to the next point
                        } // end if

                        xC = (short)System.Math.Round((getLogValue(aValue) - incr_xAxis_MinValue) / xValue);
                        double actYVal = (yOriginalArray_reference[pointer] * y_Axis_Scale - y_Axis_Offset);
                        //For Log plot ignore if ywveform value is less than
                        if (actYVal < yPosMin)
                        {
                            continue;
                            //out of bounds - continue to the next point
                        } // end if

                        yC = (short)System.Math.Round((getLogValue(actYVal) - incr_yAxis_MinValue) / yValue);

                        if (xC < 0 || xC >= XYPlotConstants_Fields.WIDTH || yC < 0 || yC >= XYPlotConstants_Fields.HEIGHT)
                        {
                            //Out of Bounds. Continue to the next point.
                            continue;
                        }
                        {
                            currentPoints[xC][yC] = pointer;
                            // Cells are grouped 3x3 here, matching the grouping used when zooming
                            // in.
                            previousFirstQuadrantPointers[xC / 3][yC / 3] = pointer;
                            plotCount++;
                        }
                    }

                }

                copyCurrentToPrevious();


            } //end try
            catch (System.Exception ex)
            {
                System.Console.Out.WriteLine(GetType().FullName + ".zoomOut:");
            } //end catch

            notifyUI();
        }//end zoomOut



        /// <summary>
        /// Returns the smallest scaled sample value above 0, never below LOG_MIN. It also returns
        /// LOG_MIN when the record is empty or has no positive sample, so the log stays finite.
        /// </summary>
        private double findPositiveMin(short[] array, int arrLength, double scale, double offset)
        {
            double val;
            double min = System.Double.MaxValue;
            for (int i = 0; i < arrLength; i++)
            {
                val = (((array[i] * scale) - offset));
                if (val > 0)
                {
                    if (val < min)
                    {
                        min = val;
                    }
                }
            }

            if (min < LOG_MIN || min >= System.Double.MaxValue)
            {
                min = LOG_MIN;
            }
            return min;
        }

        /**
     * This method walks thru the source record and converts the value in it to the xyplot
     * unit and get the x and y coordinates. From these coordinates a intermediate dotconnect
     * matrix is created.
     */
        override protected internal void convertToDotConnectWaveform()
        {
            try
            {
                XYData xyd = XYPlotModel.XYData;
                for (int i = 0; i < xyd.RecordLength; i++)
                {
                    double xVal = (xOriginalArray_reference[i] * x_Axis_Scale - x_Axis_Offset);

                    //For Log plot ignore if ywveform value is less than
                    if (xVal < xPosMin)
                    {
                        continue;
                        //out of bounds - continue to the next point
                    } // end if

                    // Adding 0.5 and truncating rounds only non-negative values correctly.
                    // Negative results are truncated toward zero.
                    short xC = (short)((getLogValue(xVal) - incr_xAxis_MinValue) / vscratio + 0.5);
                    double actYVal = (yOriginalArray_reference[i] * y_Axis_Scale - y_Axis_Offset);
                    //For Log plot ignore if ywveform value is less than
                    if (actYVal < yPosMin)
                    {
                        continue;
                        //out of bounds - continue to the next point
                    } // end if
                    short yC = (short)((getLogValue(actYVal) - incr_yAxis_MinValue) / iscratio + 0.5);
                    updateDotConnectBuffer(i, xC, yC);
                }//end for
            }
            catch (System.Exception ex)
            {
                System.Console.Out.WriteLine(GetType().FullName + ".convertToDotConnectWaveform:");
                SupportClass.WriteStackTrace(ex, System.Console.Error);
            }
        }//end convertToDotConnectWaveform


        /// <summary>
        /// Initalize the XYLogPlot's ratios for Horizontal and Vertical
        /// representations - similar to XYPlot
        /// </summary>
        protected internal override void initializeShortRangesAndRatios()
        {
            //Do nothing for XY Log Plot.
        }



        /// <summary>
        /// Mask limits are stored in linear units and converted here to the log coordinates this
        /// plot uses.
        /// </summary>
        protected internal override double getMaskXMin(XYMaskData maskData)
        {
            return getLogValue(maskData.XMin);
        }

        protected internal override double getMaskYMin(XYMaskData maskData)
        {
            return getLogValue(maskData.YMin);
        }

        protected internal override double getMaskXMax(XYMaskData maskData)
        {
            return getLogValue(maskData.XMax);
        }

        protected internal override double getMaskYMax(XYMaskData maskData)
        {
            return getLogValue(maskData.YMax);
        }

    }//end XYLogPlot
}//end namespace
