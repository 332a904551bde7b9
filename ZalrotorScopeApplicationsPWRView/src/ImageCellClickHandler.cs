/*
 * Grid behavior model that opens the source configuration for a grid cell. It passes the cell's
 * row and column to PWRAppCW.ShowSourceConfigOCW.
 */
using System.Windows.Forms;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.BehaviorModels;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid;


namespace Zalrotor.Scope.Applications.PWR.View
{
    class ImageCellClickHandler : Zalrotor.Scope.Applications.UI.CommonControls.Grid.BehaviorModels.Common
    {
        private PWRAppCW m_objPWRAppCW;
        public ImageCellClickHandler(PWRAppCW p_PWRAppCW)
        {
            m_objPWRAppCW = p_PWRAppCW;
        }
        /// <summary>
        /// Click, mouse up, mouse down and double click each make the same call. A gesture that
        /// raises several of these events therefore calls it once per event.
        /// </summary>
        public override void OnClick(Zalrotor.Scope.Applications.UI.CommonControls.Grid.PositionEventArgs e)
        {
            m_objPWRAppCW.ShowSourceConfigOCW(e.Position.Row, e.Position.Column);
        }
        public override void OnMouseUp(Zalrotor.Scope.Applications.UI.CommonControls.Grid.PositionMouseEventArgs e)
        {
            m_objPWRAppCW.ShowSourceConfigOCW(e.Position.Row, e.Position.Column);
        }

        public override void OnMouseDown(Zalrotor.Scope.Applications.UI.CommonControls.Grid.PositionMouseEventArgs e)
        {
            m_objPWRAppCW.ShowSourceConfigOCW(e.Position.Row, e.Position.Column);
        }

        public override void OnDoubleClick(Zalrotor.Scope.Applications.UI.CommonControls.Grid.PositionEventArgs e)
        {
            m_objPWRAppCW.ShowSourceConfigOCW(e.Position.Row, e.Position.Column);
        }
    }
}
