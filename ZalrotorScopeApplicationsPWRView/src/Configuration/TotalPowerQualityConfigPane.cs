using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.currentharmonics;

namespace Zalrotor.Scope.Applications.PWR.View.Configuration
{
    /// <summary>
    /// Provides the API to view and edit the Total Power Quality measurement configuration.
    /// </summary>
    public class TotalPowerQualityConfigPane : AbstractInputAnalysisConfigPane
    {
        #region Window Generated Controls

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Default constructor
        /// </summary>
        public TotalPowerQualityConfigPane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes all the resources
        /// </summary>
        /// <param name="disposing">True if disposing, else false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Code added by Window Editor
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion

        /// <summary>
        /// Supplies the total power quality configuration as the model edited by the base pane; the
        /// harmonics-input base class drives all the controls from it.
        /// </summary>
        protected override CurrentHarmonicsConfigInputs GetModel()
        {
            return PWR2App.Application.DataController.TotalPowerQualityConfigInterface;
        }
    }
}
