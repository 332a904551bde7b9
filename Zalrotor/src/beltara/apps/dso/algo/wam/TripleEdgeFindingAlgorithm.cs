/*
 * Finds rising and falling crossings of up to three reference levels in a waveform that arrives in
 * chunks, and writes the interpolated time of each crossing it can place into the edge buffer of
 * the matching reference level. executeEdgeFinding handles one chunk. carryOverAtStartOfChunk
 * restores the per-channel carryover samples and edge states kept in WfmChunkInfo. execute feeds
 * the carryover samples and then each chunk sample to findEdge, and postExecute saves a tail of
 * the chunk and the three states for the next chunk. Level IDs 8, 7 and 6 each own a slot (0, 1,
 * 2) holding a hysteresis band, an above/below state and rising and falling flags, while edge
 * counts follow reference level order.
 */
using beltara.api.tds.waveform;
using beltara.apps.dso.algo.wam.util;

namespace beltara.apps.dso.algo.wam
{
    /// <summary>
    /// Built only through getTripleEdgeFindingAlgorithm, so every call works on one shared set of
    /// fields; the base class supplies the inputs, scaling and filter length used below.
    /// </summary>
    public sealed class TripleEdgeFindingAlgorithm : AbstractEdgeFindingAlgorithm
    {

        /// <summary>
        /// The single instance handed out by getTripleEdgeFindingAlgorithm; null until the first
        /// call.
        /// </summary>
        private static TripleEdgeFindingAlgorithm fieldTEFA = null;

        /// <summary>
        /// Position of the current chunk sample; stays 0 while carryover samples are read and is
        /// reset to 0 at the end of each chunk.
        /// </summary>
        private int waveformIndex = 0;
        /// <summary>
        /// Index just after the most recent crossing found; carryOverAtEndOfChunk uses it to choose
        /// how much of the chunk's tail to keep, and it stays 0 until some edge sets it.
        /// </summary>
        private int carryoverStartIndex = 0;
        /// <summary>
        /// Edge counts in reference level order (0 for RefLevelOne's buffer, 1 for Two, 2 for
        /// Three), not in the ID slot order used by the band, state and flag arrays.
        /// </summary>
        private int[] numEdgesInBuffer;
        /// <summary>
        /// Copy of the channel's carryover flag taken at chunk start; unlike the WfmChunkInfo flag
        /// it is not cleared when the carryover runs out, so chunk sample 0 can still use the last
        /// carryover sample as its predecessor.
        /// </summary>
        private bool carryoverFlag = false;
        /// <summary>
        /// First-edge slopes, in reference level order like numEdgesInBuffer; each starts at 1.
        /// </summary>
        private sbyte[] firstEdgeSlope;
        /// <summary>
        /// Hysteresis bands in data units by ID slot (8, 7, 6 to 0, 1, 2); a rising edge needs a
        /// sample above the upper band, a falling edge one below the lower band.
        /// </summary>
        private short[] levelDLBandPlus;
        private short[] levelDLBandMinus;
        private short carryoverLength = 0;
        /// <summary>
        /// True for a slot searched on both slopes; changes which pass may re-arm that slot.
        /// </summary>
        private bool[] bothEdgeFlag;
        /// <summary>
        /// Per-slot state: 1 after a sample above the upper band, -1 after one below the lower
        /// band; samples inside the band leave it unchanged.
        /// </summary>
        private short[] edgeState;
        private bool[] risingFlag;
        private bool[] fallingFlag;
        /// <summary>
        /// Samples kept from the end of the previous chunk, read only while CarryoverLength is
        /// above 0.
        /// </summary>
        private short[] carryOverBuffer = null;
        /// <summary>
        /// Read position in carryOverBuffer; returns to 0 once the carryover is used up.
        /// </summary>
        private short startCarryLength = 0;

        /// <summary>
        /// Supplies the reference level values and IDs and the edge buffers that found edges go to.
        /// </summary>
        internal MandatoryInputForTEFA mInputs = null;
        /// <summary>
        /// Supplies the per-level slope selections read by setFlags.
        /// </summary>
        internal ExpectedInputForTEFA eInputs = null;

        /// <summary>
        /// The current sample: the next carryover sample while carryover remains, otherwise the
        /// chunk sample at WaveformIndex. DataType 1 marks a short waveform; any other type is read
        /// as an int waveform and cast to short.
        /// </summary>
        private short Data
        {
            get
            {
                short rlt = 0;
                if (isCarryoverFlag() && CarryoverLength > 0)
                {
                    rlt = carryOverBuffer[StartCarryLength];
                }
                else
                {
                    if (AbstractMandatoryInputs.Waveform.DataType == 1)
                    {
                        rlt = ((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex];
                    }
                    else
                    {
                        rlt = (short)((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex];
                    }
                }
                return rlt;
            }
        }

        /// <summary>
        /// Tells Data and previousCarryIndex whether the current sample still comes from the
        /// carryover, and gives the carryover edge-time formula its distance back to chunk sample
        /// 0.
        /// </summary>
        public short CarryoverLength
        {
            get
            {
                return carryoverLength;
            }

            set
            {

                carryoverLength = value;
            }
        }

        public short StartCarryLength
        {
            get
            {
                return startCarryLength;
            }

            set
            {

                startCarryLength = value;
            }
        }

        internal int WaveformIndex
        {
            get
            {
                return waveformIndex;
            }

            set
            {

                waveformIndex = value;
            }
        }

        internal int WaveformLength
        {
            get
            {
                return AbstractMandatoryInputs.Waveform.Length;
            }
        }

        /// <summary>
        /// Private so that only getTripleEdgeFindingAlgorithm creates it; takes the shared input
        /// objects and gives every per-slot array its starting values.
        /// </summary>
        private TripleEdgeFindingAlgorithm()
            : base()
        {
            mInputs = MandatoryInputForTEFA.getMandatoryInputForTEFA();
            eInputs = ExpectedInputForTEFA.getExpectedInputForTEFA();
            initializeParameters();
        }

        /// <summary>
        /// Used when no carryover state exists: chunk sample 0 sets each slot to -1 if below its
        /// lower band or 1 if above its upper band. With bands 40 and 60, a first sample of 50
        /// keeps whatever state the slot already had.
        /// </summary>
        public void calculateFirstedgeState()
        {
            short data;
            if (AbstractMandatoryInputs.Waveform.DataType == 1)
            {
                data = ((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[0];
            }
            else
            {
                data = (short)((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[0];
            }
            if (data < getHysteresislevelOneMinus())
                setEdgeOneState(-1);
            else if (data > getHysteresislevelOnePlus())
                setEdgeOneState(1);
            if (data < getHysteresislevelTwoMinus())
                setEdgeTwoState(-1);
            else if (data > getHysteresislevelTwoPlus())
                setEdgeTwoState(1);
            if (data < getHysteresislevelThreeMinus())
                setEdgeThreeState(-1);
            else if (data > getHysteresislevelThreePlus())
                setEdgeThreeState(1);
        }

        /// <summary>
        /// Saves what this channel's next chunk needs: a tail of samples, whether to use it, and
        /// the three slot states. The tail starts at carryoverStartIndex unless that index is past
        /// the filter length, in which case it covers the last filterLength samples. With 1000
        /// samples and filter length 16, a last edge at 500 keeps samples 984 to 999, while one at
        /// 10 keeps samples 10 to 999.
        /// </summary>
        protected internal override void carryOverAtEndOfChunk()
        {
            int realStart = 0;
            short tempLength = 0;
            sbyte spid = AbstractExpectedInputs.Channel;
            tempLength = 0;
            WfmChunkInfo.getWfmChunkInfo(spid).CarryOverSize = tempLength;
            realStart = this.carryoverStartIndex;
            if (realStart > getFilterLength())
            {
                realStart = AbstractMandatoryInputs.Waveform.Length - getFilterLength();
            }
            // A start of 0 clears the flag, so the next chunk ignores the stored samples and
            // computes its states from its own first sample; the loop below still copies the whole
            // chunk.
            if (0 != realStart)
                WfmChunkInfo.getWfmChunkInfo(spid).CarryoverFlag = true;
            else
                WfmChunkInfo.getWfmChunkInfo(spid).CarryoverFlag = false;
            WfmChunkInfo.getWfmChunkInfo(spid).refreshBuffer();
            // Copies from realStart to the end, so CarryOverSize ends as Length minus realStart.
            for (int i = realStart; i < AbstractMandatoryInputs.Waveform.Length; i++)
            {
                if (AbstractMandatoryInputs.Waveform.DataType == 1)
                {
                    WfmChunkInfo.getWfmChunkInfo(spid).setCarryOverBuffer(tempLength, ((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[i]);
                    tempLength++;
                }
                else
                {
                    WfmChunkInfo.getWfmChunkInfo(spid).setCarryOverBuffer(tempLength, (short)((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[i]);
                    tempLength++;
                }
            }
            WfmChunkInfo.getWfmChunkInfo(spid).CarryOverSize = tempLength;
            // Saved so a crossing that spans the chunk boundary is judged against the state this
            // chunk ended in.
            WfmChunkInfo.getWfmChunkInfo(spid).EdgeState = getEdgeOneState();
            WfmChunkInfo.getWfmChunkInfo(spid).EdgeTwoState = getEdgeTwoState();
            WfmChunkInfo.getWfmChunkInfo(spid).EdgeThreeState = getEdgeThreeState();

            // The next chunk starts its own samples at index 0.
            WaveformIndex = 0;
        }


        /// <summary>
        /// Loads the channel's carryover from WfmChunkInfo: with carryover, the saved slot states
        /// are restored; without it, they come from this chunk's sample 0. execute reads the
        /// buffer, flag and CarryoverLength set here, so this must run first.
        /// </summary>
        protected internal override void carryOverAtStartOfChunk()
        {
            sbyte spid = AbstractExpectedInputs.Channel;
            setCarryoverFlag(WfmChunkInfo.getWfmChunkInfo(spid).CarryoverFlag);
            carryOverBuffer = WfmChunkInfo.getWfmChunkInfo(spid).getCarryOverBuffer();
            if (false == WfmChunkInfo.getWfmChunkInfo(spid).CarryoverFlag)
            {
                calculateFirstedgeState();
            }
            else
            {
                setEdgeOneState(WfmChunkInfo.getWfmChunkInfo(spid).EdgeState);
                setEdgeTwoState(WfmChunkInfo.getWfmChunkInfo(spid).EdgeTwoState);
                setEdgeThreeState(WfmChunkInfo.getWfmChunkInfo(spid).EdgeThreeState);
            }
            // Number of carryover samples execute reads before chunk sample 0.
            CarryoverLength = WfmChunkInfo.getWfmChunkInfo(spid).CarryOverSize;
        }

        /// <summary>
        /// A slot whose level is searched in both directions (slope 3, set by setFlags on the slot
        /// of the level's ID) changes how each pass re-arms the shared state.
        /// </summary>
        private void checkSameLevelBothEdgeSelection()
        {
            // For example, SlopeOne 3 with RefLevelOneID 7 sets both flags of slot 1, so that slot
            // is re-armed only by the opposite pass's crossing branch.
            bothEdgeFlag[0] = fallingFlag[0] && risingFlag[0];
            bothEdgeFlag[1] = fallingFlag[1] && risingFlag[1];
            bothEdgeFlag[2] = fallingFlag[2] && risingFlag[2];
        }

        /// <summary>
        /// Runs the sample loop for one chunk after rebuilding the flags from the current inputs.
        /// While the channel's carryover flag is set, each iteration advances through the carryover
        /// buffer and WaveformIndex stays 0; after that WaveformIndex advances. With 3 carryover
        /// samples and a 100-sample chunk the loop runs 103 times.
        /// </summary>
        protected internal override void execute()
        {
            setFlags();
            checkSameLevelBothEdgeSelection();

            sbyte spid = AbstractExpectedInputs.Channel;
            int chunkLength = AbstractMandatoryInputs.Waveform.Length;
            bool carryoverFlag = WfmChunkInfo.getWfmChunkInfo(spid).CarryoverFlag;
            while (WaveformIndex < chunkLength)
            {
                findEdge();
                // Tests the channel's flag rather than the field, so the switch to chunk samples
                // happens right after the last carryover sample.
                if (WfmChunkInfo.getWfmChunkInfo(spid).CarryoverFlag)
                    updateCarryoverIndex();
                else
                    WaveformIndex++;
            }
            if (WaveformIndex < chunkLength)
            {
                throw new WAMException("WAM1");
            }
        }

        /// <summary>
        /// Base preparation, carryover restore, search, then saving the tail, in the order the
        /// shared state depends on.
        /// </summary>
        public override void executeEdgeFinding()
        {
            preExecute();
            carryOverAtStartOfChunk();
            execute();
            postExecute();
        }

        /// <summary>
        /// Checks the current sample against each slot selected for falling edges, in slot order. A
        /// slot in state 1 that sees a sample below its lower band reports a falling edge and goes
        /// to -1. Unless the slot is also searched for rising edges, a slot in state -1 returns to
        /// 1 above its upper band without reporting. Each slot changes state at most once per
        /// sample.
        /// </summary>
        public void findAllFallingEdges()
        {
            bool edgeOneFound = false;
            bool edgeTwoFound = false;
            bool edgeThreeFound = false;
            double edgetime = 0;
            double fraction;
            short Data = 0;
            // Read once so all three slots test the same sample.
            Data = this.Data;
            if (fallingFlag[0] == true)
            {
                if (-1 == (getEdgeOneState()) && bothEdgeFlag[0] == false)
                {
                    if (Data > getHysteresislevelOnePlus())
                    {
                        setEdgeOneState(1);
                    }
                }
                else if (1 == (getEdgeOneState()))
                {
                    if (Data < getHysteresislevelOneMinus())
                    {
                        // The crossing lies between the previous and current chunk samples, so at
                        // index 0 the carryover branch below is needed instead.
                        if (WaveformIndex > 0)
                        {
                            edgeOneFound = true;
                            if (AbstractMandatoryInputs.Waveform.DataType == 1)
                            {
                                // Linear interpolation between the two samples; the band getter
                                // returns double, so the division is floating point. Previous 100,
                                // lower band 40 and current 20 give (100 - 40) / (100 - 20) =
                                // 0.75.
                                fraction = (((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1] - getHysteresislevelOneMinus()) / ((((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]) - ((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex]);
                            }
                            else
                            {
                                fraction = (((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1] - getHysteresislevelOneMinus()) / ((((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]) - ((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex]);
                            }
                            // With fraction 0.75 at index 5 the edge lies at sample position 4.75,
                            // giving 4.75 * HorizScale + HorizOffset.
                            edgetime = ((WaveformIndex - 1) + fraction) * HorizScale + HorizOffset;
                            //new finding start index - it is used for wfmchuck carryover later.
                            carryoverStartIndex = WaveformIndex;

                        }
                        else if (WaveformIndex <= 0 &&
                             carryoverFlag == true && previousCarryIndex() >= 0)
                        {
                            // At chunk index 0 the predecessor comes from the carryover. Positions
                            // count back from chunk sample 0, so the current sample sits at
                            // -CarryoverLength and its predecessor one earlier.
                            edgeOneFound = true;
                            fraction = (carryOverBuffer[previousCarryIndex()] - getHysteresislevelOneMinus()) /
                                           (carryOverBuffer[previousCarryIndex()] - Data);
                            // With 4 carryover samples left, the current one included, and
                            // fraction 0.25, the edge lies at 0.25 - 4 - 1 = -4.75, before the
                            // chunk's first sample.
                            edgetime = (fraction - CarryoverLength - 1) * HorizScale + HorizOffset;
                        }
                        // The state changes even when no time could be computed, as at index 0
                        // without carryover, so that crossing is never reported later.
                        setEdgeOneState(-1);
                    }
                }
            }
            // Reported before slot 1 runs, because edgetime is reused by every slot.
            if (edgeOneFound == true)
            {
                // Goes to whichever reference level has ID 8; 2 in the next call marks a falling
                // edge.
                setEdgeInEdgeBuffer(8, edgetime);
                setFirstEdgeType(8, 2);
            }
            // Slots 1 (ID 7) and 2 (ID 6) repeat the same steps with their own bands and states.
            if (fallingFlag[1] == true)
            {
                if (-1 == (getEdgeTwoState()) && bothEdgeFlag[1] == false)
                {
                    if (Data > getHysteresislevelTwoPlus())
                    {
                        setEdgeTwoState(1);
                    }
                }
                else if (1 == (getEdgeTwoState()))
                {
                    if (Data < getHysteresislevelTwoMinus())
                    {
                        if (WaveformIndex > 0)
                        {
                            edgeTwoFound = true;
                            if (AbstractMandatoryInputs.Waveform.DataType == 1)
                            {
                                fraction = (((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1] - getHysteresislevelTwoMinus()) / ((((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]) - ((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex]);
                            }
                            else
                            {
                                fraction = (((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1] - getHysteresislevelTwoMinus()) / ((((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]) - ((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex]);
                            }
                            edgetime = ((WaveformIndex - 1) + fraction) * HorizScale + HorizOffset;
                            //new finding start index - it is used for waveform chuck carryover later.
                            carryoverStartIndex = WaveformIndex;

                        }
                        else if (WaveformIndex <= 0 &&
                             carryoverFlag == true && previousCarryIndex() >= 0)
                        {
                            edgeTwoFound = true;
                            fraction =
                                (carryOverBuffer[previousCarryIndex()] - getHysteresislevelTwoMinus()) /
                                            (carryOverBuffer[previousCarryIndex()] - Data);
                            edgetime = (fraction - CarryoverLength - 1) * HorizScale + HorizOffset;
                        }
                        setEdgeTwoState(-1);
                    }
                }
            }
            if (edgeTwoFound == true)
            {
                setEdgeInEdgeBuffer(7, edgetime);
                setFirstEdgeType(7, 2);
            }
            if (fallingFlag[2] == true)
            {
                if (-1 == (getEdgeThreeState()) && bothEdgeFlag[2] == false)
                {
                    if (Data > getHysteresislevelThreePlus())
                    {
                        setEdgeThreeState(1);
                    }
                }
                else if (1 == (getEdgeThreeState()))
                {
                    if (Data < getHysteresislevelThreeMinus())
                    {
                        if (WaveformIndex > 0)
                        {
                            edgeThreeFound = true;
                            if (AbstractMandatoryInputs.Waveform.DataType == 1)
                            {
                                fraction = (((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1] - getHysteresislevelThreeMinus()) / ((((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]) - ((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex]);
                            }
                            else
                            {
                                fraction = (((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1] - getHysteresislevelThreeMinus()) / ((((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]) - ((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex]);
                            }
                            edgetime = ((WaveformIndex - 1) + fraction) * HorizScale + HorizOffset;
                            //new finding start index - it is used for waveform chuck carryover later.
                            carryoverStartIndex = WaveformIndex;
                        }
                        else if (WaveformIndex <= 0 &&
                             carryoverFlag == true && previousCarryIndex() >= 0)
                        {
                            edgeThreeFound = true;
                            fraction =
                                (carryOverBuffer[previousCarryIndex()] - getHysteresislevelThreeMinus()) /
                                            (carryOverBuffer[previousCarryIndex()] - Data);
                            edgetime = (fraction - CarryoverLength - 1) * HorizScale + HorizOffset;
                        }
                        setEdgeThreeState(-1);
                    }
                }
            }
            if (edgeThreeFound == true)
            {
                setEdgeInEdgeBuffer(6, edgetime);
                setFirstEdgeType(6, 2);
            }
        }

        /// <summary>
        /// Mirror of findAllFallingEdges. A slot in state -1 that sees a sample above its upper
        /// band reports a rising edge and goes to 1. Unless the slot is also searched for falling
        /// edges, a slot in state 1 drops to -1 below its lower band without reporting. findEdge
        /// runs the falling pass first, so a slot searched both ways may already have changed on
        /// this sample.
        /// </summary>
        public void findAllRisingEdges()
        {
            bool edgeOneFound = false;
            bool edgeTwoFound = false;
            bool edgeThreeFound = false;
            double Edgetime = 0;
            double fraction = 0;
            short Data = 0;
            Data = this.Data;
            if (risingFlag[0] == true)
            {
                if (-1 == (getEdgeOneState()))
                {
                    if (Data > getHysteresislevelOnePlus())
                    {
                        if (WaveformIndex > 0)
                        {
                            edgeOneFound = true;
                            if (AbstractMandatoryInputs.Waveform.DataType == 1)
                            {
                                // Previous 10, upper band 50 and current 90 give (50 - 10) / (90 -
                                // 10) = 0.5, halfway between the samples.
                                fraction = (getHysteresislevelOnePlus() - ((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]) / (((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex] - ((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]);
                            }
                            else
                            {
                                fraction = (getHysteresislevelOnePlus() - ((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]) / (((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex] - ((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]);
                            }
                            Edgetime = ((WaveformIndex - 1) + fraction) * HorizScale + HorizOffset;
                            //new finding start index - it is used for waveform chuck carryover later.
                            carryoverStartIndex = WaveformIndex;
                        }
                        else if (WaveformIndex <= 0 && carryoverFlag == true && previousCarryIndex() >= 0)
                        {
                            edgeOneFound = true;
                            // Same backward count from chunk sample 0 as the falling case,
                            // measured against the upper band.
                            fraction =
                                (getHysteresislevelOnePlus() - carryOverBuffer[previousCarryIndex()]) /
                                            (Data - carryOverBuffer[previousCarryIndex()]);
                            Edgetime = (fraction - CarryoverLength - 1) * HorizScale + HorizOffset;
                        }
                        // Set even when no time was found, as at index 0 without carryover.
                        setEdgeOneState(1);
                    }
                }
                else if (1 == (getEdgeOneState()) && (bothEdgeFlag[0] == false))
                {
                    // Reached only when the slot is not searched for falling edges; otherwise
                    // findAllFallingEdges makes this change and reports it.
                    if (Data < getHysteresislevelOneMinus())
                    {
                        setEdgeOneState(-1);
                    }
                }
            }
            // Reported before slot 1 overwrites Edgetime; 1 marks a rising edge.
            if (edgeOneFound == true)
            {
                setEdgeInEdgeBuffer(8, Edgetime);
                setFirstEdgeType(8, 1);
            }
            if (risingFlag[1] == true)
            {
                if (-1 == (getEdgeTwoState()))
                {
                    if (Data > getHysteresislevelTwoPlus())
                    {
                        if (WaveformIndex > 0)
                        {
                            edgeTwoFound = true;
                            if (AbstractMandatoryInputs.Waveform.DataType == 1)
                            {
                                fraction = (getHysteresislevelTwoPlus() - ((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]) / (((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex] - ((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]);
                            }
                            else
                            {
                                fraction = (getHysteresislevelTwoPlus() - ((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]) / (((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex] - ((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]);
                            }
                            Edgetime = ((WaveformIndex - 1) + fraction) * HorizScale + HorizOffset;
                            //new finding start index - it is used for waveform chuck carryover later.
                            carryoverStartIndex = WaveformIndex;
                        }
                        else if (WaveformIndex <= 0 && carryoverFlag == true && previousCarryIndex() >= 0)
                        {
                            edgeTwoFound = true;
                            fraction =
                                (getHysteresislevelTwoPlus() - carryOverBuffer[previousCarryIndex()]) /
                                            (Data - carryOverBuffer[previousCarryIndex()]);
                            Edgetime = (fraction - CarryoverLength - 1) * HorizScale + HorizOffset;
                        }
                        setEdgeTwoState(1);
                    }
                }
                else if (1 == (getEdgeTwoState()) && (bothEdgeFlag[1] == false))
                {
                    if (Data < getHysteresislevelTwoMinus())
                    {
                        setEdgeTwoState(-1);
                    }
                }
            }
            if (edgeTwoFound == true)
            {
                setEdgeInEdgeBuffer(7, Edgetime);
                setFirstEdgeType(7, 1);
            }
            if (risingFlag[2] == true)
            {
                if (-1 == (getEdgeThreeState()))
                {
                    if (Data > getHysteresislevelThreePlus())
                    {
                        if (WaveformIndex > 0)
                        {
                            edgeThreeFound = true;

                            if (AbstractMandatoryInputs.Waveform.DataType == 1)
                            {
                                fraction = (getHysteresislevelThreePlus() - ((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]) / (((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex] - ((StaticAllocatedShortWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]);
                            }
                            else
                            {
                                fraction = (getHysteresislevelThreePlus() - ((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]) /
                                           (((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex] - ((StaticAllocatedIntWaveform)AbstractMandatoryInputs.Waveform).data[WaveformIndex - 1]);
                            }
                            Edgetime = ((WaveformIndex - 1) + fraction) * HorizScale + HorizOffset;
                            //new finding start index - it is used for waveform chuck carryover later.
                            carryoverStartIndex = WaveformIndex;
                        }
                        else if (WaveformIndex <= 0 && carryoverFlag == true && previousCarryIndex() >= 0)
                        {
                            edgeThreeFound = true;
                            fraction =
                                (getHysteresislevelThreePlus() - carryOverBuffer[previousCarryIndex()]) /
                                            (Data - carryOverBuffer[previousCarryIndex()]);
                            Edgetime = (fraction - CarryoverLength - 1) * HorizScale + HorizOffset;
                        }
                        setEdgeThreeState(1);
                    }
                }
                else if (1 == (getEdgeThreeState()) && (bothEdgeFlag[2] == false))
                {
                    if (Data < getHysteresislevelThreeMinus())
                    {
                        setEdgeThreeState(-1);
                    }
                }
            }
            if (edgeThreeFound == true)
            {
                setEdgeInEdgeBuffer(6, Edgetime);
                setFirstEdgeType(6, 1);
            }
        }


        /// <summary>
        /// Each pass runs only when some slot wants its slope; the falling-then-rising order
        /// matters only for slots searched both ways.
        /// </summary>
        internal void findEdge()
        {
            if (fallingFlag[0] == true || fallingFlag[1] == true || fallingFlag[2] == true)
            {
                findAllFallingEdges();
            }
            if (risingFlag[0] == true || risingFlag[1] == true || risingFlag[2] == true)
            {
                findAllRisingEdges();
            }
        }

        public bool getCarryoverFlag()
        {
            return carryoverFlag;
        }

        /// <summary>
        /// Stored as short, but every value is written through an sbyte setter, so the cast back
        /// keeps it.
        /// </summary>
        public sbyte getEdgeOneState()
        {
            return (sbyte)edgeState[0];
        }

        public sbyte getEdgeThreeState()
        {
            return (sbyte)edgeState[2];
        }

        public sbyte getEdgeTwoState()
        {
            return (sbyte)edgeState[1];
        }

        public sbyte getFirstEdgeOneSlope()
        {
            return firstEdgeSlope[0];
        }

        public sbyte getFirstEdgeThreeSlope()
        {
            return firstEdgeSlope[2];
        }

        public sbyte getFirstEdgeTwoSlope()
        {
            return firstEdgeSlope[1];
        }

        /// <summary>
        /// Returned as double so the fraction divisions in both edge passes are floating point, not
        /// integer.
        /// </summary>
        public override double getHysteresislevelOneMinus()
        {
            return levelDLBandMinus[0];
        }

        public override double getHysteresislevelOnePlus()
        {
            return levelDLBandPlus[0];
        }

        public double getHysteresislevelThreeMinus()
        {
            return levelDLBandMinus[2];
        }

        public double getHysteresislevelThreePlus()
        {
            return levelDLBandPlus[2];
        }

        public double getHysteresislevelTwoMinus()
        {
            return levelDLBandMinus[1];
        }

        public double getHysteresislevelTwoPlus()
        {
            return levelDLBandPlus[1];
        }

        /// <summary>
        /// Counts RefLevelOne's buffer, not slot 0.
        /// </summary>
        protected internal override int getNumEdgesInBufferOne()
        {
            return numEdgesInBuffer[0];
        }

        internal int getNumEdgesInBufferThree()
        {
            return numEdgesInBuffer[2];
        }

        internal int getNumEdgesInBufferTwo()
        {
            return numEdgesInBuffer[1];
        }

        /// <summary>
        /// Creates the instance on the first call and returns the same object afterwards, so
        /// states, counts and indices persist from call to call.
        /// </summary>
        public static TripleEdgeFindingAlgorithm getTripleEdgeFindingAlgorithm()
        {
            if (null == fieldTEFA)
            {
                fieldTEFA = new TripleEdgeFindingAlgorithm();
            }
            return fieldTEFA;
        }

        private void initializeParameters()
        {
            numEdgesInBuffer = new int[3];
            firstEdgeSlope = new sbyte[3];
            levelDLBandPlus = new short[3];
            levelDLBandMinus = new short[3];
            bothEdgeFlag = new bool[3];
            edgeState = new short[3];
            risingFlag = new bool[3];
            fallingFlag = new bool[3];
            for (int i = 0; i < 3; i++)
            {
                numEdgesInBuffer[i] = 0;
                firstEdgeSlope[i] = 1;
                levelDLBandPlus[i] = 0;
                levelDLBandMinus[i] = 0;
                bothEdgeFlag[i] = false;
                edgeState[i] = 1;
                risingFlag[i] = false;
                fallingFlag[i] = false;
            }
        }

        /// <summary>
        /// Each reference level gets an upper and a lower band in data units, using the same
        /// hysteresis for all three levels. The bands go to the slot of the level's ID (8, 7, 6 to
        /// slots 0, 1, 2), the slot setFlags searches and reports that level from.
        /// </summary>
        protected internal override void initializeVoltageLevelsInDL()
        {
            //convert units[V] -> [DL]
            setHysteresislevelOnePlus(getCalculateLevelDLPlus(getRefLevelOfID(8), AbstractExpectedInputs.Hysteresis));
            setHysteresislevelOneMinus(getCalculateLevelDLMinus(getRefLevelOfID(8), AbstractExpectedInputs.Hysteresis));
            setHysteresislevelTwoPlus(getCalculateLevelDLPlus(getRefLevelOfID(7), AbstractExpectedInputs.Hysteresis));
            setHysteresislevelTwoMinus(getCalculateLevelDLMinus(getRefLevelOfID(7), AbstractExpectedInputs.Hysteresis));
            setHysteresislevelThreePlus(getCalculateLevelDLPlus(getRefLevelOfID(6), AbstractExpectedInputs.Hysteresis));
            setHysteresislevelThreeMinus(getCalculateLevelDLMinus(getRefLevelOfID(6), AbstractExpectedInputs.Hysteresis));
        }

        /// <summary>
        /// The level configured with the given ID, matched in the order setEdgeInEdgeBuffer uses;
        /// 0 when no level has that ID, whose slot is then not searched.
        /// </summary>
        private double getRefLevelOfID(sbyte levelID)
        {
            if (levelID == mInputs.RefLevelOneID)
                return mInputs.RefLevelOne;
            else if (levelID == mInputs.RefLevelTwoID)
                return mInputs.RefLevelTwo;
            else if (levelID == mInputs.RefLevelThreeID)
                return mInputs.RefLevelThree;
            return 0.0;
        }

        public bool isCarryoverFlag()
        {
            return carryoverFlag;
        }

        protected internal override void postExecute()
        {
            carryOverAtEndOfChunk();
        }

        public void setCarryoverFlag(bool newCarryoverFlag)
        {
            carryoverFlag = newCarryoverFlag;
        }

        /// <summary>
        /// Appends edgeTime to the buffer of the first reference level, checked One, Two, Three,
        /// whose ID equals edgeID, and raises that level's count; an ID matching no level is
        /// dropped. With RefLevelTwoID 8, slot 0's edges go to EdgeBufferTwo at
        /// numEdgesInBuffer[1].
        /// </summary>
        internal void setEdgeInEdgeBuffer(sbyte edgeID, double edgeTime)
        {
            if (edgeID == mInputs.RefLevelOneID)
            {
                mInputs.EdgeBufferOne[numEdgesInBuffer[0]] = edgeTime;
                setNumEdgesInBufferOne(getNumEdgesInBufferOne() + 1);
            }
            else if (edgeID == mInputs.RefLevelTwoID)
            {
                mInputs.EdgeBufferTwo[numEdgesInBuffer[1]] = edgeTime;
                setNumEdgesInBufferTwo(getNumEdgesInBufferTwo() + 1);
            }
            else if (edgeID == mInputs.RefLevelThreeID)
            {
                mInputs.EdgeBufferThree[numEdgesInBuffer[2]] = edgeTime;
                setNumEdgesInBufferThree(getNumEdgesInBufferThree() + 1);
            }
        }

        internal void setEdgeOneState(sbyte newEdgeOneState)
        {
            edgeState[0] = newEdgeOneState;
        }

        internal void setEdgeThreeState(sbyte newEdgeThreeState)
        {
            edgeState[2] = newEdgeThreeState;
        }

        internal void setEdgeTwoState(sbyte newEdgeTwoState)
        {
            edgeState[1] = newEdgeTwoState;
        }

        internal void setFirstEdgeOneSlope(sbyte newFirstEdgeOneSlope)
        {
            firstEdgeSlope[0] = newFirstEdgeOneSlope;
        }

        internal void setFirstEdgeThreeSlope(sbyte newFirstEdgeThreeSlope)
        {
            firstEdgeSlope[2] = newFirstEdgeThreeSlope;
        }

        internal void setFirstEdgeTwoSlope(sbyte newFirstEdgeTwoSlope)
        {
            firstEdgeSlope[1] = newFirstEdgeTwoSlope;
        }

        /// <summary>
        /// Writes slopeID (1 rising, 2 falling) to the first-edge slope of a level whose ID equals
        /// edgeID and whose count is still 0, checking levels One, Two, Three in order.
        /// </summary>
        internal void setFirstEdgeType(sbyte edgeID, sbyte slopeID)
        {
            if (edgeID == mInputs.RefLevelOneID && 0 == getNumEdgesInBufferOne())
            {
                setFirstEdgeOneSlope(slopeID);
            }
            else if (edgeID == mInputs.RefLevelTwoID && 0 == getNumEdgesInBufferTwo())
            {
                setFirstEdgeTwoSlope(slopeID);
            }
            else if (edgeID == mInputs.RefLevelThreeID && 0 == getNumEdgesInBufferThree())
            {
                setFirstEdgeThreeSlope(slopeID);
            }
        }

        /// <summary>
        /// Rebuilds the slot flags from the three reference levels: ID 19 leaves a level unused,
        /// and IDs 8, 7 and 6 pick slots 0, 1 and 2, while any other ID selects nothing. Slope 1
        /// means rising, 2 falling and 3 both. Levels sharing an ID combine, so SlopeOne 1 and
        /// SlopeTwo 2 on one ID give that slot both slopes.
        /// </summary>
        private void setFlags()
        {
            // Flags of an earlier search are cleared, so only this search's slopes are searched.
            for (int i = 0; i < 3; i++)
            {
                fallingFlag[i] = false;
                risingFlag[i] = false;
            }
            if (19 != mInputs.RefLevelOneID)
            {
                if (2 == eInputs.SlopeOne || 3 == eInputs.SlopeOne)
                {
                    if (8 == mInputs.RefLevelOneID)
                        fallingFlag[0] = true;
                    else if (7 == mInputs.RefLevelOneID)
                        fallingFlag[1] = true;
                    else if (6 == mInputs.RefLevelOneID)
                        fallingFlag[2] = true;
                }
                if (1 == eInputs.SlopeOne || 3 == eInputs.SlopeOne)
                {
                    if (8 == mInputs.RefLevelOneID)
                        risingFlag[0] = true;
                    else if (7 == mInputs.RefLevelOneID)
                        risingFlag[1] = true;
                    else if (6 == mInputs.RefLevelOneID)
                        risingFlag[2] = true;
                }
            }
            if (19 != mInputs.RefLevelTwoID)
            {
                if (2 == eInputs.SlopeTwo || 3 == eInputs.SlopeTwo)
                {
                    if (8 == mInputs.RefLevelTwoID)
                        fallingFlag[0] = true;
                    else if (7 == mInputs.RefLevelTwoID)
                        fallingFlag[1] = true;
                    else if (6 == mInputs.RefLevelTwoID)
                        fallingFlag[2] = true;
                }
                if (1 == eInputs.SlopeTwo || 3 == eInputs.SlopeTwo)
                {
                    if (8 == mInputs.RefLevelTwoID)
                        risingFlag[0] = true;
                    else if (7 == mInputs.RefLevelTwoID)
                        risingFlag[1] = true;
                    else if (6 == mInputs.RefLevelTwoID)
                        risingFlag[2] = true;
                }
            }
            if (19 != mInputs.RefLevelThreeID)
            {
                if (2 == eInputs.SlopeThree || 3 == eInputs.SlopeThree)
                {
                    if (8 == mInputs.RefLevelThreeID)
                        fallingFlag[0] = true;
                    else if (7 == mInputs.RefLevelThreeID)
                        fallingFlag[1] = true;
                    else if (6 == mInputs.RefLevelThreeID)
                        fallingFlag[2] = true;
                }
                if (1 == eInputs.SlopeThree || 3 == eInputs.SlopeThree)
                {
                    if (8 == mInputs.RefLevelThreeID)
                        risingFlag[0] = true;
                    else if (7 == mInputs.RefLevelThreeID)
                        risingFlag[1] = true;
                    else if (6 == mInputs.RefLevelThreeID)
                        risingFlag[2] = true;
                }
            }
        }

        protected internal override void setHysteresislevelOneMinus(short newHysteresisBandMinus)
        {
            levelDLBandMinus[0] = newHysteresisBandMinus;
        }

        protected internal override void setHysteresislevelOnePlus(short newHysteresisBandPlus)
        {
            levelDLBandPlus[0] = newHysteresisBandPlus;
        }

        internal void setHysteresislevelThreeMinus(short newHysteresisBandMinus)
        {
            levelDLBandMinus[2] = newHysteresisBandMinus;
        }

        internal void setHysteresislevelThreePlus(short newHysteresisBandPlus)
        {
            levelDLBandPlus[2] = newHysteresisBandPlus;
        }

        internal void setHysteresislevelTwoMinus(short newHysteresisBandMinus)
        {
            levelDLBandMinus[1] = newHysteresisBandMinus;
        }

        internal void setHysteresislevelTwoPlus(short newHysteresisBandPlus)
        {
            levelDLBandPlus[1] = newHysteresisBandPlus;
        }

        public override void setNumEdgesInBufferOne(int newNumEdgesInBufferOne)
        {
            numEdgesInBuffer[0] = newNumEdgesInBufferOne;
        }
        public void setNumEdgesInBufferThree(int newNumEdgesInBufferThree)
        {
            numEdgesInBuffer[2] = newNumEdgesInBufferThree;
        }

        public void setNumEdgesInBufferTwo(int newNumEdgesInBufferTwo)
        {
            numEdgesInBuffer[1] = newNumEdgesInBufferTwo;
        }

        // Index of the sample before the current one in the carryover buffer, or -1 if none.
        private int previousCarryIndex()
        {
            // While carryover remains, the predecessor is the carryover sample before the read
            // position; for the first carryover sample this is -1, so no edge is timed there.
            if (CarryoverLength > 0)
                return StartCarryLength - 1;
            // Once the carryover is used up the current sample is chunk sample 0, whose
            // predecessor is the last stored carryover sample; this class rewrites CarryOverSize
            // only in carryOverAtEndOfChunk, after the sample loop.
            return WfmChunkInfo.getWfmChunkInfo(AbstractExpectedInputs.Channel).CarryOverSize - 1;
        }

        /// <summary>
        /// Moves past the carryover sample findEdge just used. When the count reaches 0 the
        /// channel's flag is cleared, so execute advances WaveformIndex from then on. With 2
        /// samples, the first call leaves position 1 and count 1; the second leaves position 0,
        /// count 0 and the flag cleared.
        /// </summary>
        public void updateCarryoverIndex()
        {
            sbyte spid = AbstractExpectedInputs.Channel;
            StartCarryLength += 1;
            CarryoverLength -= 1;
            if (CarryoverLength == 0)
            {
                WfmChunkInfo.getWfmChunkInfo(spid).CarryoverFlag = false;
                StartCarryLength = 0;
            }
        }
    }
}
