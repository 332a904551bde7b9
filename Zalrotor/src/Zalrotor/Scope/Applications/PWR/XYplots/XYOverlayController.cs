/*
 * Owns an overlay model created at construction. When handed a plot model, it keeps it and passes
 * the same instance on to the overlay model, so both hold one plot model.
 */
namespace Zalrotor.Scope.Applications.PWR.XYplots
{
    public class XYOverlayController
    {
    	
    	virtual public XYOverlayModel XYOverlayModel
    	{
    		get
    		{
    			return this.m_objXYOverlayModel;
    		}
    		
    	}

        private XYPlotModel m_objXYPlotModel = null;

        private XYOverlayModel m_objXYOverlayModel = null;

        public XYOverlayController()
        {
            m_objXYOverlayModel = new XYOverlayModel();
        }

        public XYPlotModel XYPlotModel
        {
            set
            {
                m_objXYPlotModel = value;
                this.XYOverlayModel.XYPlotModel = value;
            }

            get
            {
                return m_objXYPlotModel;
            }
        }
    }
}
