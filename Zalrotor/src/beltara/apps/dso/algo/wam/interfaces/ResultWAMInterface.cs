namespace beltara.apps.dso.algo.wam.interfaces {
    /// <summary>
    /// Interface to getting the results of WAM. Implementations might
    /// be specific to an algorithm depending on value-added capabilities
    /// of added by other subtypes of an algorithm. 
    /// </summary>
    public interface ResultWAMInterface {
        #region Properties

        /// <summary>
        /// Type of the first edge found at each level.
        /// </summary>
        sbyte FirstEdgeOneType {
            get;
        }

        sbyte FirstEdgeThreeType {
            get;
        }

        sbyte FirstEdgeTwoType {
            get;
        }

        /// <summary>
        /// Number of edges held in each buffer after execution.
        /// </summary>
        int NumEdgesInBufferOne {
            get;
        }

        int NumEdgesInBufferThree {
            get;
        }

        int NumEdgesInBufferTwo {
            get;
        }
        #endregion


        #region Methods

        /// <summary>
        /// Clears any carry over fields.
        /// </summary>
        void resetForChunk();

        #endregion
    }
}
