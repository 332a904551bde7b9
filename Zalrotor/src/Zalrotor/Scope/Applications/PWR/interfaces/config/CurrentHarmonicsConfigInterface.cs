using CHImpedanceTableStructure=Zalrotor.Scope.Applications.PWR.currentharmonics.CHImpedanceTableStructure;
using CHLimitTableStructure=Zalrotor.Scope.Applications.PWR.currentharmonics.CHLimitTableStructure;
namespace Zalrotor.Scope.Applications.PWR.interfaces.config
{
	/// <summary>
	/// Current harmonics setup. It holds the standard, Amendment 14, and MIL settings plus editable
	/// limit and impedance tables.
	/// </summary>
	public interface CurrentHarmonicsConfigInterface
	{
		/// <summary> sets OK or Cancel Values</summary>
		int CurrentHarmonicsAmendment14ControlsOKCancel
		{
			
			// Write-only. Passes back the OK or Cancel choice from the Amendment 14 dialog.
			set;
			
		}
		
		/// <returns> the CurrentHarmonicsAmendment14FundamentalCurrent
		/// </returns>
		/// <summary> sets CurrentHarmonicsAmendment14FundamentalCurrent</summary>
		double CurrentHarmonicsAmendment14FundamentalCurrent
		{
			get;
			set;
		}
		
		/// <returns> the CurrentHarmonicsAmendment14PowerFactor
		/// </returns>
		/// <summary> sets CurrentHarmonicsAmendment14PowerFactor</summary>
		double CurrentHarmonicsAmendment14PowerFactor
		{
			get;
			set;
		}
		
		/// <returns> the CurrentHarmonicsAmendment14ClassType
		/// </returns>
		/// <summary> sets CurrentHarmonicsAmendment14ClassType</summary>
		string CurrentHarmonicsAmendment14ClassType
		{
			get;
			set;
		}
		
		/// <returns> the CurrentHarmonicsAmendment14HarmonicTable
		/// </returns>
		/// <summary> sets CurrentHarmonicsAmendment14SelectedHarmonicTable</summary>
		string CurrentHarmonicsAmendment14HarmonicTable
		{
			get;
			set;
		}
		
		/// <returns> the CurrentHarmonicsAmendment14SignalType
		/// </returns>
		/// <summary> sets CurrentHarmonicsAmendment14SignalType</summary>
		string CurrentHarmonicsAmendment14SignalType
		{
			get;
			set;
		}
		
		
		/// <returns> the CurrentHarmonicsAmendment14FilterEnabled
		/// </returns>
		/// <summary> To Get Whether Filter Is Enabled or not.</summary>
		bool CurrentHarmonicsAmendment14FilterEnabled
		{
			get;
			set;
		}
		
		/// <returns> the CurrentHarmonicsAmendment14InputPower
		/// </returns>
		/// <summary>Sets InputPower</summary>
		double CurrentHarmonicsAmendment14InputPower
		{
			get;
			set;
		}
		/// <returns> the CurrentHarmonicsAmendment14SelectedHarmonicTableAsStructure
		/// </returns>
		CHLimitTableStructure CurrentHarmonicsAmendment14SelectedHarmonicTableStructure
		{
			get;
			
		}

        /// <returns> the currentHarmonicsHarmonicTable
        /// </returns>
        /// <summary> sets the current harmonics harmonic table
        /// 
        /// </summary>
        string CurrentHarmonicsHarmonicTable
        {
            get;
            set;
        }
        /// <returns> the currentHarmonicsIECClassType
        /// </returns>
        /// <summary> sets the current harmonics IEC class  type
        /// 
        /// </summary>
        string CurrentHarmonicsIECStandardClassType
        {
            get;
            set;
        }
        /// <returns> the currentHarmonicsInputPower
        /// </returns>
        /// <summary> sets the current harmonics input power
        /// 
        /// </summary>
        double CurrentHarmonicsInputPower
        {
            get;
            set;
        }
        /// <returns> the currentHarmonicsIProbeTable
        /// </returns>
        string CurrentHarmonicsIProbeTable
        {
            get;
        }
        /// <returns> the currentHarmonicsPowerFactor
        /// </returns>
        /// <summary> sets the current harmonics powerfactor
        /// 
        /// </summary>
        double CurrentHarmonicsPowerFactor
        {
            get;
            set;
        }
        /// <summary> sets the current harmonics signalType</summary>
        string CurrentHarmonicsSignalType
        {

            get;
            set;
        }

        /// <summary>
        /// Current limit values after user edits.
        /// </summary>
        double[] CurrentHarmonicsUpdatedHarmonicTableAsDoubleArray
        {
            get;
        }
        /// <returns> the currentHarmonicsSelectedHarmonicTableAsStructure
        /// </returns>
        CHLimitTableStructure CurrentHarmonicsSelectedHarmonicTableStructure
        {
            get;
        }

        /// <summary>
        /// Impedance table structure of the kind CHImpedanceTableSaveRecallUtil stores.
        /// </summary>
        CHImpedanceTableStructure CurrentHarmonicsSelectedIProbeTableStructure
        {
            get;
        }
        /// <returns> the currentHarmonicsUpdatedIProbeTableAsDoubleArray
        /// </returns>
        double[] CurrentHarmonicsUpdatedIProbeTableAsDoubleArray
        {
            get;
        }
        
        /// <returns> the currentHarmonicsIProbeTableEnabled
        /// </returns>
        /// <summary> Enables the iprobe table
        /// 
        /// </summary>
        bool CurrentHarmonicsIProbeTableEnabled
        {
            get;
            set;
        }
        /// <summary> To Set the type of MIL signal</summary>
        string CurrentHarmonicsMILSignalType
        {
            get;
            set;
        }

        /// <summary>
        /// Read side of the kVA rating. CurrentHarmonicsMILKVARating is write-only.
        /// </summary>
        double CurrentHarmonicsMILUnitKVARating
        {
            get;
        }
        /// <returns> the CurrentHarmonicsMILVoltageRating
        /// </returns>
        /// <summary> sets the CurrentHarmonicsMILVoltageRating
        /// </summary>
        double CurrentHarmonicsMILVoltageRating
        {
            get;
            set;
        }
        /// <summary> sets the CurrentHarmonicsMILKVARating
        /// </summary>
        double CurrentHarmonicsMILKVARating
        {
            set;
        }
        string CurrentHarmonicsStandard
        {
            get;
            set;
        }
        /// <summary>
        /// Loads the standard limit table for the given equipment class.
        /// </summary>
        void setCurrentHarmonicsSelectedHarmonicTabletoIECStandard(string p_strEquipClass);

        void setSelectedHarmonicTabletoIECStandardMask();
        
        void setCurrentHarmonicsAmendment14SelectedHarmonicTabletoIECStandard(string p_strEquipClass);
        
        /// <summary>
        /// Replaces the ampere limits in the selected table. The array is expected to match that
        /// table's length.
        /// </summary>
        void CurrentHarmonicsUpdateAmpereValuesInSelectedHarmonicTable(double[] newHarmonicValues);
        
        /// <summary>
        /// Replaces the impedances in the selected probe table.
        /// </summary>
        void CurrentHarmonicsUpdateImpedenceValuesInSelectedIprobeTable(double[] newImpedanceValues);

        bool isAutoPwrCal(); 
    }
}
