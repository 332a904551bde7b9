namespace beltara.apps.dso.algo.wam.interfaces {
    /// <summary>
    /// Interface for executing edge finding and WAM object construction. 
    /// Implementations may use thread object.  
    /// </summary>
    public interface ExecuteWAMInterface {
        /// <summary>
        /// Runs edge finding with the parameters set through ConstructionWAMInterface.
        /// </summary>
        void executeEdgeFinding();
    }
}
