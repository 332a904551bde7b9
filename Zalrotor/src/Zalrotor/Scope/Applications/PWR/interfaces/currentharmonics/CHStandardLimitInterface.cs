namespace Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics
{
    /// <summary>
    /// Interface to handle the standard type limit for current harmonics
    /// </summary>
    public interface CHStandardLimitInterface
    {

        /// <summary>
        /// Fills LimitTableStandard from the selected standard.
        /// </summary>
        void setLimitTableToStandard();

        /// <summary>
        /// Return the LimitTableStandard
        /// </summary>
        Zalrotor.Scope.Applications.PWR.currentharmonics.CHLimitTableStructure LimitTableStandard
        {
            get;
        }
    }
}
