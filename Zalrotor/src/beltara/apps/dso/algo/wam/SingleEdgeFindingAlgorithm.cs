using System;
using beltara.api.tds.waveform;
using beltara.apps.dso.algo.wam.util;
using beltara.apps.dso.proxies;

namespace beltara.apps.dso.algo.wam
{
	
	/// <summary>
	/// Class SingleEdgeFindingAlgorithm
	/// FinEdge Package v1.0
	/// </summary>
	//##ModelId=47BD005E036B
	public sealed class SingleEdgeFindingAlgorithm:AbstractEdgeFindingAlgorithm
	{
		
		//##ModelId=47BD00EC00F2
		internal MandatoryInputForSEFA mInputs = null;
		//##ModelId=47BD00F3038A
		internal ExpectedInputForSEFA eInputs = null;
		
		//##ModelId=47BD010800CB
        private int waveformIndex = 0;
		//##ModelId=47BD0110028B
        private int numEdgesInBufferOne = 0;
		//##ModelId=47BD012201CB
		private short levelOneDLBandPlus = 0;
		//##ModelId=47BD012C020B
		private short levelOneDLBandMinus = 0;
		//##ModelId=47BD01350271
        private sbyte edgeOneState = 1; 
		//##ModelId=47BD013E01B4
		private int carryoverStartIndex = 0;
		//##ModelId=47BD01440196
		private bool carryoverFlag = false;
		//##ModelId=47BD0148005B
        private short carryoverLength = 0;

        /// <summary>
        /// Slope of the first edge stored in the buffer for this run. Only setFirstEdgeType writes
        /// it, and only while the edge count is still zero.
        /// </summary>
        private sbyte firstEdgeOneSlope;

        private static SingleEdgeFindingAlgorithm fieldSEFA = null;
        /// <summary>
        /// The constructor is private, so the only instance comes from
        /// getSingleEdgeFindingAlgorithm and its state lives across calls and chunks.
        /// </summary>
        private SingleEdgeFindingAlgorithm()
        {
            mInputs = MandatoryInputForSEFA.getMandatoryInputForSEFA();
            eInputs = ExpectedInputForSEFA.getExpectedInputForSEFA();
        }

		
		//##ModelId=47C68EB10323
		public static SingleEdgeFindingAlgorithm getSingleEdgeFindingAlgorithm()
		{
            // Lazy creation with no lock. Two threads arriving here together could each build an
            // instance, so the first call should come from a single thread.
            if (null == fieldSEFA)
            {
				fieldSEFA = new SingleEdgeFindingAlgorithm();
            }
			return fieldSEFA;
		}

		/// <summary> 
		/// Method executeEdgeFinding
		/// This is the interface to the Client
		/// Return Type : void
		/// Exception : WAMException
		/// </summary>
		//##ModelId=47BEBD7102E4
		public override void  executeEdgeFinding()
		{
			// The order matters here. The carryover state must be loaded before execute reads
			// samples, and postExecute saves the tail for the next chunk only after every edge in
			// this chunk has been found.
			preExecute();
            carryOverAtStartOfChunk();
            execute();
            postExecute();            
		}
		
		/// <summary>
		/// Method carryOverAtStartOfChunk
		/// This method gets the carryover information from the chunk.
		/// Return Type : void
		/// Exception : N/A
		/// </summary>
		//##ModelId=47BEBD7300DB
		protected internal override void  carryOverAtStartOfChunk()
		{
			sbyte ch = AbstractExpectedInputs.Channel;
            // The flag is copied into the local field and then read by the crossing code. The
            // shared WfmChunkInfo flag is cleared by updateCarryoverIndex once the buffer is used
            // up, but the local copy stays set for the rest of the chunk.
            setCarryoverFlag(WfmChunkInfo.getWfmChunkInfo(ch).CarryoverFlag);
            carryOverBuffer = WfmChunkInfo.getWfmChunkInfo(ch).getCarryOverBuffer();
            if (!WfmChunkInfo.getWfmChunkInfo(ch).CarryoverFlag)
            {
                //no carry over, calculate edge 1 information.
                calculateFirstedgeState();
            }
            else
            {
                // A carried-over chunk keeps the edge state the last chunk ended with, so a level
                // crossing that straddles the chunk boundary is still detected once.
                setEdgeOneState(WfmChunkInfo.getWfmChunkInfo(ch).EdgeState);
            }
            // This counts the carried samples still to be read. Data and updateCarryoverIndex use
            // it up one sample at a time.
            CarryoverLength = WfmChunkInfo.getWfmChunkInfo(ch).CarryOverSize;		
		}

        public void calculateFirstedgeState()
        {
            // The state is left unchanged when the first sample lies inside the hysteresis band.
            // It keeps whatever value the previous run stored, or 1 for a new instance.
            short firstData;            
            // only use the first waveform data to calculate state 
            if (1 == AbstractMandatoryInputs.Waveform.DataType)
            {
                // DataType 1 means the samples are held as shorts. Any other type is read as ints
                // and narrowed to short, which can wrap values outside the short range.
                firstData = ((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[0];
            }
            else
            {
                firstData = (short)((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[0];
            }
            //If the first waveform data is smaller than the lower voltage level interval, the initial edge state = -1
            if (firstData < getHysteresislevelOneMinus())
                setEdgeOneState(-1);            
            else if (firstData > getHysteresislevelOnePlus())  //If the first waveform data is greater than the upper voltage level interval, the initial edge state = 1
                setEdgeOneState(1);        
        }

		
		/// <summary>
		/// Method carryOverAtEndOfChunk
		/// This method stores the carryover information in the carryover buffer.
		/// Return Type : void
		/// Exception : N/A
		/// </summary>
		//##ModelId=47BEBD7400D5
		protected internal override void  carryOverAtEndOfChunk()
		{
			int count = 0;
            short carryOverSize = 0;
			sbyte ch = AbstractExpectedInputs.Channel;
            //Initial to be zero
            WfmChunkInfo.getWfmChunkInfo(ch).CarryOverSize = (short)carryOverSize;
            // Samples from the last found edge to the end of the chunk.
            count = AbstractMandatoryInputs.Waveform.Length - Startindex;
            //if count>fliter then update count to fit size 
            if (count > getFilterLength())
            {
                // With a long tail, only the last getFilterLength() samples are kept. For example,
                // with Length 1000, Startindex 200 and filter 50, count is 950 and samples 950 to
                // 999 are carried, 50 in all.
                count = AbstractMandatoryInputs.Waveform.Length - getFilterLength();
            }
            else
                count = Startindex;
            // test this chunk should do carry or not
            if (0 != count)
                WfmChunkInfo.getWfmChunkInfo(ch).CarryoverFlag = true;
            else
                WfmChunkInfo.getWfmChunkInfo(ch).CarryoverFlag = false;
                            
            // The buffer is refreshed before the new tail is written at index 0.
            WfmChunkInfo.getWfmChunkInfo(ch).refreshBuffer();

            if (WfmChunkInfo.getWfmChunkInfo(ch).CarryoverFlag && count!= 0 )
            {
                // Here count is the first index to copy, not a number of samples. The loop copies
                // from that index to the end of the chunk into j = 0, 1 and so on.
                for (int i = count, j = 0; i < AbstractMandatoryInputs.Waveform.Length; i++, j++)
                {
                    //From index of count to the index of data waveform length-1, save carry over data.
                    if (1 == AbstractMandatoryInputs.Waveform.DataType)
                    {
                        WfmChunkInfo.getWfmChunkInfo(ch).setCarryOverBuffer(j, ((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[i]);
                        carryOverSize++;
                    }
                    else
                    {
                        WfmChunkInfo.getWfmChunkInfo(ch).setCarryOverBuffer(j, (short)(((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[i]));
                        carryOverSize++;
                    }
                }
            }
            // The size is written last, so it is zero when nothing was copied.
            WfmChunkInfo.getWfmChunkInfo(ch).CarryOverSize = (short)carryOverSize;
            // The final edge state is kept so the next chunk can continue the hysteresis where
            // this one ended.
            WfmChunkInfo.getWfmChunkInfo(ch).EdgeState = getEdgeOneState();
		}
		/// <summary>
		/// Method execute
		/// This method finds the  edges for a given waveform.
		/// Return Type : void
		/// Exception : WAMException
		/// </summary>
		//##ModelId=47BEBD74023E
		protected internal override void  execute()
		{
            sbyte ch = AbstractExpectedInputs.Channel;
            // get reference level ID
			sbyte levelID = mInputs.RefLevelOneID;
            sbyte slope = eInputs.SlopeOne;
            int WfmLength = AbstractMandatoryInputs.Waveform.Length;
            // This value is not used below. The loop re-reads the shared flag on every pass
            // because updateCarryoverIndex can clear it partway through.
            bool m_carryoverFlag = WfmChunkInfo.getWfmChunkInfo(ch).CarryoverFlag;
            //find edge 1 for the record
            while ((WaveformIndex < WfmLength))
			{
				// While carrying over, Data comes from the carryover buffer and WaveformIndex
				// stays at 0. The first chunk sample is tested only after the buffer is used up.
				findEdge(levelID, slope);
                //while carrying over, step through the carryover buffer
                if (WfmChunkInfo.getWfmChunkInfo(ch).CarryoverFlag)
                {
                    updateCarryoverIndex();
                }
                else
                {
                    // Each sample after the carryover moves one index forward.
                    WaveformIndex += 1;
                }
			}
            //if WaveformIndex<the interested WaveformLength throw error
            if (WaveformIndex < WfmLength)
			{
                throw new WAMException("WAM1");
            }
            //if not in volts find possible errors.
			if (!AbstractExpectedInputs.HysteresisInVolt)
			{
                // These checks run only when hysteresis is in digitizing levels and no edge was
                // found. Each one reports which side of the signal range the band fell outside.
                if (0 == getNumEdgesInBufferOne())
                {
                    //When already no new edge, there are several cases:
                    if (getHysteresislevelOnePlus() <= MinLevelIDL) 
                    {
                        //maxPlusLevelID<minLevelID
                        throw new WAMException("WAM2");
                    }
                    if (getHysteresislevelOneMinus() >= MaxLevelIDL)
                    {
                        // minusLevelID>maxIgDLQ
                        throw new WAMException("WAM3");
                    }
                    if (getHysteresislevelOnePlus() >= MaxLevelIDL)
                    {
                        //PlusLevelID>maxIgDLQ
                        throw new WAMException("WAM4");
                    }
                    if (getHysteresislevelOneMinus() <= MinLevelIDL)
                    {
                        //maxMinusLeveID<minIgDLQ
                        throw new WAMException("WAM5");
                    }
                }
                //Cross over HI distance
                if ((getHysteresislevelOnePlus() >= (MaxLevelIDL - PkPkVoltageInDL / 40))
					|| (getHysteresislevelOneMinus() <= (MinLevelIDL + PkPkVoltageInDL / 40)))
				{
					throw new WAMException("WAM6");
				}
			}
		}
		
		/// <summary>
		/// Method findEdge
		/// This method finds an edge for a given ReferenceLevelID & SlopeID.
		/// Return Type : void
		/// Exception : N/A
		/// </summary>
		//##ModelId=47BEBD750119
		internal void  findEdge(sbyte levelID, sbyte slope)
		{
            // CROSSING runs both searches on the same sample, rising first and then falling. The
            // rising search may flip the state to 1 before the falling search runs.
            if ((EdgeSlope.RISING == slope) || (EdgeSlope.CROSSING == slope))
            {
                findRisingEdge(levelID, slope);
            }
            if ((EdgeSlope.FALLING == slope) || (EdgeSlope.CROSSING == slope))
            {
                findFallingEdge(levelID, slope);
            }
        }
		
		/// <summary>
		/// Method findFallingEdge
		/// This method finds an falling edge for a given ReferenceLevelID & SlopeID.
		/// Return Type : void
		/// Exception : N/A
		/// </summary>
		//##ModelId=47BEBD760017
		internal void  findFallingEdge(sbyte edgeID, sbyte slope)
		{
			bool findEdgeFlag = false;
			double edgeTime = 0;
            double LevelOneLow = getHysteresislevelOneMinus();
            double LevelOneHigh = getHysteresislevelOnePlus();
            short tempData = this.Data;
            // With CROSSING, a falling-state re-arm is left to findRisingEdge, which records that
            // transition as a rising edge.
            if (-1 == getEdgeOneState() && EdgeSlope.CROSSING!=slope)
            {
                //when last edge state is falling only EdgeOneHysteresisBandPlus data are interested
                if (tempData > LevelOneHigh)
                    setEdgeOneState(1);
            }
            else if (1 == getEdgeOneState())
            {
                //when last edge state is rise
                if (tempData < LevelOneLow)
                {
                    double fRatio;
                    // Edge is here; interpolate from the previous sample when there is one
                    if (WaveformIndex > 0)
                    {

                        findEdgeFlag = true;
                        if (1 == AbstractMandatoryInputs.Waveform.DataType)
                        {
                            // The interpolation uses the lower band level, not the reference
                            // level. For example, a previous sample of 120, a current sample of 80
                            // and a level of 100 give a ratio of 0.5, so the edge time is (index -
                            // 0.5) * HorizScale + HorizOffset.
                            fRatio = ((((StaticAllocatedShortWaveform)(AbstractMandatoryInputs.Waveform)).data[WaveformIndex - 1]) - getHysteresislevelOneMinus()) / (((StaticAllocatedShortWaveform)(AbstractMandatoryInputs.Waveform)).data[WaveformIndex - 1] - ((StaticAllocatedShortWaveform)(AbstractMandatoryInputs.Waveform)).data[WaveformIndex]);
                        }
                        else
                        {
                            fRatio = (((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1] - getHysteresislevelOneMinus()) / (((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1] - ((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex]);
                        }
                        // Startindex records where the last interpolated edge was found.
                        // carryOverAtEndOfChunk uses it to choose the tail to keep.
                        edgeTime = (WaveformIndex - 1 + fRatio) * HorizScale + HorizOffset;
                        //Update start index for next chunk check
                        Startindex = WaveformIndex;
                    }
                    else if (WaveformIndex <= 0 && getCarryoverFlag() && previousCarryIndex() >= 0)
                    {
                        findEdgeFlag = true;
                        // This is an edge at or just after the carried samples. The previous
                        // sample comes from the carryover buffer at previousCarryIndex().
                        fRatio = (carryOverBuffer[previousCarryIndex()] - getHysteresislevelOneMinus()) / (carryOverBuffer[previousCarryIndex()] - tempData);

                        // The time is placed before the chunk start. The negative offset grows
                        // with the number of carried samples still to read.
                        edgeTime = ((fRatio - CarryoverLength) - 1) * HorizScale + HorizOffset;
                    }
                    // The state flips even when no time could be interpolated, so the hysteresis
                    // stays correct and the edge is simply dropped.
                    setEdgeOneState(-1);
                }
            }
			//Set parameter in mInputs
			if (findEdgeFlag)
			{
				setEdgeInEdgeBuffer(edgeID, edgeTime);
                if (AbstractMandatoryInputs.EdgeIndexrequired)
                {
                    // The index is stored before the count is incremented, so it lands in the same
                    // slot as the time.
                    EdgeIndexInEdgeBuffer = WaveformIndex;                    
                }
                // This must come before the count is incremented, because setFirstEdgeType records
                // a slope only while the count is still zero.
                setFirstEdgeType(edgeID, EdgeSlope.FALLING);
                setNumEdgesInBufferOne(getNumEdgesInBufferOne() + 1);
			}
		}
		
		/// <summary>
		/// Method findRisingEdge
		/// This method finds an rising edge for a given reference level ID  and given slope ID and put the found edge in a given edge buffer.It stores the current edge state in this object.
		/// Return Type : void
		/// Exception : N/A
		/// </summary>
		//##ModelId=47BEBD7603C8
		internal void  findRisingEdge(sbyte edgeID, sbyte slope)
		{
            bool findEdgeFlag = false;
            double edgeTime = 0;
            double LevelOneLow = getHysteresislevelOneMinus();
            double LevelOneHigh = getHysteresislevelOnePlus();
            short tempData = this.Data;
            if (-1 == getEdgeOneState())
            {
                //when last edge state is falling  only interested on EdgeOneHysteresisBandPlus(positive part)
                if (tempData > LevelOneHigh)
                {
                    //Edge is here; interpolate from the previous sample when there is one
                    double fRatio;
                    if (WaveformIndex > 0)
                    {
                        findEdgeFlag = true;
                        fRatio = 0;
                        if (1 == AbstractMandatoryInputs.Waveform.DataType)
                        {
                            // The cast to double keeps the integer subtraction from being
                            // truncated by integer division. Samples that rise above the upper
                            // level guarantee a non-zero denominator.
                            fRatio = (double)(LevelOneHigh - ((StaticAllocatedShortWaveform)(AbstractMandatoryInputs.Waveform)).data[WaveformIndex - 1]) / (((StaticAllocatedShortWaveform)(AbstractMandatoryInputs.Waveform)).data[WaveformIndex] - ((StaticAllocatedShortWaveform)(AbstractMandatoryInputs.Waveform)).data[WaveformIndex - 1]);
                        }
                        else
                        {
                            fRatio = (double)(LevelOneHigh - ((StaticAllocatedIntWaveform)(AbstractMandatoryInputs.Waveform)).data[WaveformIndex - 1]) / (((StaticAllocatedIntWaveform)(AbstractMandatoryInputs.Waveform)).data[WaveformIndex] - ((StaticAllocatedIntWaveform)(AbstractMandatoryInputs.Waveform)).data[WaveformIndex - 1]);
                        }
                        edgeTime = (WaveformIndex - 1 + fRatio) * HorizScale + HorizOffset;

                        //Update startindex for next chunk check
                        Startindex = WaveformIndex;
                    }
                    else if (WaveformIndex <= 0 && getCarryoverFlag() && previousCarryIndex() >= 0)
                    {
                        findEdgeFlag = true;
                        // The difference is done in double, so a short difference of zero gives
                        // infinity rather than an exception.
                        fRatio = (double)((LevelOneHigh) - carryOverBuffer[previousCarryIndex()]) / ((double)(tempData) - (double)(carryOverBuffer[previousCarryIndex()]));
                        edgeTime = (double)((fRatio - CarryoverLength) - 1) * HorizScale + HorizOffset;
                    }

                    setEdgeOneState(1);
                }
            }
            else if (1 == getEdgeOneState() && EdgeSlope.CROSSING!=slope)
            {
                //when last edge state is rise, only interesteding part EdgeOneHysteresisBandMinus data are interested.
                if (tempData < LevelOneLow)
                {

                    // A crossing below the lower level only re-arms the rising search. No edge is
                    // recorded.
                    setEdgeOneState(-1);
                }
            }
            //Set mInputs.EdgeBufferOne
            if (findEdgeFlag)
            {
                setEdgeInEdgeBuffer(edgeID, edgeTime);
                if (AbstractMandatoryInputs.EdgeIndexrequired)
                {
                    EdgeIndexInEdgeBuffer = WaveformIndex;
                }
                setFirstEdgeType(edgeID, EdgeSlope.RISING);
                setNumEdgesInBufferOne(getNumEdgesInBufferOne() + 1);
            }		
		}
		
		/// <summary>
		/// Method getCarryoverFlag
		/// This method gets the value of CarryoverFlag.
		/// Return Type : bool
		/// Exception : N/A
		/// </summary>
		//##ModelId=47BEBD7701C5
		public bool getCarryoverFlag()
		{
			return carryoverFlag;
		}
		
		/// <summary>
		/// Method getEdgeOneState
		/// This method gets the value of EdgeOneState.
		/// Return Type : sbyte
		/// Exception : N/A
		/// </summary>
		//##ModelId=47BEBD78010F
		public sbyte getEdgeOneState()
		{
			return edgeOneState;
		}
		
		/// <summary>
		/// Method getFirstEdgeOneSlope
		/// This method gets the value of FirstEdgeOneSlope.
		/// Return Type : sbyte
		/// Exception : N/A
		/// </summary>
		//##ModelId=47BEBD790332
		public sbyte getFirstEdgeOneSlope()
		{
			return firstEdgeOneSlope;
		}

		//##ModelId=47BEBD7A01A1
		public override double getHysteresislevelOneMinus()
		{
			return levelOneDLBandMinus;
		}

		//##ModelId=47BEBD7B00B6
		public override double getHysteresislevelOnePlus()
		{
			return levelOneDLBandPlus;
		}

		//##ModelId=47BEBD7D0133
		protected internal override int getNumEdgesInBufferOne()
		{
			return numEdgesInBufferOne;
		}

		
		/// <summary>
		/// Method initializeVoltageLevelsInDL
		/// This method calculates the PlusHysteresisBand and
		///  MinusHysteresisBand for the ReferenceLevel one and stores them.
		/// Return Type : void
		/// Exception : N/A
		/// </summary>
		//##ModelId=47BEBD7F0158
		protected internal override void  initializeVoltageLevelsInDL()
		{
			setHysteresislevelOnePlus(getCalculateLevelDLPlus(mInputs.RefLevelOne, AbstractExpectedInputs.Hysteresis));
			setHysteresislevelOneMinus(getCalculateLevelDLMinus(mInputs.RefLevelOne, AbstractExpectedInputs.Hysteresis));
		}

		/// <summary>
		/// Method isCarryoverFlag
		/// This method gives the status CarryoverFlag .
		/// Return Type : bool
		/// Exception : N/A
		/// </summary>
		//##ModelId=47BEBD80010D
		public bool isCarryoverFlag()
		{
			return carryoverFlag;
		}

		/// <summary>
		/// Method postExecute
		/// This method does the post process of the Edge Finding Algorithm.
		/// Return Type : void
		/// Exception : N/A
		/// </summary>
		//##ModelId=47BEBD810087
		protected internal override void  postExecute()
		{
            carryOverAtEndOfChunk();       
		}		
		
		/// <summary>
		/// Method setCarryoverFlag
		/// This method sets the value of CarryoverFlag.
		/// Return Type : void
		/// Exception : N/A
		/// </summary>
		//##ModelId=47BEBD830290
		public void  setCarryoverFlag(bool newCarryoverFlag)
		{
			this.carryoverFlag = newCarryoverFlag;
		}

		//##ModelId=47BEBD84034F
		internal void  setEdgeInEdgeBuffer(sbyte edgeID, double edgeTime)
		{
			// This writes at the current count, so the buffer has to hold every edge found across
			// chunks. An index past its end throws.
			mInputs.EdgeBufferOne[numEdgesInBufferOne] = edgeTime;  
		}

		/// <summary>
		/// Method setEdgeOneState
		/// This method sets the edge one state.
		/// Return Type : void
		/// Exception : N/A
		/// </summary>
		//##ModelId=47BEBD85009E
		internal void  setEdgeOneState(sbyte newEdgeOneState)
		{
			this.edgeOneState = newEdgeOneState;
		}

		//##ModelId=47BEBD86007E
		internal void  setFirstEdgeOneSlope(sbyte newFirstEdgeOneSlope)
		{
			this.firstEdgeOneSlope = newFirstEdgeOneSlope;
		}
		
		/// <summary>
		/// Method setFirstEdgeType
		/// This method sets the first edge slopeID.
		/// Return Type : void
		/// Exception : N/A
		/// </summary>
		//##ModelId=47BEBD870400
		internal void  setFirstEdgeType(sbyte edgeID, sbyte slopeID)
		{
            if (0 == getNumEdgesInBufferOne())
            {
                setFirstEdgeOneSlope(slopeID);
            }
		}

		//##ModelId=47BEBD890055
		protected internal override void  setHysteresislevelOneMinus(short newHysteresisBandMinus)
		{
            levelOneDLBandMinus = newHysteresisBandMinus;
		}

		//##ModelId=47BEBD8A037E
		protected internal override void  setHysteresislevelOnePlus(short newHysteresisBandPlus)
		{
            levelOneDLBandPlus = newHysteresisBandPlus;
		}

		//##ModelId=47BEBD8C0187
		public override void  setNumEdgesInBufferOne(int newNumEdgesInBufferOne)
		{
            numEdgesInBufferOne = newNumEdgesInBufferOne;
		}


        /// <summary>
        /// Method Data
        /// This method gets the current sample, from the carryover buffer while carrying over.
        /// Return Type : short
        /// Exception : N/A
        /// </summary>
        //##ModelId=47BEBD86007E
        private short Data
        {

            get
            {
                short Data = 0; 
                // The carryover buffer is read only while both the flag and the remaining length
                // allow it.
                if (isCarryoverFlag() && CarryoverLength > 0)
                {
                    Data = carryOverBuffer[StartCarryLength];
                }
                else
                {
                    if (1 == AbstractMandatoryInputs.Waveform.DataType)
                    {
                        Data = ((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex];
                    }
                    else
                    {
                        Data = (short)((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex];
                    }
                }
                return Data;
            }
        }
	
        // Index of the sample before the current one in the carryover buffer, or -1 if none.
        private int previousCarryIndex()
        {
            if (CarryoverLength > 0)
                return StartCarryLength - 1;
            return WfmChunkInfo.getWfmChunkInfo(AbstractExpectedInputs.Channel).CarryOverSize - 1;
        }

       public void updateCarryoverIndex()
        {       
            sbyte ch = AbstractExpectedInputs.Channel;
            // The read position moves forward while the remaining count goes down, and both are
            // reset together when the count reaches zero.
            StartCarryLength++;
            CarryoverLength--;
            if (0 == CarryoverLength)
            {
                WfmChunkInfo.getWfmChunkInfo(ch).CarryoverFlag = false;
                StartCarryLength = 0;
            }      
        }

        //##ModelId=47BEBD85009E
        /// <summary>
        /// Method CarryoverLength
        /// This method gets or sets the carryover length.
        /// Return Type : short
        /// Exception : N/A
        /// </summary>        
        public short CarryoverLength
        {

            get
            {
                return carryoverLength;
            }
            set
            {
                this.carryoverLength = value;
            }
        }
        /// <summary>
        /// Method WaveformIndex
        /// This method gets or sets the waveform index.
        /// Return Type : int
        /// Exception : N/A
        /// </summary>
        internal int WaveformIndex
        {

            get
            {
                return waveformIndex;
            }
            set
            {
                this.waveformIndex = value;
            }
        }


        //##ModelId=47BEBD86007E
        /// <summary>
        /// Method Startindex
        /// This method gets or sets the start index.
        /// Return Type : int
        /// Exception : N/A
        /// </summary>
        public int Startindex
        {

            get
            {
                return carryoverStartIndex;
            }
            set
            {
                this.carryoverStartIndex = value;
            }
        }
        //##ModelId=47BEBD85009E
        /// <summary>
        /// Method StartCarryLength
        /// This method gets or sets the read position in the carryover buffer.
        /// Return Type : short
        /// Exception : N/A
        /// </summary>
        public short StartCarryLength
        {

            get
            {
                return startCarryLength;
            }
            set
            {
                this.startCarryLength = value;
            }
        }
        private short[] carryOverBuffer = null;
        private short startCarryLength = 0;

        //##ModelId=47BEBEA8008E
        internal int EdgeIndexInEdgeBuffer
        {
            set
            {
                // This writes into the same slot as setEdgeInEdgeBuffer, so it must run before the
                // count is incremented.
                mInputs.EdgeIndexBufferOne[numEdgesInBufferOne] = value;
            }
        }
	}
}
