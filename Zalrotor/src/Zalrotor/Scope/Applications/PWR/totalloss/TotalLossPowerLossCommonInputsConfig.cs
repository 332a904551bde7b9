/*
 * Registers itself with the remote variable dispatcher when the beltaraProgrammable property is
 * set. Beyond that it adds to CommonInputs only an empty property-name list and a property-change
 * handler that ignores every event.
 */
namespace Zalrotor.Scope.Applications.PWR.totalloss
{
	using Zalrotor.Scope.Applications.PWR.interfaces.config;
	using Zalrotor.Scope.Applications.PWR.interfaces;
    using Zalrotor.Scope.Applications.PWR.data;
	using System;
    using System.Collections;
    using beltara.util;

	public class TotalLossPowerLossCommonInputsConfig:CommonInputs , TotalLossPowerLossCommonInputsConfigValidationInterface, CommonInputsConfigValidationInterface, PropertySupport, Programmable
	{
        /// <summary>
        /// Registers for remote programming only when the "beltaraProgrammable" property is present.
        /// </summary>
        public TotalLossPowerLossCommonInputsConfig()
        {
            if(SupportClass.GetProperties().Get("beltaraProgrammable") != null)
            {
			    RemoteVariableDispatcher.Dispatcher.addProgrammable((Programmable) this);
            }
        }

        public override ArrayList submitPropertyNames()
		{
			// A new empty list is returned on each call; the capacity of 10 only preallocates
			// space.
			ArrayList tempList = ArrayList.Synchronized(new ArrayList(10));
			return tempList;
		}
		
		public override void propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
		}
	}
}
