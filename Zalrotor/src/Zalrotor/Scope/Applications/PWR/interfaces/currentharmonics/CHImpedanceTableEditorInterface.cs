/*
 * Declares the edit operations for a current-harmonics impedance table: choose the table with
 * setImpedanceTableNumber, which takes a string, load user-defined values, rename it, and read the
 * result back as a CHImpedanceTableStructure.
 */
using System;
namespace Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics
{
    /// <summary>
    /// Interface to hanlde the Impednace table editor 
    /// </summary>
    public interface CHImpedanceTableEditorInterface
    {
        #region Methods

        void setUserDefinedImpedanceTable();

        void setImpedanceTableNumber(string tabName);

        /// <summary>
        /// Values arrive as a plain double array, and this signature does not fix their count or
        /// units.
        /// </summary>
        void updateImpedanceValues(double[] dataArray);

        void setTabName(String newTabName);

        #endregion

        #region Properties

        Zalrotor.Scope.Applications.PWR.currentharmonics.CHImpedanceTableStructure ImpedanceTableStructure
        {
            get;
        }

        #endregion
    }
}
