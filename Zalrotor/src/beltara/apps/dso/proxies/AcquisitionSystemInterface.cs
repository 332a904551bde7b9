using System;

namespace beltara.apps.dso.proxies{ public interface AcquisitionSystemInterface
{
    #region Properties
    /// <summary>
    /// Acquisition settings are exposed as strings.
    /// </summary>
    String AcquisitionMode  {
        get; set;
    }

    String AcquisitionState {
        get; set;
    }

    String AutosaveState {
        get; set;
    }

    /// <summary>
    /// Count of acquisitions, which is read only.
    /// </summary>
    int NumAcq {
        get;
    }

    int NumAvg {
        get; set;
    }

    int NumEnv {
        get; set;
    }

    String RepetState {
        get; set;
    }

    String StopCondition {
        get; set;
    }
    #endregion


    #region Methods
    /// <summary>
    /// Used to insure that the scope provides error reporting and that "unmatched symbol"
    /// is not experienced at run time.
    /// </summary>
    void verifyProxyCommands();

    /// <summary>
    /// Call this method to wait for the oscilloscope to finish it's busy state
    /// when performing actions that during some aquisition or other state dependant
    /// actions.
    /// </summary>
    /// <param name="timeInMilliSeconds">
    /// </param>
    /// <exception cref="beltara.util.scpi.SCPIException">Throws an exception
    /// if the scope gets wedged and no longer is in the busy state.
    /// SCPIException.NO_SPECIAL_HANDLING
    /// </exception>
    void waitOnBusySignalExceptionAfter(int timeInMilliSeconds);
    #endregion
}}
