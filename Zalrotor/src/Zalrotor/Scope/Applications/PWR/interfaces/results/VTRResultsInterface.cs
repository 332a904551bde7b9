/*
 * Exposes edge-based slope results for VTR with relative and absolute reference levels, an edge
 * count and selected edge, and zoom and refresh controls, in the same shape as
 * CTRResultsInterface.
 */
using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results

{
    /// <summary>
    /// Interface to provides the necessary service for VTR results
    /// </summary>
    public interface VTRResultsInterface
    {
        ResultRecord VTRSlope { get; }

        int VTRNumberOfEdges { get; }

        int VTREgdeNumber { get; set; }

        double VTRRefLevelHigh { get; set; }

        double VTRRefLevelLow { get; set; }

        /// <summary>
        /// Here the level type is a property, not the getter and setter pair that
        /// CTRResultsInterface uses.
        /// </summary>
        string VTRRefLevelType { get; set; }


        double VTRRefLevelHighAbsolute { get; set; }


        double VTRRefLevelLowAbsolute { get; set; }

        bool isExceptionThrown();

        void performZoom();

        void setZoomRequired(bool zoomReq);

        void updateVTRResults();

        bool isZoomRequired();

    }
}
