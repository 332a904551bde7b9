namespace Zalrotor.Scope.Applications.PWR.interfaces.currentharmonics
{
    /// <summary>
    /// Interface to handle secondary storage for the current harmonics impedance
    /// </summary>
    public interface CHImpedanceSecondaryStorageInterface
    {
        /// <summary>
        /// Return the Impedance data
        /// </summary>
        double[] ImpedanceDataFromFile { get; }

        /// <summary>
        /// Return the setupname
        /// </summary>
        string SetupNameFromFile { get; }

        /// <summary>
        /// Line frequency from the last recalled table, so recallDataFromFile should be called
        /// first.
        /// </summary>
        int getlineFrequencyFromFile();

        /// <summary>
        /// Loads a stored table by number, and the FromFile properties then reflect that table.
        /// </summary>
        void recallDataFromFile(int tableNumber);

        /// <summary>
        /// Writes the given table structure into the slot numbered tableNo.
        /// </summary>
        void storeTable(int tableNo, Zalrotor.Scope.Applications.PWR.currentharmonics.CHImpedanceTableStructure tableStruct);
    }
}
