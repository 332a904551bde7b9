/*
 * Implements AbstractEdgeFindingAlgorithm with overrides whose bodies are empty or return zero.
 * Running it, the chunk carry-over hooks and the setters change no state, and every getter reports
 * zero whatever was set before.
 */
namespace beltara.apps.dso.algo.wam {
    
    
    public sealed class NEdgeFindingAlgorithm : AbstractEdgeFindingAlgorithm {
        
        public NEdgeFindingAlgorithm() {
        }
        
        override protected internal void  carryOverAtEndOfChunk() {
        }
        
        override protected internal void  carryOverAtStartOfChunk() {
        }
        
        override protected internal void  execute() {
        }
        
        override public void  executeEdgeFinding() {
        }
        
        public override double getHysteresislevelOneMinus() {
            // new double() is 0.0, and setHysteresislevelOneMinus ignores its argument, so this
            // stays 0.0 after any set call. The Plus pair and the edge count behave the same way.
            return new double();
        }
        
        public override double getHysteresislevelOnePlus() {
            return new double();
        }
        
        override protected internal int getNumEdgesInBufferOne() {
            return 0;
        }
        
        override protected internal void  initializeVoltageLevelsInDL() {
        }
        
        override protected internal void  postExecute() {
        }
        
        override protected internal void  setHysteresislevelOneMinus(short newhysteresisBandPlus) {
        }
        
        override protected internal void  setHysteresislevelOnePlus(short newhysteresisBandPlus) {
        }
        
        public override void  setNumEdgesInBufferOne(int newNumEdgesInBufferOne) {
        }
    }
}
