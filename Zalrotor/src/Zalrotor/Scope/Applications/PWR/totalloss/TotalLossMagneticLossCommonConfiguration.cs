using Zalrotor.Scope.Applications.PWR.data;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.wfm;

namespace Zalrotor.Scope.Applications.PWR.totalloss
{
	/// <summary>   Contains the total loss common configuration values
	/// 
	/// </summary>
	public class TotalLossMagneticLossCommonConfiguration : CommonConfiguration
	{
		private CommonInputs currentCommonInputs = null;
		
		/*
		*The constructor
		*/
		public TotalLossMagneticLossCommonConfiguration()
		{
		}
		
		
		/// <summary>  gets the common Inputs config provider
		/// 
		/// </summary>
		/// <returns></returns>
		public override CommonInputsConfigInterface getCommonInputsConfigProvider()
		{
			return currentCommonInputs;
		}
		
		
		/// <summary>  sets the common inputs config provider
		/// 
		/// </summary>
		/// <param name="commInput">
		/// </param>
		public virtual void  setCommonInputsConfigProvider(CommonInputs commInput)
		{
			currentCommonInputs = commInput;
		}

	    /// <summary>
	    /// This configuration always ignores the previous state, and performSetup pushes the same
	    /// choice to the controller.
	    /// </summary>
	    public override bool isIgnorePreviousState()
	    {
	        return true;
	    }

	    /// <summary>
	    ///   Does the basic setup before the EntranceTest happens
	    /// </summary>
	    public override void performSetup()
	    {
	        base.performSetup();
	        // This runs after the base setup, so the flag set here is the one in force after
	        // base.performSetup.
	        PWR2App.Application.CommonConfigController.setIgnorePreviousState(true);
	    }
    }
}
