using System;

namespace beltara.apps.dso.proxies{ public interface ApplicationBridgeInterface
{
    #region Properties
    /// <summary>
    /// Sets the external application to be active/inactive. 
    /// Call execExtApp() to execute the external application.
    /// </summary>
    bool ExtAppState {
        // Call execExtApp to run the external application after this is set.
        get; set;
    }

    /// <summary>
    /// Returns the upper limit of the general-purpose knob.
    /// The initial knob value is reset to the specified min value
    /// by the Scope application in its knobActive() method.
    /// When the knob is turned clockwise its setting is incremented.
    /// </summary>
    double KnobMaxValue {
        // The max and min comments describe opposite directions for a clockwise turn, incrementing
        // and decrementing.
        get; set;
    }

    /// <summary>
    /// Returns the lower limit of the general-purpose knob.
    /// The initial knob value is reset to the specified min value
    /// by the Scope application in its knobActive() method.
    /// When the knob is turned clockwise its setting is decremented.
    /// </summary>
    double KnobMinValue {
        get; set;
    }

    /// <summary>
    /// Sets/gets the general purpose knob owner.
    /// </summary>
    GPKnobOwner KnobOwner {
        get; set;
    }

    /// <summary>
    /// Sets/gets the general-purpose knob resolution.
    /// The initial knob value is reset to the specified resolution value
    /// by the Scope application in its knobActive() method.
    /// </summary>
    double KnobResolution {
        // The knob value is reset on knobActive.
        get; set;
    }

    /// <summary>
    /// Sets/gets the general-purpose knob value
    /// on a scale of 0 to 1000. This is the GPK
    /// loop value or the GPK value for the next
    /// loop.  If there is no loop, it is the GPK
    /// value that will be returned to the default
    /// app of the scope or, for the "official" app
    /// of the scope, when this application becomes
    /// itself and begins its loop.
    /// Not to be confused with the 'hardware' GPK
    /// value which can be obtained by getKnobValue().
    /// </summary>
    double KnobValue {
        // Scale runs from 0 to 1000, and this is a separate value from the hardware knob value.
        get; set;
    }

    /// <summary>
    /// Sets the general-purpose knob ownership active/inactive.
    /// The knob operates within the range specified by 
    /// KnobMaxValue and KnobMinValue, in increments of KnobResolution
    /// </summary>
    bool KnobActive {
        // Work within KnobMaxValue and KnobMinValue in steps of KnobResolution.
        set;
    }

    /// <summary>
    /// Sets the general-purpose knob label for the current application.
    /// If set to null or a zero length string, the label will not be displayed
    /// on the GPK pop-up.
    /// </summary>
    String KnobLabel {
        // A null or empty value hides the label.
        set;
    }
    #endregion


    #region Methods
    /// <summary>
    /// Queries the current window name of the visible Scope Application.  
    /// </summary>
    /// <returns> Returns the string representation of the scope application window 
    /// name.
    /// </returns>
    String getScopeAppWindow();

    /// <summary>
    /// Returns a variable's value.
    /// </summary>
    String getVariable(String aVarName);

    /// <summary>
    /// Used to notify any special knob application that the knob event 
    /// (KnobMaxValue, KnobMinValue, KnobResolution, KnobValue) of the 
    /// general-purpose knob has changed.
    /// </summary>
    void knobChangeEventReceived();

    /// <summary>
    /// Should be called before re-using a variable name that was not fully 
    /// initialized.          
    /// </summary>
    void removeVariable(String aVarName);

    /// <summary>
    ///  Destroys all variables declared by declaring application.
    /// </summary>
    void resetAllVariables();

    /// <summary>
    /// Sets the general-purpose knob label for units for the current application.
    /// If set to null or a zero length string, the label will not be displayed
    /// on the GPK pop-up.
    /// </summary>
    void setKnobUnits(String unitsString);

    /// <summary>
    /// Sets the application window portion of the current scope application. 
    /// </summary>
    /// <param name="window"> string representing the scope application window name.
    /// </param>
    void setScopeAppWindow(String window);

    /// <summary>
    /// Sets a variable's value.
    /// </summary>
    void setVariableToValue(String aVarName, String aValueString);
    #endregion
}}
