/*
 * Exposes edge-based slope results and their reference-level settings, plus zoom and refresh
 * controls, for CTR.
 */
using Zalrotor.Scope.Applications.PWR.util;

namespace Zalrotor.Scope.Applications.PWR.interfaces.results
{
    /// <summary>
    /// Interface to provide the necessary function for CTR
    /// </summary>
    public interface CTRResultsInterface 
    {
        int CTRNumberOfEdges { get; }

        /// <summary>
        /// High and low levels come as two pairs, relative and Absolute, and get/setCTRRefLevelType
        /// holds the string that picks between them.
        /// </summary>
        double CTRRefLevelHigh { get; set; }

        double CTRRefLevelLow { get; set; }

        ResultRecord CTRSlope { get; }

        int CTREdgeNumber { get; set; }
        
        double CTRRefLevelHighAbsolute { get; set; }

        double CTRRefLevelLowAbsolute { get; set; }

        string getCTRRefLevelType();


        void setCTRRefLevelType(string newRefLevelType);

        bool isExceptionThrown();

        void performZoom();

        void updateCTRResults();

        /// <summary>
        /// The zoom flag and the zoom action are separate members, so setting this flag does not by
        /// itself zoom.
        /// </summary>
        void setZoomRequired(bool zoomReq);

        bool isZoomRequired();
    }
}
