/*
 * Holds one impedance table: its number, setup name, line frequency and data array, plus a
 * separate table string that is read and written only through getImpedanceTable and
 * setImpedanceTable.
 */
using System;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.constants ;
namespace Zalrotor.Scope.Applications.PWR.currentharmonics {
	/// <summary>
	/// Holds one harmonic impedance table.
	/// </summary>
	public sealed class CHImpedanceTableStructure {

		private int impedanceTableNumber;                
		private string setUpName;
		private int lineFrequency;
		private double[] impedanceDataArray;
		private double powerFactor;
		private double inputPower;   
		private string ImpedanceTable;

		#region Instance Properties

		public double[] ImpedanceDataArray {
			get{ return impedanceDataArray; }
			set 
			{
				// Each set allocates a new array of MIL_TABLE_SIZE elements and copies the given
				// values into it, so later changes to the caller's array do not reach this one. A
				// shorter input leaves the remaining elements at zero, and a longer or null input
				// makes the copy throw.
				impedanceDataArray = new  double[Constants_Fields.MIL_TABLE_SIZE];
				Array.Copy(value,0,impedanceDataArray,0, value.Length);

			}
		}
		public int ImpedanceTableNumber {
			get {return impedanceTableNumber;}
			set {impedanceTableNumber = value;}                
		}
		public int LineFrequency {
			get {return lineFrequency;}
			set {lineFrequency = value;}                
		}
		public string SetUpName {
			get {return setUpName;}
			set {setUpName = value;}                
		}

		#endregion Instance Properties

		#region START: BeltaraCommonMeasPanel required methods
		
		public CHImpedanceTableStructure()
		{
		}

		public String getImpedanceTable() 
		{
			return ImpedanceTable;
		}
		public void setImpedanceTable(String newImpedanceTable)
		{
			ImpedanceTable = newImpedanceTable;
		}
		

		#endregion END: required methods                
	}
}
