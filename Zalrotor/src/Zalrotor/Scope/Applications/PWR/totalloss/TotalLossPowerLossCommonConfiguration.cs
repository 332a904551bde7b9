/*
 * Common configuration that always ignores previous state: isIgnorePreviousState returns true, and
 * performSetup runs the base setup and then sets the same flag on the application's common config
 * controller. The common inputs returned are whatever was last passed to
 * setCommonInputsConfigProvider.
 */
using PWR2App = Zalrotor.Scope.Applications.PWR.PWR2App;
namespace Zalrotor.Scope.Applications.PWR.totalloss
{

    public class TotalLossPowerLossCommonConfiguration : Zalrotor.Scope.Applications.PWR.wfm.CommonConfiguration
    {

        override public Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface getCommonInputsConfigProvider()
        {
            return currentCommonInputs;
        }

        override public bool isIgnorePreviousState()
        {
            return true;
        }
        /// <summary>
        /// Stays null until setCommonInputsConfigProvider is called, so
        /// getCommonInputsConfigProvider returns null before that.
        /// </summary>
        private Zalrotor.Scope.Applications.PWR.data.CommonInputs currentCommonInputs = null;

        public TotalLossPowerLossCommonConfiguration()
        {
        }

        override public void  performSetup()
        {
            base.performSetup();
            PWR2App.Application.CommonConfigController.setIgnorePreviousState(true);
        }

        virtual public void  setCommonInputsConfigProvider(Zalrotor.Scope.Applications.PWR.data.CommonInputs commInput)
        {
            currentCommonInputs = commInput;
        }
    }
}
