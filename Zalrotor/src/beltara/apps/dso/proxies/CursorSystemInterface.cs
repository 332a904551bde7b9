using System;

namespace beltara.apps.dso.proxies {
    /// <summary>
    /// This interface is used for attaching a TDS cursor system.
    /// </summary>
    public interface CursorSystemInterface {
        #region Properties

        /// <summary>
        /// Cursor source and function are strings.
        /// </summary>
        String CursorSource {
            get; set;
        }

        String Function {
            get; set;
        }

        /// <summary>
        /// Each position comes in an absolute form and an AsPercent form.
        /// </summary>
        double HbarsPosition1 {
            get; set;
        }

        double HbarsPosition1AsPercent {
            get; set;
        }

        double HbarsPosition2 {
            get; set;
        }

        double HbarsPosition2AsPercent {
            get; set;
        }

        /// <summary>
        /// Units are read only.
        /// </summary>
        String HbarsUnits {
            get;
        }

        /// <summary>
        /// The paired horizontal positions are read only.
        /// </summary>
        double PairedHPos1 {
            get;
        }

        double PairedHPos2 {
            get;
        }

        double PairedPosition1 {
            get; set;
        }

        double PairedPosition1AsPercent {
            get; set;
        }

        double PairedPosition2 {
            get; set;
        }

        double PairedPosition2AsPercent {
            get; set;
        }

        String PairedUnits {
            get;
        }

        /// <summary>
        /// The vertical delta between the paired cursors, which is read only.
        /// </summary>
        double PairedVDelta {
            get;
        }

        /// <summary>
        /// The selected cursor name chooses which position SelectedHbarsPosition reads and writes.
        /// </summary>
        String SelectedHbar {
            get; set;
        }

        double SelectedHbarsPosition {
            get; set;
        }

        double SelectedHbarsPositionAsPercent {
            get; set;
        }

        /// <summary>
        /// The selected paired cursor and its position are read only.
        /// </summary>
        String SelectedPaired {
            get;
        }

        double SelectedPairedPosition {
            get;
        }

        /// <summary>
        /// The selected vertical bar name chooses which position SelectedVbarsPosition reads and
        /// writes.
        /// </summary>
        String SelectedVbar {
            get; set;
        }

        double SelectedVbarsPosition {
            get; set;
        }

        double SelectedVbarsPositionAsPercent {
            get; set;
        }

        /// <summary>
        /// Vertical bar positions, each in an absolute form and an AsPercent form.
        /// </summary>
        double VbarsPosition1 {
            get; set;
        }

        double VbarsPosition1AsPercent {
            get; set;
        }

        double VbarsPosition2 {
            get; set;
        }

        double VbarsPosition2AsPercent {
            get; set;
        }
        #endregion


        #region Methods
        /// <summary>
        /// Used to update scope cursor traits
        /// this should be called when one of several method is called
        /// via a ScopeControl interface. Such as probably when setCursorX 
        /// this method will notify interested parties of a change via the
        /// bound property named by a preset string.
        /// @param aTrait - should be a string from beltara.apps.dso.proxies.ApplicationBridge, e.g.
        /// beltara.apps.dso.proxies.CursorSystemInterface.HbarsPosition1 or, the attribute of a
        /// ControlTrait, i.e. ControlTrait.VARIABLE_NAME
        /// </summary>
        /// <param name="aTrait"> string: attribute of a ControlTrait or cursor system trait, e.g.
        /// HbarsPosition2, PairedPosition1, etc.
        /// For a valid list of ControlTrait or Cursorsystem trait names, see e.g.
        /// beltara.apps.dso.proxies.ApplicationBridge, beltara.apps.dso.proxies.CursorSystemInterface
        /// or beltara.apps.dso.util.ControlTrait.java
        /// </param>
        void addMonitorFor(String aTrait);

        /// <summary>
        /// Notifies the registered object to handle a property change.
        /// It notifies the listeners whenever the bound property is changed.
        /// @param propertyName The name of the bound property.
        /// @param oldValue The value of the bound property before the change.
        /// @param newValue The value of the bound property after the change.
        /// </summary>
        void firePropertyChange(String propertyName, Object oldValue, Object newValue);

        /// <summary>
        /// Removes a trait for notifications of changed scope state.
        /// </summary>
        void removeMonitorFor(String aTrait);

        /// <summary>
        /// Used to notify listeners that the state of the scope has changed
        /// when something outside the applications has changed a trait.
        /// @param aString - should be a string from beltara.apps.dso.proxies.ApplicationBridge, e.g.
        /// beltara.apps.dso.proxies.CursorSystemInterface.HbarsPosition1 or, the attribute of a
        /// ControlTrait, i.e. ControlTrait.VARIABLE_NAME
        /// </summary>
        /// <param name="aString"> string: attribute of a ControlTrait or cursor system trait, e.g.
        /// HbarsPosition2, PairedPosition1, etc.
        /// For a valid list of ControlTrait or Cursorsystem trait names, see e.g.
        /// beltara.apps.dso.proxies.ApplicationBridge, beltara.apps.dso.proxies.CursorSystemInterface
        /// or beltara.apps.dso.util.ControlTrait.java
        /// </param>
        void updateScopeTrait(String aString);

        /// <summary>
        /// Used to insure that the scope provides error reporting and that "unmatched symbol"
        /// is not experienced at run time.
        /// </summary>
        void verifyProxyCommands();
        #endregion
    }
}
