using System;

namespace beltara.util
{
    /// <summary> This object sequences some collection of objects.  
    /// It administers a set of distinct states
    /// via which it can be directed.  It allows the user to indicate a
    /// mode of operation so that it can differentiate "single sequence"
    /// operation from "continuous sequencing" operation.
    /// </summary>
    
    public class Sequencer : Programmable, SaveRecallObject
    {
    	
    	/// <summary>
    	/// Holds "Single" or "Free Run", one of the valid mode strings. setSequencingMode ignores
    	/// any other value.
    	/// </summary>
    	private volatile System.String fieldSequencingMode;
    	
    	virtual public System.Collections.IEnumerator SequenceEnumeration
    	{
    		get
    		{
    			// Always a one-element range, whatever the states or mode.
    			RangeEnumerator re = new RangeEnumerator(1, 1);
    			return re;
    		}
    		
    	}
    	protected internal System.Collections.ArrayList validModeStrings;

        /// <summary> Answer the all the states understood and administered by this
        /// sequencer
        /// 
        /// </summary>
        /// <returns> A hashtable keyed by the state name mapping to a corresponding
        /// SequencerState object
        /// </returns>
    	virtual public System.Collections.Hashtable States
    	{
    		get
    		{
    			return states;
    		}
    		
    	}
        private System.Collections.Hashtable states = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable(10));

    	private volatile SequencerState fieldActiveState = null;

        /// <summary> Answer the active state name
        /// 
        /// </summary>
        /// <returns> The name of the current state.
        /// </returns>

    	private volatile System.String fieldActiveStateName = "";

    	private void  InitBlock()
    	{
    	}
    	
        public Sequencer():base()
		{
    	InitBlock();
        if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
        {
        	RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
        }
    	init();
	}


	/// <summary>
	/// An unknown name leaves the current state active and only writes to the error stream.
	/// </summary>
	public virtual void  activateState(System.String aStateName)
	{
			lock (this)
			{
			if (States.ContainsKey(aStateName))
			{
				SequencerState activateThis = (SequencerState) States[aStateName];
				setActiveState(activateThis);
				setActiveStateName(aStateName);
			}
			else
			{
				System.Console.Error.WriteLine("Attempted to activate invalid state named: " + aStateName);
			}
			}
		return ;
	}
        
        
	/// <summary> Command may be used while sequencing is paused, but this is not recommended
	/// because it may cause unpredictable results.  DOES NOTHING if 
	/// active state is Ready or Sequencing.
	/// 
	/// </summary>
	
	public virtual void  continueSequencing()
	{
		PauseState pausedState;
		// Continues from PausedForAction when that state is active, and from Paused otherwise.
		// PausedForAction is not added by initializeStates, so the lookup must be registered by a
		// subclass or the cast target will be null.
		if ("PausedForAction".Equals(getActiveStateName()))
		{
			pausedState = (PauseState) States["PausedForAction"];
		}
		else
		{
			pausedState = (PauseState) States["Paused"];
		}
		pausedState.continueSequencing();
	}
	
	/// <summary> Answer a String indicating the default settings for this sequencer,
	/// mainly mode of operation.
	/// 
	/// </summary>
	/// <returns> A String contining the default settings for this Sequencer
	/// </returns>
	
	public virtual System.String defaultSettingString()
	{
		System.String defaultStr = "[Sequencer]\r\nMode=Single\r\n";

		return defaultStr;
	}
	
	/// <summary>
	/// The event arguments are built but never delivered, so no listener is notified of changes
	/// from this class.
	/// </summary>
	public virtual void  firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
	{
		SupportClass.PropertyChangingEventArgs changeEvent = new SupportClass.PropertyChangingEventArgs(propertyName, oldValue, newValue);
	}
		
		/// <summary> 
		/// </summary>
        /// <param name="event_sender"></param>
        /// <param name="evt"></param>
        
        
        public virtual void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs evt)
        {
            System.String propName = evt.PropertyName;
            try
            {
                // A non-string value makes the cast throw, and the empty catch then drops the
                // whole request.
                System.String val = (System.String)evt.NewValue;

                if (propName.Equals("sequencerMode"))
                {
                    if (val.Equals("Free Run") || val.Equals("Single"))
                    {
                        setSequencingMode(val);
                    }
                    else
                    {
                        firePropertyChange("sequencingMode", null, getSequencingMode());
                    }
                }
                else if (propName.Equals("sequencerState"))
                {
                    if (!val.Equals(getActiveStateName()))
                    {
                        if (val.Equals("Ready"))
                        {
                            stopSequencing();
                        }
                        else if (val.Equals("Paused"))
                        {
                            pauseSequencing();
                        }
                        else if (val.Equals("Sequencing"))
                        {
                            // Sequencing from Ready is a fresh start, while from any other state
                            // it resumes a pause.
                            if (getActiveStateName().Equals("Ready"))
                            {
                                startSequencing();
                            }
                            else
                            {
                                continueSequencing();
                            }
                        }
                        else
                        {
                            firePropertyChange("sequencingState", null, getActiveStateName());
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

	protected internal virtual SequencerState getActiveState()
	{
			lock (this)
			{
			return fieldActiveState;
			}
	}
	
	/// <summary> Answer the name of the active state.
	/// 
	/// </summary>
	/// <returns> A string object indicating the name of the active state
	/// </returns>
	
	public virtual System.String getActiveStateName()
	{
			lock (this)
			{
			return fieldActiveStateName;
			}
	}
	
	/// <summary> Answer the mode of operation
	/// 
	/// </summary>
	/// <returns> A String object indicating the mode of operation
	/// </returns>
	
	public virtual System.String getSequencingMode()
	{
			lock (this)
			{
			return fieldSequencingMode;
			}
	}
	
	public virtual System.Collections.ArrayList getValidModeStrings()
	{
		// The default list is built on first use unless setValidModeStrings has already replaced
		// it.
		if (validModeStrings == null)
		{
			validModeStrings = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));
			validModeStrings.Add("Single");
			validModeStrings.Add("Free Run");
		}
		return validModeStrings;
	}

    /// <summary> Perform some initial set up and ready the states
    /// 
    /// </summary>
    
    public virtual void  init()
    {
    	// The mode must be set before the states exist. initializeStates then activates Ready.
    	setSequencingMode("Single");
    	initializeStates();
    }

    /// <summary> Instantiate the states and add them to the hashtable of known
    /// states.
    /// </summary>

    protected internal virtual void initializeStates()
    {
        // These keys must match the literal names that activateState, pauseSequencing and
        // stopSequencing look up.
        States["Ready"] = new ReadyState(this);
        States["Sequencing"] = new SequencingState(this);
        States["Paused"] = new PauseState(this);
        activateState("Ready");
    }
	
    /// <summary> Validate new operational mode
	/// 
	/// </summary>
    /// <param name="newMode">
    /// </param>
    /// <returns> True only if new mode is Single Sequence or Continuous Sequence
	/// 
	/// </returns>
	protected internal virtual bool isValidMode(System.String newMode)
	{
		return getValidModeStrings().Contains(newMode);
	}
	
	/// <summary> DOES NOTHING if Active State is Ready.
	/// Pauses the update stream so that the displayed values
	/// are frozen for inspection.  Timing of
	/// updates is retained in the Paused state so that
	/// continueSequencing will behave seamlessly like nothing
	/// ever happened.
	/// 
	/// </summary>
	public virtual void  pauseSequencing()
	{
		SequencingState sequencingState;
		if (getActiveStateName().Equals("Ready"))
		{
			// Do nothing if we're stopped.  A truly incredibly geeky thing to say
			// If we're stopped, we neither stop nor go.
		}
		else
		{
			sequencingState = (SequencingState) States["Sequencing"];
			sequencingState.pauseSequencing();
		}
	}
	
	/// <summary> 
	/// </summary>
	/// <param name="aReader">
	/// </param>
        public virtual void  recallFromReader(System.IO.StreamReader aReader)
    {
        int HeadProgrammCount = 0;
        System.String ProgrammableWord;
        System.String In_Str;

        try
        {
            In_Str = aReader.ReadLine() ?? "";
        }
        catch (System.IO.IOException)
        {
            In_Str = "";
        }
        // The mode line is read only when the first line contains "Sequencer". A failed read gives
        // an empty line, so nothing is restored.
        HeadProgrammCount = In_Str.IndexOf("Sequencer");
        if (- 1 != HeadProgrammCount)
        {
            ProgrammableWord = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
			// A stored "invalid" falls back to Single. Any other unknown mode is rejected by
			// setSequencingMode and the current mode stays.
			if (ProgrammableWord.Equals("invalid"))
			{
				ProgrammableWord = "Single";
			}
			setSequencingMode(ProgrammableWord);
        }
    }
	
	/// <summary> resets all accumulating results within the sequencer's sequence.
	/// This is primarily to support the accumulation within an FDP
	/// which this class will at some point create...
	/// </summary>
	
	public virtual void  resetMeasurement()
	{
	}
	
	/// <summary> 
	/// </summary>
	
	public virtual void  saveToStream(System.IO.BinaryWriter aStream)
	{
		// The format matches defaultSettingString, so recallFromReader can read it back.
		// The save dispatcher's writer puts the text in the file as plain lines.
		System.String myRepresentation = "[Sequencer]\r\nMode=" + getSequencingMode() + "\r\n";

		try
		{
			aStream.Write(myRepresentation);
		}
		catch (System.IO.IOException)
		{
		}
	}
	
	/// <summary> 
	/// </summary>
	
	public virtual void  sequencingComplete()
	{
		// Free Run re-enters Sequencing after each pass. Single drops back to Ready.
		if (getSequencingMode().Equals("Free Run"))
		{
			activateState("Sequencing");
		}
		else
		{
			activateState("Ready");
		}
	}
	
	/// <summary> 
	/// </summary>
	/// <param name="aState">
	/// </param>
	protected internal virtual void  setActiveState(SequencerState aState)
	{
		// The outgoing state is deactivated before the new one is activated. Passing null throws
		// on activate.
		if (null != fieldActiveState)
		{
			fieldActiveState.deactivate();
		}
		fieldActiveState = aState;
		fieldActiveState.activate();
	}
  
  	protected internal virtual void setActiveStateName(System.String activeStateName)
  	{
  		System.String oldValue = fieldActiveStateName;
  		fieldActiveStateName = activeStateName;
  		firePropertyChange("sequencerState", oldValue, activeStateName);
  	}
	
	/// <summary> 
	/// </summary>
    /// <param name="sequencingMode"></param>
	
    
	public virtual void  setSequencingMode(System.String sequencingMode)
	{
		System.String oldValue = fieldSequencingMode;
		// An invalid mode leaves the field unchanged, but the notice is still sent with old and
		// current values so listeners can resync.
		if (isValidMode(sequencingMode))
		{
				lock (this)
				{
				fieldSequencingMode = sequencingMode;
				}
		}
		firePropertyChange("sequencerMode", oldValue, fieldSequencingMode);
	}
	
    /// <summary> Allows overiding the per-instance known modes...
	/// This allows the user to restrict the valid modes to Single, or
	/// Continuous...
	/// 
	/// </summary>
	/// <param name="newValidModeStrings">
	/// </param>
	
	public virtual void  setValidModeStrings(System.Collections.ArrayList newValidModeStrings)
	{
		validModeStrings = newValidModeStrings;
	}
	
	/// <summary> Command may be used repeatedly with obvious intent to restart sequence from
	/// its beginning, but this is not (presently) recommended for this
	/// device.
	/// 
	/// </summary>
	
	public virtual void  startSequencing()
	{
			lock (this)
			{
			ReadyState readyState = (ReadyState) States["Ready"];
			readyState.startSequencing();
			// If Ready is still active after the start request, the sequence did not start, so
			// Ready is announced again.
			if ((object) readyState == (object) getActiveState())
			{
				// This guy is still the "Active State" This is a screwed up way of
				// doing this, but it works...
				firePropertyChange("sequencerState", null, "Ready");
			}
        }
	}
	
	
	/// <summary> 
	/// </summary>
	
	
	public virtual void  stopSequencing()
	{
			lock (this)
			{
		if (getActiveStateName().Equals("Ready"))
		{
			return ;
		}
		SequencingState sequencingState = (SequencingState) States["Sequencing"];
		sequencingState.stopSequencing();
		// Wakes one thread waiting on this sequencer. Pulse requires holding the lock, which this
		// block does.
		System.Threading.Monitor.Pulse(this);
        }
	}
	
	/// <summary> 
	/// </summary>
    /// <returns> the list of objects to register</returns>
	
	public virtual System.Collections.ArrayList submitPropertyNames()
	{
		System.Collections.ArrayList someNames = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));

		someNames.Add("sequencerMode");
		someNames.Add("sequencerState");
		return someNames;
	}
    }
}
