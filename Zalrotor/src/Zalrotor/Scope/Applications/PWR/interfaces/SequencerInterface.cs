using System;
using Sequencer=Zalrotor.Scope.Applications.Util.Sequencer;
namespace Zalrotor.Scope.Applications.PWR.interfaces
{
	
	/// <summary>
	/// Controls acquisition sequencing. ExceptionThrown and Exception report a failure seen during
	/// a run.
	/// </summary>
	public interface SequencerInterface:PWRPropertySupport, PropertySupport
	{
		/// <returns> the SequencerInstance
		/// </returns>
		Sequencer SequencerInstance
		{
			get;
			
		}
		/// <returns> the Exception
		/// </returns>
		util.PWRException Exception
		{
			get;
			
			set;
			
		}
		/// <returns> the InitializeCalled
		/// </returns>
		bool InitializeCalled
		{
			// Records that setup has run, so it is not repeated.
			get;
			
			set;
			
		}
		/// <returns> the ExceptionThrown
		/// </returns>
		bool ExceptionThrown
		{
			get;
			
			set;
			
		}
		
		string getSequencingMode();
		/// <summary>
		/// Values accepted by setSequencingMode.
		/// </summary>
		System.Collections.ArrayList getValidModeStrings();
		void  setSequencingMode(string sequencingMode);
		void  startSequencing();
		void  stopSequencing();
		/// <summary>
		/// True after stop is requested. Sequencing may still be running.
		/// </summary>
		bool isStopRequested();
		bool isSequencing();
		/// <summary>returns boolean value of whether the sequencer is no acquisition state or not.</summary>
		/// <returns> boolean  
		/// </returns>
		bool isNoAcqState();
	}
}
