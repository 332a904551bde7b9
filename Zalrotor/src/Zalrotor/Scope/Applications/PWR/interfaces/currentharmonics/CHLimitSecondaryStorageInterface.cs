namespace Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics
{
    /// <summary>
    /// Interface to handle the secondary storage for the current harmonic limit
    /// </summary>
    public interface CHLimitSecondaryStorageInterface
    {

        /// <summary>
        /// Returns Equipment Class type from the file
        /// </summary>
        string EquipClassFromFile { get; }

        /// <summary>
        /// Return Limit data from a file
        /// </summary>
        double[] LimitDataFromFile { get; }

        /// <summary>
        /// Return the status of the table from the file
        /// </summary>
        string LimitTableStatusFromFile { get; }

        /// <summary>
        /// Return Inputpower from the file
        /// </summary>
        double InputPowerFromFile { get; }

        /// <summary>
        /// Returns PowerFactor from the file
        /// </summary>
        double PowerFactorFromFile { get; }

        /// <summary>
        /// recall data for the particular tablenumber
        /// </summary>
        void recallDataFromFile(int tableNumber);

        /// <summary>
        /// Writes the given limit table structure into the slot numbered tableNo. The properties
        /// above are read back after recallDataFromFile.
        /// </summary>
        void storeTable(int tableNo, Zalrotor.Scope.Applications.PWR.currentharmonics.CHLimitTableStructure tableStruct);
    }
}
