namespace Zalrotor.Scope.Applications.PWR.util
{
    /// <summary>
    /// Interface of common control class 
    /// </summary>
    public  interface CommonControlInterface
    {
        /// <summary>
        /// Control length for the common acquisition, which is read only.
        /// </summary>
        int LengthControlVariable
        {
            get;
        }

        /// <summary>
        /// Checks the single acquisition state before commonAcquisition is run.
        /// </summary>
        void singleAcquisitionCheck();

        void commonAcquisition();
    }
}
