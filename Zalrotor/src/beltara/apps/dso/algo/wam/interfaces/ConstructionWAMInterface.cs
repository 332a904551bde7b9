using beltara.api.tds.waveform;

namespace beltara.apps.dso.algo.wam.interfaces {
    /// <summary>
    /// Interface for setting parameters for Waveform Analysis Module (WAM) constructor
    /// and common parameters for other WAM implicit methods. Common parameters
    /// include, for example, the 
    /// waveform, the reference level, the hysteresis and the specified slope 
    /// for edges.
    /// <p>
    /// These common methods/parameters are in a separate interface to promote
    /// better encapsulation so that subtypes of WAM can override them as needed
    /// yet still be able to use the common implementation of the WAM methods.
    /// For example, a subtype might use a different Construction object, located
    /// in a different package, or might have additional parameters or different
    /// domain information that needs to be set.
    /// </p>
    /// Normal clients of WAM interface need not worry about the underlying 
    /// object that is being used, they only need to call the common implicit
    /// methods directly.  Any value-added methods that are specific to an object
    /// can then be accessed as needed by casting the object reference to a 
    /// reference of that subtype.
    /// </summary>
    public interface ConstructionWAMInterface {
        #region Properties
        /// <summary>
        /// Buffer that receives edge indexes. isEdgeIndexrequired controls whether they are filled.
        /// </summary>
        int[] EdgeIndexBuffer {
            set;
        }

        /// <summary>
        /// The units of the hysteresis come from isHysteresisInVolt.
        /// </summary>
        double Hysteresis {
            set;
        }

        /// <summary>
        /// The interpolation filter length and type are sbyte codes.
        /// </summary>
        sbyte InterpolationFilterLength {
            set;
        }

        sbyte InterpolationFilterType {
            set;
        }

        /// <summary>
        /// Chunks passed here are marked through isLastOrFirstChunk.
        /// ResultWAMInterface.resetForChunk clears the carry over between chunks.
        /// </summary>
        Waveform Waveform {
            set;
        }

        /// <summary>
        /// Flag telling whether the waveform comes from a reference.
        /// </summary>
        sbyte WaveformFromRef {
            set;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Controls whether EdgeIndexBuffer is filled.
        /// </summary>
        void isEdgeIndexrequired(bool required);

        /// <summary>
        /// Sets the isHysteresisInVolt
        /// </summary>
        /// <param name="isHistInVolt"> boolean value specifying the unit 
        /// for the hysteresis level set in the implicit call.</param>
        void isHysteresisInVolt(bool isHistInVolt);

        /// <summary>
        /// Sets true or false if the waveform is the last chunk.
        /// </summary>
        /// <param name="isNewChunk">is a boolean value specifying if
        /// the waveform being passed in through the setWaveform call is the last chunk.</param>
        void isLastOrFirstChunk(bool isNewChunk);

        /// <summary>
        /// Takes a channel ID such as WAMConstants_Fields.CH1.
        /// </summary>
        void setChannel(sbyte newChannel);

        /// <summary>
        /// The one buffer overload serves a single level. The three buffer overload pairs with the
        /// three level setRefLevel.
        /// </summary>
        void setEdgeBuffer(double[] newEdgeBufferOne);

        /// <summary>
        /// Buffers one to three go with the HIGH, MID and LOW levels, whose indexes are 0, 1 and 2.
        /// </summary>
        void setEdgeBuffer(double[] newEdgeBufferOne, double[] newEdgeBufferTwo, double[] newEdgeBufferThree);

        /// <summary>
        /// Sets the reference level at which the algorithm will look for a 
        /// crossing and which the hysteresis is based.
        /// @param refLevelOne The reference level for the implicit call.
        /// </summary>
        void setRefLevel(double refLevelOne);

        /// <summary>
        /// Sets three reference levels at which the algorithm will look for 
        /// a crossing and which the hysteresis is based.
        /// @param refLevelOne The first reference level for the implicit call.
        /// @param refLevelTwo The second reference level for the implicit call.
        /// @param refLevelThree The third reference level for the implicit call.
        /// </summary>		
        void setRefLevel(double refLevelOne, double refLevelTwo, double refLevelThree);

        /// <summary>
        /// Sets up to three identifier for the reference level ID. Must set 
        /// after setting the available Reference levels.
        /// @see #setRefLevel(double, double, double) 
        /// </summary>
        void setRefLevelID(sbyte refLevelOneID);

        /// <summary>
        /// Must be called after the three level setRefLevel.
        /// </summary>
        void setRefLevelID(sbyte refLevelOneID, sbyte refLevelTwoID, sbyte refLevelThreeID);

        /// <summary>
        /// Sets the slope type which the algorithm will look for. It can be 
        /// set to rising(POSITIVE), falling(NEGATIVE), or both.
        /// @param newSlopeOne The slope type for the implicit call.
        /// </summary>
        void setSlope(sbyte newSlopeOne);

        /// <summary>
        /// Sets up to three slope types which the algorithm will look for. 
        /// It can be set to rising(POSITIVE), falling(NEGATIVE), or both.
        /// @param newSlopeOne The slope type for the first reference level of 
        /// the implicit call.
        /// @param newSlopeTwo The slope type for the second reference level of 
        /// the implicit call.
        /// @param newSlopeThree The slope type for the third reference level of 
        /// the implicit call.
        /// </summary>
        void setSlope(sbyte newSlopeOne, sbyte newSlopeTwo, sbyte newSlopeThree);
        #endregion
    }
}
