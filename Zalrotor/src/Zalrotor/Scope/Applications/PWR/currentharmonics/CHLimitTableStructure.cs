/*
 * Holds one harmonic limit table: its number, status text, equipment class, power factor, input
 * power and a 40-element limit array, plus a separate table string read and written through
 * getHarmonicLimitTable and setHarmonicLimitTable.
 */
using System;
using Zalrotor.Scope.Applications.PWR.interfaces;
namespace Zalrotor.Scope.Applications.PWR.currentharmonics {
	/// <summary>
	/// Holds one harmonic limit table.
	/// </summary>
	public sealed class CHLimitTableStructure {

		private int limitTableNumber;
		private string limitTableStatus;
		private string equipClass;
		private double[] limitDataArray;
		private double powerFactor;
		private double inputPower;
		private string HarmonicLimitTable;

		#region Instance Properties

		public string EquipClass {
			get {return equipClass;}
			set {equipClass = value;}                
		}
		public double InputPower {
			get {return inputPower;}
			set {inputPower = value;}                
		}
		public double[] LimitDataArray {
			get{ return limitDataArray; }
			set 
			{ 

				// Every set first replaces the array with 40 zeros and copies values in only when
				// exactly 40 are given. For example, an input of 39 values leaves all 40 entries
				// at zero rather than making a partial copy, and a null input throws on the Length
				// check.
				limitDataArray = new  double[40];
				if (value.Length == limitDataArray.Length)
				{
					Array.Copy(value,0,limitDataArray,0, value.Length);
				}
			}
		}
		public string LimitTableStatus {
			get {return limitTableStatus;}
			set {limitTableStatus = value;}                
		}
		public double PowerFactor {
			get {return powerFactor;}
			set {powerFactor = value;}                
		}
		public int LimitTableNumber {
			get {return limitTableNumber;}
			set {limitTableNumber = value;}                
		}

		#endregion Instance Properties

		#region START: BeltaraCommonMeasPanel required methods
		
		public CHLimitTableStructure()
		{
		}

		public String getHarmonicLimitTable() 
		{
			return HarmonicLimitTable;
		}
		public void setHarmonicLimitTable(String newHarmonicLimitTable)
		{
			HarmonicLimitTable = newHarmonicLimitTable;
		}
		


		#endregion END: required methods                

	}
}
