/*
 * Turns numeric error and warning codes into user-facing messages and notifications through one
 * lazily created shared instance. A static table built at construction maps each code to its text,
 * and codes listed in a second list are shifted by 70 when the configured source type is Ref, so
 * each one picks up a Ref-specific message. String error reports store the message and code in
 * instance fields, then either show a dialog on a background thread or, while the sequencer runs,
 * raise NotifierPropertyChange for subscribers. Warnings and confirmation prompts are raised only
 * as NotifierPropertyChange events, told apart by the property-name constants. The error-status
 * value is also forwarded to a remote dispatcher when RGPIB is enabled, and the context-sensitive
 * help type is set to ERROR while an error is handled and back to RESULT afterwards.
 */
using System;
using beltara.util;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using Zalrotor.Scope.Applications.Util;
using Zalrotor.Scope.UI.Error;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;

namespace Zalrotor.Scope.Applications.PWR.util
{
	/// <summary> 
	/// Mediator pattern. A single object is in charge of reporting errors.
	/// </summary>
	
	public class ErrorNotifier : Programmable
	{
		/// <summary>
		/// Single channel for every UI-facing notification; subscribers tell the kinds apart by the
		/// PropertyName carried in the event args, one of the constants below.
		/// </summary>
		public event PWRPropertyChangedEventHandler NotifierPropertyChange;
		
		/// <summary>
		/// Raises NotifierPropertyChange synchronously on the caller's thread; with no subscribers
		/// the null check makes every Show* call and the sequencing path of reportError do nothing.
		/// </summary>
		protected virtual void  OnNotifierPropertyChanged(PWRPropertyChangedEventArgs e)
		{
			if (NotifierPropertyChange != null)
			{
				NotifierPropertyChange(this, e);
			}
		}
		private void  InitBlock()
		{
		}

		/// <summary>
		/// Property names placed in PWRPropertyChangedEventArgs; each value equals its field name,
		/// so subscribers can compare against either the constant or the literal.
		/// </summary>
		public const string ErrorPropertyChange = "ErrorPropertyChange";
		public const string CursorConfirmerPropertyChange = "CursorConfirmerPropertyChange";
		public const string DeskewPropertyChange = "DeskewPropertyChange";
		public const string DeskewLongPropertyChange = "DeskewLongPropertyChange";
		public const string AcqWfmPropertyChange = "AcqWfmPropertyChange";
		public const string CHLimitsDtoAPropertyChange = "CHLimitsDtoAPropertyChange";
		public const string CHLimitsAtoDPropertyChange = "CHLimitsAtoDPropertyChange";
		public const string EnoughEdgesPropertyChange = "EnoughEdgesPropertyChange";
		public const string SpecAnalysisPropertyChange = "SpecAnalysisPropertyChange";
		public const string WarningPropertyChange = "WarningPropertyChange";

		/// <summary>
		/// Backing field for the Notifier property; stays null until Notifier is first read.
		/// </summary>
		private static ErrorNotifier thisNotifier;
		/// <summary>
		/// Shared code-to-message table; it is replaced each time initializeErrorTable runs, which
		/// happens in the constructor and in Main.
		/// </summary>
		private static System.Collections.Hashtable errorTable;
		/// <summary>
		/// Live error codes that have a Ref-source counterpart stored at code + 70 in errorTable.
		/// </summary>
		private static System.Collections.ArrayList refErrors;
	
		/// <summary>
		/// Holds only the most recently started dialog thread; a new thread is created for each
		/// error shown outside sequencing.
		/// </summary>
		[NonSerializedAttribute()]
		private Thread m_objNonUIThread;
	
		/// <summary>
		/// Returns null until an ErrorNotifier has been constructed or Main has run, since only
		/// initializeErrorTable assigns the table.
		/// </summary>
		public static System.Collections.Hashtable ErrorTable
		{
			get
			{
				return errorTable;
			}
			
		}

		/// <returns> reference to ErrorNotifier </returns>
		public static ErrorNotifier Notifier
		{
			// Lazy creation: the first read runs the private constructor, which builds the error
			// table and may register with the remote dispatcher; later reads return the same
			// instance.
			get
			{		
				
				if (thisNotifier == null)
				{
					thisNotifier = new ErrorNotifier();
				}				
				return thisNotifier;
			}			
		}
		
		/// <summary>
		/// Last code taken in by reportError(string) after any Ref remapping, or by
		/// reportWarning(int) when the code is in the table; 0 until then.
		/// </summary>
		private int m_iErrorCode = 0;		
		/// <summary>
		/// Message built by reportError(string) and read later by ShowErrorInNonUIThread, so it
		/// must be assigned before that thread starts.
		/// </summary>
		private string m_strMessage = "";
		
		/// <summary>Sets up the notifier with a SCPIChannel
		/// </summary>
		private ErrorNotifier()
		{
			
			InitBlock();
			
			// The notifier registers with the remote dispatcher only when the "beltaraProgrammable"
			// property is set.
			if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
			{
				// Registration hands this instance to the dispatcher as a Programmable, the
				// interface through which submitPropertyNames lists its property names.
				RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
			}
			// Runs after registration, so the static table is rebuilt on every construction;
			// through Notifier that happens once.
			initializeErrorTable();
		}
		public virtual void  firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
		{
			SupportClass.PropertyChangingEventArgs events = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
		}
		
		/// <summary>
		/// Captured when the instance is created and used only by sendRGPIBCommand.
		/// </summary>
		private AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;

		/// <summary>
		/// Fills errorTable with messages grouped by hundreds per measurement area and fills
		/// refErrors with the codes to remap; existing entries are discarded because both
		/// collections are created anew.
		/// </summary>
		private static void  initializeErrorTable()
		{
			
			// Hashtable.Synchronized wraps the table so that concurrent writers are serialized; a
			// key that is missing reads back as null.
			errorTable = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());

			// Code 0 maps to an empty string; reportError(int) also returns early on 0 after
			// publishing it.
			errorTable[(System.Int32) (0)] = ("");
			
			errorTable[101] = ("Failed to acquire the signal.\nUnable to trigger.\n\nPress F1 for more details.");
			errorTable[102] = ("Failed to import the waveform.\n\nPress F1 for more details.");
			errorTable[103] = ("Failed to find the required edges on the waveform.\n\nPress F1 for more details.");				
			// The maximum record length is read from the application inputs once, when the table
			// is built, so this text keeps that value until initializeErrorTable runs again.
			errorTable[104] = ("Set the record length value to less than\n" + PWR2App.Application.ApplicationInpts.getMaxRecordlength() + " data points.\n\nPress F1 for more details.");
			errorTable[105] = ("Set the record length value to less than\n4M data points.\n\nPress F1 for more details. ");
			errorTable[106] = ("Record length of one cycle is greater than 2M.\n\nPress F1 for more details.");
			errorTable[107] = ("Failed to export the waveform.\n\nPress F1 for more details.");			
			errorTable[108] = ("No waveform data is available at the selected\ncursor position.\n\nPress F1 for more details.");			
			errorTable[110] = ("The oscilloscope was unable to wait during\nthe acquisition 'RUN' state.\n\nPress F1 for more details.");
			errorTable[111] = ("No waveform is available.\n\nPress F1 for more details.");
			errorTable[112] = ("Ensure that data is present in the Ref waveform.\n\nPress F1 for more details.");		
			errorTable[113] = ("The data source associated with the cursor\nis not correct.\n\nPress F1 for more details.");
			errorTable[114] = ("Math waveform cannot be turned on.\nIt may have an empty,an invalid or a circular definition string.\n\nPress F1 for more details.");
			errorTable[115] = ("Math should be defined only as a function of live channels.\n\nPress F1 for more details.");
			
			errorTable[201] = ("Unable to perform computation on the waveform data.\nSource waveforms have different time/div settings.\n\nPress F1 for more details.");
			errorTable[202] = ("Unable to perform computation on the waveform data.\nSource waveforms have different record lengths.\n\nPress F1 for more details.");			
			errorTable[203] = ("Higher sample rate is required for accurate measurement.\n\nPress F1 for more details.");
			errorTable[204] = ("Ensure that at least one complete cycle \nis available for analysis.\n\nPress F1 for more details.");						
			errorTable[205] = ("Ensure that the cycle has more than 20 sample points.\n\nPress F1 for more details.");
			errorTable[206] = ("Unable to get the frequency value,\nwhen queried from the oscilloscope.\n\nPress F1 for more details.");
			
			errorTable[251] = ("Insufficient edges for the Modulation Analysis measurement.\n\nPress F1 for more details.");
			errorTable[252] = ("The Ref Level value is outside the voltage range of the waveform.\nEnter a proper Ref Level value.\n\nPress F1 for more details.");
			
			errorTable[301] = ("Conflict in selection of sources.\n\nPress F1 for more details.");
			errorTable[302] = ("Conflict in selection of math destinations.\n\nPress F1 for more details.");			
			errorTable[303] = ("Invalid combination of voltage and current sources: Use the paired channels Ch1/Ch2 or Ch3/Ch4.\n\nPress F1 for more details.");
			errorTable[304] = ("Conflict in selection of voltage source and math destination.\n\nPress F1 for more details.");
			errorTable[305] = ("Ref destination used in the definition of math voltage source.\n\nPress F1 for more details.");
			errorTable[306] = ("Conflict in selection of source and destination.\n\nPress F1 for more details.");
			errorTable[307] = ("Invalid combination of voltage and current sources: Use the paired channels Ch1/Ch3 or Ch2/Ch4.\n\nPress F1 for more details.");
			
			errorTable[351] = ("Unable to plot SOA because of insufficient data points.\n\nPress F1 for more details.");
			
			errorTable[401] = ("Change the time/div setting to 10 ms/div.\n\nPress F1 for more details.");
			errorTable[402] = ("Incorrect record length value.\n\nPress F1 for more details.");
			errorTable[403] = ("Calculated true power is negative.\n\nPress F1 for more details.");
			errorTable[404] = ("Class D detected;\nHarmonic limits will be set to Class D.\n\nPress F1 for more details.");
			errorTable[405] = ("Class A detected;\nHarmonic limits will be set to Class A.\n\nPress F1 for more details.");    						
			errorTable[406] = ("Set the horizontal scale to 200 ms and\nthe record length value to 1M.\n\nPress F1 for more details.");
			errorTable[407] = ("Set the horizontal scale to 400 ms and\nthe record length value to 2M.\n\nPress F1 for more details.");
			errorTable[408] = ("Set the horizontal scale to 200 ms and\nthe record length value to 125000.\n\nPress F1 for more details.");			
			errorTable[409] = ("Set the horizontal scale to 400 ms and\nthe record length value to 1M.\n\nPress F1 for more details.");
    		errorTable[410] = ("Set the horizontal scale to 400 ms and\nthe record length value to 125000.\n\nPress F1 for more details.");    		
    		errorTable[411] = ("Unable to calculate harmonics for the record length and\nthe sampling rate combination.\n\nPress F1 for more details.");			
    		errorTable[412] = ("Calculated power is more than 25 W.\nSet the value greater than 25 W and\nenter the power factor and input current.\n\nPress F1 for more details.");			
    		
    		errorTable[451] = ("Not enough samples available for analysis.\n\nPress F1 for more details.");
			errorTable[452] = ("Low level cannot be greater than high level.\n\nPress F1 for more details.");
			errorTable[453] = ("Levels entered are not within the range of the waveform.\n\nPress F1 for more details.");
			errorTable[454] = ("Oscilloscope settings changed.\nRun the measurements di/dt and dv/dt again.\n\nPress F1 for more details.");
			errorTable[455] = ("Unable to perform di/dt for the configured levels.\n\nPress F1 for more details.");    						
			errorTable[456] = ("Unable to associate the cursor to the selected data.\n\nPress F1 for more details.");
			errorTable[457] = ("Unable to calculate dv/dt for the configured levels.\n\nPress F1 for more details.");
			
			errorTable[503] = ("Set the coupling to 1 MΩ.\n\nPress F1 for more details.");			
			errorTable[504] = ("Start frequency cannot be more than or equal to stop frequency.\n\nPress F1 for more details.");
			errorTable[505] = ("The frequency resolution (sample rate/record length) \nis more than the stop frequency.\n\nPress F1 for more details.");
			errorTable[506] = ("Configured sample rate is less than twice the stop frequency.\n\nPress F1 for more details.");	
			errorTable[507] = ("Frequency resolution (sample rate/record length)\nis larger than the range of frequency.\n\nPress F1 for more details.");	    		
    		errorTable[509] = ("1M Coupling required;\nDC block cannot be performed.\n\nPress F1 for more details.");			
			errorTable[510] = ("File path not available to save the Spectral Analysis plot.\n\nPress F1 for more details.");
			errorTable[511] = ("The RBW value was not updated.\nIt will be set to the maximum value.\n\nPress F1 for more details.");
    		errorTable[512] = ("The oscilloscope settings have changed.\nCannot set the selected RBW value.\n\nPress F1 for more details.");
    		errorTable[513] = ("The configured frequency range is not supported\nby the spectral analysis measurement.\n\nPress F1 for more details.");
    			
    		errorTable[550] = ("Timing synchronization of the previously acquired waveform \nis not matching with the current acquisition.\n\nPress F1 for more details."); 
    		errorTable[551] = ("Number of data points in a cycle is less than 10.\n\nPress F1 for more details.");			
    		errorTable[552] = ("Not enough samples for correct calculation of the DC flux density\nto position the Hystersis curve on the plot.\n\nPress F1 for more details.");
    		errorTable[553]	= ("Amplitude of each cycle is improper for computation.\n\nPress F1 for more details.");
    					
    		errorTable[602] = ("The calculated skew value is more than the oscilloscope deskew range.\n\nPress F1 for more details.");    			  
    		errorTable[603] = ("Edges on the waveform are lesser than the number of edges configured.\nNumber of edges set by the user to deskew is not available on the waveform.\n\nPress F1 for more details.");    		
    		errorTable[604] = ("Edges on the waveform are more than the required\nnumber of edges for internal deskew.\n\nPress F1 for more details.");    		    				
			errorTable[605] = ("(Hysteresis Level/2 + Ref Level) cannot be more than 100 percent\nof the maximum signal level.\n\nPress F1 for more details.");
			errorTable[606] = ("Error in copying the delays.txt file.\n\nPress F1 for more details.");    					
			
			errorTable[801] = ("Unable to find the required edges.\nReacquire the waveform.\n\nPress F1 for more details.");
			errorTable[803] = ("Number of sample points available for analysis\nduring Ton or Toff is zero.\n\nPress F1 for more details.");
			errorTable[804] = ("Number of sample points available for analysis\nduring Ton or Toff should be more than two.\n\nPress F1 for more details.");
			errorTable[805] = ("Invalid data for HiPower Finder results.\n\nPress F1 for more details.");
    		errorTable[806] = ("The maximum/minimum plot value is lesser than 1e-15 or more than 1e+15.\nThe plot cannot be displayed.\n\nPress F1 for more details.");
    					
			errorTable[851] = ("File name has invalid character(s).\n\nPress F1 for more details.");			
			errorTable[852] = ("File does not exist.\n\nPress F1 for more details.");
			errorTable[853] = ("Settings of the recalled file are corrupted.\n\nPress F1 for more details.");
			errorTable[854] = ("File name should not exceed 50 character(s).\n\nPress F1 for more details.");
			   			
			errorTable[901] = ("All the three outputs are off.\nEnsure that at least one output is on.\n\nPress F1 for more details.");
			errorTable[902] = ("The trigger voltage cannot be set more than the maximum line voltage.\n\nPress F1 for more details.");
			errorTable[905] = ("Calculated power loss value is zero.\nOne complete switching ON to ON cycle may not be available or \nthe conduction portion of the power signal may be negative.\nReacquire with at least two complete cycles.\n\nPress F1 for more details.");               
    					
			// Each code added below must have its Ref message at code + 70, or a Ref-source lookup
			// returns null and the dialog shows only the "Error: E..." header.
			refErrors = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
    		
      		// Pairs in force: 104→174, 105→175, 203→273, 204→274, 401→471, 402→472, 406→476,
      		// 407→477, 408→478, 409→479, 410→480, 411→481, 801→871, 803→873, 905→975.
      		refErrors.Add(104);
			refErrors.Add(105);
			refErrors.Add(203);						
			refErrors.Add(204);
			refErrors.Add(401);
			refErrors.Add(402);
			refErrors.Add(406);
			refErrors.Add(407);
			refErrors.Add(408);
			refErrors.Add(801);
			refErrors.Add(803);
			refErrors.Add(905);
    		refErrors.Add(409);
    		refErrors.Add(410);
    		refErrors.Add(411);
    		
    		// Ref-source messages reached only through the +70 shift; like code 104, code 174
    		// embeds the maximum record length read at build time.
    		errorTable[174] = ("Unable to process the Ref waveform.\nRecord Length value is more than " + PWR2App.Application.ApplicationInpts.getMaxRecordlength() + " data points.\n\nPress F1 for more details.");			
    		errorTable[175] = ("Unable to process the Ref waveform.\nRecord length value is more than 4M data points.\n\nPress F1 for more details.");			
    		errorTable[273] = ("Unable to process the Ref waveform.\nHigh sampling rate is required for accurate measurement.\n\nPress F1 for more details.\u00A0");
			errorTable[274] = ("Unable to process the Ref waveform.\nNot enough signal cycles in a record.\nAt least one cycle is required.\n\nPress F1 for more details.");			
			errorTable[471] = ("Unable to process the Ref waveform.\nHorizontal scale is not equal to 10 ms.\n\nPress F1 for more details.");
			errorTable[472] = ("Unable to process the Ref waveform.\nThe record length value is not equal to 2500.\n\nPress F1 for more details.");
			errorTable[476] = ("Unable to process the Ref waveform.\nHorizontal scale is not equal to 200 ms.\nThe record length value is not equal to 1M.\n\nPress F1 for more details.");
			errorTable[477] = ("Unable to process the Ref waveform.\nHorizontal scale is not equal to 400 ms.\nThe record length value is not equal to 2M.\n\nPress F1 for more details.");
			errorTable[478] = ("Unable to process the Ref waveform.\nHorizontal scale is not equal to 200 ms.\nThe record length value is not equal to 125000.\n\nPress F1 for more details.");	
			errorTable[871] = ("Unable to process the Ref waveform.\nNot able to find the required edges.\n\nPress F1 for more details.");			
			errorTable[873] = ("Unable to process the Ref waveform.\nThe number of samples available for analysis\nduring Ton and Toff is zero.\n\nPress F1 for more details.");
			errorTable[975] = ("Unable to process the Ref waveform.\nOne complete switching ON to ON cycle is not available.\nAt least two complete cycles are required.\n\nPress F1 for more details.");			    			
			errorTable[479] = ("Unable to process the Ref waveform.\nHorizontal scale is not equal to 400 ms.\nThe record length value is not equal to 1M.\n\nPress F1 for more details.");    		
    		errorTable[480] = ("Unable to process the Ref waveform.\nHorizontal scale is not equal to 400 ms.\nThe record length value is not equal to 125000.\n\nPress F1 for more details.");    		
    		errorTable[481] = ("Unable to process the Ref waveform.\nFailed to calculate harmonics for the available\nrecord length and sample rate.\n\nPress F1 for more details.");
    		
    		// Codes from 482 on are independent messages, not Ref counterparts; 412 and the live
    		// codes 412 + 70 would land on are not in refErrors, so adding such a code there would
    		// redirect it to an unrelated message.
    		errorTable[482] = ("RDS ON or Vce(Sat) is not Configured.\nThe calculated energy and loss may not be accurate.\n\nPress F1 for more details.");
			errorTable[483] = ("Total loss and total energy not calculated.\n\nPress F1 for more details.");    	
			errorTable[484] = ("Multiple edges found in a switching cycle or\nDC offset present in the waveform.\n\nPress F1 for more details.");	    	
    		errorTable[485] = ("The calculated edge at (Ref Level +/- Hysteresis/2) \nis less than Ton and Toff voltage level.\n\nPress F1 for more details.");
    		errorTable[486] = ("The calculated edge at (Ref Level +/- Hysteresis/2) \nis less than Ton and Toff current level.\n\nPress F1 for more details.");
    		errorTable[487] = ("The calculated edge at (Ref Level +/- Hysteresis/2) \nis more than 80 percent of the gate voltage.\n\nPress F1 for more details.");
			errorTable[488] = ("(Ref Level +/- Hysteresis/2) is more than 100 percent.\n\nPress F1 for more details.");    	
    		errorTable[489] = ("Failed to acquire and process the waveform.\n\nPress F1 for more details.");
    		errorTable[491] = ("Switching loss and energies in the result can be zero.\n\nPress F1 for more details.");
    		errorTable[492] = ("The calculated switching loss and energy is zero.\n\nPress F1 for more details.");
    		errorTable[493] = ("The number of samples between the cursors is less than two.\n\nPress F1 for more details.");
    		errorTable[494] = ("The calculated total loss and energy is less than\nthe sum of Ton loss and energy and Toff loss and energy.\n\nPress F1 for more details.");    		
    		errorTable[498] = ("The number of samples between the consecutive edges is less than ten.\nIncrease the sample rate and use the HiRes acquisition mode.\n\nPress F1 for more details.");
    					
		}
		
		/// <summary> called whenever a preporty has been set up to be watched in this class.</summary>
		public virtual void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
		{
		}
		
		/// <summary> Allows IncomingScpiDispatcher to submit error names to this object. </summary>
		/// <param name="errorNumber">an error number to process
		/// </param>
		public virtual void  reportError(int errorCode)
		{

			// The source type is re-read on every call, so the shift follows the current
			// configuration; for example 401 with a Ref source becomes 471, "Horizontal scale is
			// not equal to 10 ms".
			if(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
			{
				if (refErrors.Contains (errorCode))
				{
					errorCode = errorCode + 70; 
					//OK means the error codes for ref source are 70 more than the LIVE error codes
				}
			}
			int temp1 = errorCode;

			// The remapped code is what is passed as the new value here, unlike
			// reportError(string), which forwards the code as received.
			firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_ERROR_STATUS, null, Convert.ToString(errorCode));
            
			// A zero code is still published above before this return.
			if (errorCode == 0)
				return;
			if (errorTable.ContainsKey(temp1))
			{                
				String tMessage = (String) errorTable[temp1];
			}
		}
		
		/// <summary> Shows a error that has a parmater text - my replace pattern
		/// 
		/// </summary>
		public virtual void  reportError(int errorCode, System.String param)
		{
			// Unlike the single-argument overload, this path applies no Ref-source remapping and
			// does not return early on 0; any param text would follow the table message directly.
			firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_ERROR_STATUS, null, Convert.ToString(errorCode));

			int temp1 = errorCode;
			if (errorTable.ContainsKey(temp1))
			{
				String tMessage = (System.String) errorTable[temp1] + param;
			}
		}

		/// <summary> Allows IncomingScpiDispatcher to submit error names to this object.
		/// Get error name, construct and error message out of it,and then open display Error notifier window.
		/// </summary>
		/// <param name="errorString">an error string to process
		/// </param>
		public virtual void  reportError(System.String errorString)
		{

			// Only a single leading upper-case "E" is removed, so "E104" and "104" both give 104,
			// while "e104" reaches int.Parse unchanged.
			if (errorString.StartsWith("E"))
			{
				errorString = errorString.Substring(1);
			}

			// int.Parse throws FormatException for text that is not a plain integer, for example
			// "Exyz", before any status is sent or state is changed.
			int errorCode = int.Parse(errorString);
			
			//rgpib needs the flag being read all the time

			sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_ERROR_STATUS,null,errorString);
			
			// The remote status sent just above carries the digits as received; only the stored
			// code and the table lookup use the shifted value.
			if(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
			{
				if (refErrors.Contains (errorCode))
				{
					errorCode = errorCode + 70; 
					//OK means the error codes for ref source are 70 more than the LIVE error codes
				}
			}   
            // Stored after remapping, so ErrorCode reports, for example, 471 for a Ref-source
            // "E401".
            m_iErrorCode = errorCode;
            PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.ERROR;
            // The header keeps the received digits and the body comes from the remapped code:
            // "E104" with a Ref source shows "Error: E104" above message 174. A code missing from
            // the table concatenates as an empty string, leaving only the header.
            String tMessage = "Error: E" + errorString + "\n\n" + ErrorTable[errorCode];
            m_strMessage = tMessage;
            
            // Outside sequencing the dialog is shown on a separate thread and this call returns
            // without waiting for it; during sequencing the message goes only to
            // NotifierPropertyChange subscribers.
            if (!PWR2App.Application.Sequencer.isSequencing())
            {           
                // Background thread, so an open dialog does not keep the process alive; the thread
                // reads m_strMessage when it runs, not the local tMessage.
                m_objNonUIThread = new Thread(new ThreadStart(this.ShowErrorInNonUIThread));
                m_objNonUIThread.IsBackground = true;
                m_objNonUIThread.Start();            
            }
            else
            {
                // In stress mode no event is raised, but the help type is still reset below.
                if(!PWR2App.Application.InStressMode)
                {
                    PWRPropertyChangedEventArgs tEvent = new PWRPropertyChangedEventArgs(ErrorPropertyChange, null, tMessage);
                    OnNotifierPropertyChanged(tEvent);
                }
                // Restores RESULT right away here; on the thread path the same reset happens in
                // ShowErrorInNonUIThread after ShowMessage returns.
                PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.RESULT;
            }  
		}

		/// <summary>
		/// Forwards the name and values to the remote dispatcher only when PWR2App.EnableRGPIB is
		/// set; otherwise the call has no effect.
		/// </summary>
		protected void sendRGPIBCommand(String VariableName, String OldValue, String NewValue)
		{
			if (PWR2App.EnableRGPIB)
			{
				remoteDispatcher.DispatchEventToScope(VariableName,OldValue,NewValue);
			}			
		}
		
        /// <summary>
        /// Thread body for reportError(string): shows m_strMessage as an OK-only error dialog
        /// unless stress mode is on, then sets the help type back to RESULT.
        /// </summary>
        private void ShowErrorInNonUIThread()
        {
            if(!PWR2App.Application.InStressMode)
            {
                BeltaraMessageNotifier tErrorNotifier = BeltaraMessageNotifier.GetNotifier;

                // The application's parent form owns the dialog when one exists; otherwise a new,
                // unshown Form is passed as the owner.
                if (PWR2App.Application.PWRAppParentForm != null)
                    tErrorNotifier.ShowMessage(PWR2App.Application.PWRAppParentForm, ErrorDialogType.OK, 
                                               m_strMessage, null, ErrorIcons.Error, string.Empty,
                                               string.Empty, -1, null, true);
                else
                    tErrorNotifier.ShowMessage(new Form(), ErrorDialogType.OK, 
                                               m_strMessage, null, ErrorIcons.Error, string.Empty,
                                               string.Empty, -1, null, true);
            }
            // Runs after ShowMessage returns, so the help type stays ERROR for as long as that
            // call lasts.
            PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.RESULT;
            Thread.CurrentThread.Abort();
        }

		/// <summary> Allows IncomingScpiDispatcher to submit error names to this object.</summary>
		/// <param name="errorString">an error string to process
		/// </param>
		public virtual void  reportWarning(int warningCode)
		{
			// Warnings skip Ref remapping; the code is published here whether or not the table has
			// an entry for it.
			firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_ERROR_STATUS, null, Convert.ToString(warningCode));
			int errorCode = warningCode;
			// For a code not in the table the method stops after publishing it: ErrorCode and the
			// help type stay as they were and no message is raised.
			if (errorTable.ContainsKey(errorCode))
			{
				m_iErrorCode = warningCode;
				PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.ERROR;
				
				String tMessage = (String) errorTable[errorCode];
				if (!PWR2App.Application.InStressMode)
				{
					// Goes through the shared Notifier instance, so the WarningPropertyChange
					// event reaches subscribers of that instance rather than of this one.
					Notifier.ShowWarningMessage(tMessage);
				}
				
				PWR2App.Application.ContextSensitiveHelpController.ContextSensitiveHelpType = ContextSensitiveHelpController.RESULT;
			}
		}
	
		
		/// <summary>
		/// Publishes the code and looks it up like reportWarning(int), but raises no event and
		/// leaves ErrorCode and the help type unchanged; the control argument is not read.
		/// </summary>
		public virtual void  reportWarning(int warningCode, System.Windows.Forms.Control c)
		{
			firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_ERROR_STATUS, null, Convert.ToString(warningCode));
			int errorCode = warningCode;
			if (errorTable.ContainsKey(errorCode))
			{
				String tMessage = (String) errorTable[errorCode];
			}	
		}	
		
		/// <summary>
		/// Builds a new synchronized list on each call holding one name, the RGPIB error-status
		/// property that the reporting methods publish.
		/// </summary>
		public virtual System.Collections.ArrayList submitPropertyNames()
		{
			System.Collections.ArrayList names = System.Collections.ArrayList.Synchronized(
				new System.Collections.ArrayList(10));
			names.Add(RGPIBPropertyNames_Fields.RGPIB_ERROR_STATUS);
			return names;
		}

		///<summary> main method only used for testing this class.</summary>
		[STAThread]
		public static void  Main(System.String[] args)
		{
			
			// Builds the table without constructing a notifier, so no remote registration happens;
			// the build still reads the maximum record length from PWR2App for codes 104 and 174.
			initializeErrorTable();
			
			System.String noString = null;
			System.Environment.Exit(1);
		}

		/// <summary>
		/// Read-only view of m_iErrorCode; it is not reset when a dialog closes, so it keeps the
		/// last recorded code.
		/// </summary>
		public int ErrorCode
		{
			get
			{
				return m_iErrorCode;
			}
		}

		/// <summary>
		/// Each Show* method raises NotifierPropertyChange with its own property name and a null
		/// old value; this and the other parameterless ones pass an empty string as the new value.
		/// </summary>
		public void ShowCursorConfirmerMessage()
		{
			PWRPropertyChangedEventArgs tEvent = new PWRPropertyChangedEventArgs(CursorConfirmerPropertyChange, null, "");
			OnNotifierPropertyChanged(tEvent);
		}

		public void ShowDeskewMessage()
		{
			PWRPropertyChangedEventArgs tEvent = new PWRPropertyChangedEventArgs(DeskewPropertyChange, null, "");
			OnNotifierPropertyChanged(tEvent);
		}

		public void ShowDeskewLongMessage()
		{
			PWRPropertyChangedEventArgs tEvent = new PWRPropertyChangedEventArgs(DeskewLongPropertyChange, null, "");
			OnNotifierPropertyChanged(tEvent);
		}

		public void ShowAcqWfmConfirmerMessage()
		{
			PWRPropertyChangedEventArgs tEvent = new PWRPropertyChangedEventArgs(AcqWfmPropertyChange, null, "");
			OnNotifierPropertyChanged(tEvent);
		}

		/// <summary>
		/// Passes the caller's text as the new value so subscribers can show it;
		/// ShowSpecAnalysisConfirmerMessage and ShowWarningMessage do the same.
		/// </summary>
		public void ShowCHLimitDtoAConfirmerMessage(string message)
		{
			PWRPropertyChangedEventArgs tEvent = new PWRPropertyChangedEventArgs(CHLimitsDtoAPropertyChange, null, message);
			OnNotifierPropertyChanged(tEvent);
		}

		public void ShowCHLimitAtoDConfirmerMessage()
		{
			PWRPropertyChangedEventArgs tEvent = new PWRPropertyChangedEventArgs(CHLimitsAtoDPropertyChange, null, "");
			OnNotifierPropertyChanged(tEvent);
		}

		public void ShowEnoughEdgesMessage()
		{
			PWRPropertyChangedEventArgs tEvent = new PWRPropertyChangedEventArgs(EnoughEdgesPropertyChange, null, "");
			OnNotifierPropertyChanged(tEvent);
		}

		public void ShowSpecAnalysisConfirmerMessage(string message)
		{
			PWRPropertyChangedEventArgs tEvent = new PWRPropertyChangedEventArgs(SpecAnalysisPropertyChange, null, message);
			OnNotifierPropertyChanged(tEvent);
		}

		/// <summary>
		/// Also the path reportWarning(int) uses to deliver table messages, so subscribers to
		/// WarningPropertyChange receive both direct calls and looked-up warning text.
		/// </summary>
		public void ShowWarningMessage(string message)
		{
			PWRPropertyChangedEventArgs tEvent = new PWRPropertyChangedEventArgs(WarningPropertyChange, null, message);
			OnNotifierPropertyChanged(tEvent);
		}

	}
}
