/*
 * Keeps the state that carries over from one waveform chunk to the next for each source. That
 * state is up to five leftover short samples with a separate count, a flag, three edge-state
 * values and the previous chunk's edge count. getWfmChunkInfo maps source codes 15–18, 22–25 and
 * 26–29 to one lazily created static instance per code, so all callers using the same code share
 * one object. resetChunkInfo returns most of that state to its starting values, while
 * refreshBuffer only zeros the leftover samples.
 */
namespace beltara.apps.dso.algo.wam.util
{
    public class WfmChunkInfo
    {
        /// <summary>
        /// These public statics double as the cache that getWfmChunkInfo fills. If one is set to
        /// null, the next lookup for its code creates a fresh instance.
        /// </summary>
        public static WfmChunkInfo ChannelFour = null;
        public static WfmChunkInfo ChannelOne = null;
        public static WfmChunkInfo ChannelThree = null;
        public static WfmChunkInfo ChannelTwo = null;
        private bool carryoverFlag = false;
        /// <summary>
        /// Fixed at five entries; nothing resizes it, so every index used with it must be 0 to 4.
        /// </summary>
        private short[] carryOverBuffer = new short[5];
        /// <summary>
        /// A count kept apart from the buffer; no method here ties it to the array length or to the
        /// entries written.
        /// </summary>
        private short carryOverSize = 0;
        /// <summary>
        /// All three edge states start at 1. resetChunkInfo restores only edgeState, so
        /// edgeTwoState and edgeThreeState keep whatever was last set.
        /// </summary>
        private sbyte edgeState = 1;
        private sbyte edgeThreeState = 1;
        private sbyte edgeTwoState = 1;
        public static WfmChunkInfo MathChannelFour = null;
        public static WfmChunkInfo MathChannelOne = null;
        public static WfmChunkInfo MathChannelThree = null;
        public static WfmChunkInfo MathChannelTwo = null;
        private int numEdgesInPreviousChunk = 0;
        public static WfmChunkInfo REfChannelfour = null;
        public static WfmChunkInfo REfChannelOne = null;
        public static WfmChunkInfo REfChannelthree = null;
        public static WfmChunkInfo REfChanneltwo = null;

        public WfmChunkInfo()
        {
        }

        /// <summary>
        /// Returns the field's own array, so a caller writing into it changes this object's
        /// carry-over data directly.
        /// </summary>
        public virtual short[] getCarryOverBuffer()
        {
            return this.carryOverBuffer;
        }

        /// <summary>
        /// Lazily creates and caches one instance per code. For example, the first call with 15
        /// creates ChannelOne and the second call with 15 returns that same object. Codes 19–21,
        /// anything below 15 and anything above 29 fall to the default case and return null, so
        /// callers must check the result.
        /// </summary>
        public static WfmChunkInfo getWfmChunkInfo(sbyte channel)
        {
            WfmChunkInfo chunkInfo;
            switch (channel)
            {
                case 15:
                    if (ChannelOne == null)
                    {
                        ChannelOne = new WfmChunkInfo();
                    }
                    chunkInfo = ChannelOne;
                    break;

                case 16:
                    if (ChannelTwo == null)
                    {
                        ChannelTwo = new WfmChunkInfo();
                    }
                    chunkInfo = ChannelTwo;
                    break;

                case 17:
                    if (ChannelThree == null)
                    {
                        ChannelThree = new WfmChunkInfo();
                    }
                    chunkInfo = ChannelThree;
                    break;

                case 18:
                    if (ChannelFour == null)
                    {
                        ChannelFour = new WfmChunkInfo();
                    }
                    chunkInfo = ChannelFour;
                    break;

                case 22:
                    if (REfChannelOne == null)
                    {
                        REfChannelOne = new WfmChunkInfo();
                    }
                    chunkInfo = REfChannelOne;
                    break;

                case 23:
                    if (REfChanneltwo == null)
                    {
                        REfChanneltwo = new WfmChunkInfo();
                    }
                    chunkInfo = REfChanneltwo;
                    break;

                case 24:
                    if (REfChannelthree == null)
                    {
                        REfChannelthree = new WfmChunkInfo();
                    }
                    chunkInfo = REfChannelthree;
                    break;

                case 25:
                    if (REfChannelfour == null)
                    {
                        REfChannelfour = new WfmChunkInfo();
                    }
                    chunkInfo = REfChannelfour;
                    break;

                case 26:
                    if (MathChannelOne == null)
                    {
                        MathChannelOne = new WfmChunkInfo();
                    }
                    chunkInfo = MathChannelOne;
                    break;

                case 27:
                    if (MathChannelTwo == null)
                    {
                        MathChannelTwo = new WfmChunkInfo();
                    }
                    chunkInfo = MathChannelTwo;
                    break;

                case 28:
                    if (MathChannelThree == null)
                    {
                        MathChannelThree = new WfmChunkInfo();
                    }
                    chunkInfo = MathChannelThree;
                    break;

                case 29:
                    if (MathChannelFour == null)
                    {
                        MathChannelFour = new WfmChunkInfo();
                    }
                    chunkInfo = MathChannelFour;
                    break;

                default:
                    chunkInfo = null;
                    break;
            }
            return chunkInfo;
        }

        /// <summary>
        /// Zeros the five samples only. Size, flag, edge count and edge states are left alone, so
        /// CarryOverSize can still report samples that now read as zero.
        /// </summary>
        public virtual void refreshBuffer()
        {
            for (int i = 0; i < 5; i++)
            {
                this.carryOverBuffer[i] = 0;
            }
        }

        /// <summary>
        /// Restores a fresh chunk state: size 0, all five samples 0, previous edge count 0,
        /// edgeState 1 and the flag cleared. edgeTwoState and edgeThreeState are not touched.
        /// </summary>
        public virtual void resetChunkInfo()
        {
            this.carryOverSize = 0;
            for (int i = 0; i < 5; i++)
            {
                this.carryOverBuffer[i] = 0;
            }
            this.numEdgesInPreviousChunk = 0;
            this.edgeState = 1;
            this.carryoverFlag = false;
        }

        /// <summary>
        /// Writes one slot without changing CarryOverSize. Any index outside 0 to 4 throws
        /// IndexOutOfRangeException from the array access.
        /// </summary>
        public virtual void setCarryOverBuffer(int index, short newCarryOver)
        {
            this.carryOverBuffer[index] = newCarryOver;
        }

        public virtual bool CarryoverFlag
        {
            get
            {
                return this.carryoverFlag;
            }
            set
            {
                this.carryoverFlag = value;
            }
        }
               
        public virtual short CarryOverSize
        {
            get
            {
                return this.carryOverSize;
            }
            set
            {
                this.carryOverSize = value;
            }
        }
		
        public virtual sbyte EdgeState
        {
            get
            {
                return this.edgeState;
            }
            set
            {
                this.edgeState = value;
            }
        }
		
        public virtual sbyte EdgeThreeState
        {
            get
            {
                return this.edgeThreeState;
            }
            set
            {
                this.edgeThreeState = value;
            }
        }
		
        public virtual sbyte EdgeTwoState
        {
            get
            {
                return this.edgeTwoState;
            }
            set
            {
                this.edgeTwoState = value;
            }
        }

        /// <summary>
        /// Only resetChunkInfo and this setter change it; nothing in this class updates it when a
        /// chunk is processed.
        /// </summary>
        public virtual int NumEdgesInPreviousChunk
        {
            get
            {
                return this.numEdgesInPreviousChunk;
            }
            set
            {
                this.numEdgesInPreviousChunk = value;
            }
        }
    }
}
