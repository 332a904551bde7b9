/*
 * Declares the edit operations for a current-harmonics limit table: choose a table, apply a
 * standard, set the equipment class, input power and power factor, load ampere values, and read
 * the result back as a CHLimitTableStructure.
 */
using System;

namespace Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics
{
    /// <summary>
    /// Interface to handle the current harmonics limit table editor
    /// </summary>
    public interface CHLimitTableEditorInterface
    {
        #region Methods

        void setUserDefinedLimitTable();

        void setStandard(string stdType);

        void setLimitTableNumber(string tabName);

        /// <summary>
        /// Unlike the parameterless setLimitTableToStandard on CHStandardLimitInterface, this one
        /// takes the equipment class as a string.
        /// </summary>
        void setLimitTableToStandard(String p_strEquipClass);

        void updateAmpereValues(double[] dataArray);

        void setClassType(string param);

        void setInputPwr(double newInputPwr);

        void setPwrFactor(double newPwrFactor);

        void setTabName(String newTabName);

        #endregion

        #region Properties

        Zalrotor.Scope.Applications.PWR.currentharmonics.CHLimitTableStructure HarmonicLimitTableStructure
        {
            get;
        }

        #endregion
    }
}
