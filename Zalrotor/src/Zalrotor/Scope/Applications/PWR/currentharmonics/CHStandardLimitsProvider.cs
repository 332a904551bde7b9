namespace Zalrotor.Scope.Applications.PWR.currentharmonics
{
	using System;

	using CONSTANTS = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields;
	using CURRENT_HARMONICS_INFOR_CONFIG = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface;
	using CURRENT_HARMONICS_INFOR_FIELDS = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields;

	/// <summary>
	/// This class handles the open and getting array for 3 standards
	/// </summary>    
	public class CHStandardLimitsProvider
	{
		/// <summary>
		/// Never assigned in this class, so it stays null.
		/// </summary>
		private CURRENT_HARMONICS_INFOR_CONFIG aCurrentHarmonicsInterface = null;

		/// <summary>
		/// Indexed by harmonic number minus one. The tables are built once in initializeTables and
		/// are null until it runs.
		/// </summary>
		private double[] limitStandardA = null;
		private double[] limitStandardB = null;
		private double[] limitStandardC = null;
		private double[] limitStandardD = null;

		/// <summary>
		/// Constructor of CHStandardLimitsProvider
		/// </summary>
		public CHStandardLimitsProvider()
		{
			// The tables must be built here, because every getter reads them without a null check.
			initialize();
		}

		/// <summary>
		/// Get array of a limit standard scaled by the input factor
		/// </summary>
		/// <param name="className">className A or B or C or D</param>
		/// <param name="inputFactor">global input Factor</param>
		/// <returns>An array of limits in which the index is the harmonic number minus one</returns>
		public virtual double[] getStandardLimitArray(System.String className, double inputFactor)
		{
			// Assumes TABLE_SIZE is at least 40, because the class C branch writes indices 0 to
			// 39.
			double[] limitArray = new double[CONSTANTS.TABLE_SIZE];

			// For class C
			if (className.Equals(CURRENT_HARMONICS_INFOR_FIELDS.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C))
			{
				// For class C the first two entries are copied unscaled and only the third
				// harmonic is scaled by inputFactor. The entries from index 3 on are copied as
				// they are.
				limitArray[0] = limitStandardC[0];
				limitArray[1] = limitStandardC[1];
				limitArray[2] = limitStandardC[2] * inputFactor;

				// Copies 37 entries starting at index 3, which covers indices 3 to 39.
				Array.Copy(limitStandardC, 3, limitArray, 3, 37);
			}
			else // For class A, B, D
			{
				for (int index = 0; index < CONSTANTS.TABLE_SIZE; index++)
				{
					// Every class other than C takes the D table scaled by inputFactor, clipped to
					// the A table. For example, if D[2] were 0.0034 and inputFactor 1000, 3.4
					// exceeds A[2] = 2.3, so the entry becomes 2.3.
					limitArray[index] = limitStandardD[index] * inputFactor;

					// Comparison of class A and class D
					if ((limitArray[index] - limitStandardA[index]) >
						CONSTANTS.DOUBLE_DELTA)
					{
						// Keeps the scaled limit at or below the absolute class A limit.
						// Differences within DOUBLE_DELTA are kept as scaled.
						limitArray[index] = limitStandardA[index];
					}
				}
			}

			return limitArray;
		}

		/// <summary>
		/// Get array of a limit standard scaled by the input factor
		/// </summary>
		/// <param name="className">className A or B or C or D</param>
		/// <param name="inputFactor">global input Factor</param>
		/// <param name="isPwrGt25">whether the power is greater than 25</param>
		/// <returns>An array of limits in which the index is the harmonic number minus one</returns>
		public virtual double[] getStandardLimitArray(System.String className, double inputFactor, bool isPwrGt25)
		{
			// Same layout as the two-argument overload. Here class C uses its own table only when
			// isPwrGt25 is true; otherwise it falls through to the clipped D table.
			double[] limitArray = new double[CONSTANTS.TABLE_SIZE];

			// For class C and Pwr greater than 25
			if (className.Equals(CURRENT_HARMONICS_INFOR_FIELDS.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C) && isPwrGt25)
			{
				limitArray[0] = limitStandardC[0];
				limitArray[1] = limitStandardC[1];
				limitArray[2] = limitStandardC[2] * inputFactor;

				Array.Copy(limitStandardC, 3, limitArray, 3, 37);
			}
			else // For class A, B, D
			{
				for (int index = 0; index < CONSTANTS.TABLE_SIZE; index++)
				{
					limitArray[index] = limitStandardD[index] * inputFactor;

					// Comparison of class A and class D
					if ((limitArray[index] - limitStandardA[index]) >
						CONSTANTS.DOUBLE_DELTA)
					{
						limitArray[index] = limitStandardA[index];
					}
				}
			}

			return limitArray;
		}

		/// <summary>
		/// Get array of limit standard without input factor
		/// </summary>
		/// <param name="className">className A or B</param>
		/// <returns>An array of limits in which the index is the harmonic number minus one</returns>
		public virtual double[] getStandardLmitArray(System.String className)
		{
			// Any class other than A, including C, D or an unknown name, gets table B. The shared
			// arrays are returned by reference, so a caller that writes to them changes later
			// results.
			if (className.Equals(CURRENT_HARMONICS_INFOR_FIELDS.
								CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A))
			{
				return limitStandardA;
			}

			return limitStandardB;
		}

		/// <summary>
		/// Initialize this class
		/// </summary>
		public virtual void initialize()
		{
			initializeTables();
		}

		/// <summary>
		/// Calculate 4 tables of FGIS
		/// </summary>
		public virtual void initializeTables()
		{
			// Builds the four tables used by the getters. It may run again through initialize(),
			// which replaces the arrays with fresh copies.
			int index;
			double tempFactor;   // Use factor to denote current limit factor
			double factorU;

			// The A and B values are rounded to four fraction digits through format and parse.
			// Parsing the formatted text depends on the current culture's decimal separator.
			SupportClass.TextNumberFormat nf = SupportClass.TextNumberFormat.getTextNumberInstance();
			nf.setMaximumFractionDigits(4);

			// Index 0 is the fundamental and stays 0. The literals at indices 16 to 38 step 2, and
			// at odd indices from 9 on, are replaced by the loops below.
			double[] limitStandardTableA = new double[]
			{
				(double)0,(double)1.08,(double)2.3, (double)0.43, (double)1.14,
				(double)0.30, (double)0.77, (double)0.230, (double)0.40, (double)0.184,
				(double)0.33, (double)0.1533, (double)0.21, (double)0.1314, (double)0.150,
				(double)0.115, (double)0.1324, (double)0.1022, (double)0.1184, (double)0.092,
				(double)0.1071, (double)0.0836, (double)0.0978, (double)0.0767, (double)0.0900,
				(double)0.0708, (double)0.0833, (double)0.0657, (double)0.0776, (double)0.0613,
				(double)0.0726, (double)0.0575, (double)0.0682, (double)0.0541, (double)0.0643,
				(double)0.0511, (double)0.0608, (double)0.0484, (double)0.0577, (double)0.0460
			};

			// Odd harmonic limits from the 17th up follow A[14]·15 / n. With A[14] = 0.15 this
			// gives 2.25, so the 17th harmonic (index 16) gets 2.25/17 ≈ 0.1324.
			tempFactor = (limitStandardTableA[14]) * 15;

			for (index = 16; index < 40; index += 2)
				limitStandardTableA[index] = tempFactor / (index + 1);   // Odd harmonics limit

			// Even harmonic limits from the 10th up follow A[7]·8 / n. With A[7] = 0.23 this gives
			// 1.84, so the 10th harmonic (index 9) gets 0.184.
			tempFactor = (limitStandardTableA[7]) * 8;   // Even harmonics limit

			for (index = 9; index < 40; index += 2)
				limitStandardTableA[index] = tempFactor / (index + 1);   // Even harmonics limit

			// Table B must be built after the A loops so that it inherits the computed values. It
			// is 1.5 times A, and both are rounded later.
			double[] limitStandardTableB = new double[CONSTANTS.TABLE_SIZE];

			for (index = 0; index < 40; index++)
				limitStandardTableB[index] = limitStandardTableA[index] * 1.5;

			// Class C values are used in getStandardLimitArray without scaling, except index 2,
			// which is multiplied by inputFactor.
			double[] limitStandardTableC = new double[]
			{
			 (double)0d, (double)0.0200, (double)0.30, (double)0, (double)0.100,
			 (double)0, (double)0.070, (double)0, (double)0.050, (double)0,
			 (double)0.030, (double)0, (double)0.030, (double)0, (double)0.030,
			 (double)0, (double)0.030, (double)0, (double)0.030, (double)0,
			 (double)0.030, (double)0, (double)0.030, (double)0, (double)0.030,
			 (double)0, (double)0.030, (double)0, (double)0.030, (double)0,
			 (double)0.030, (double)0, (double)0.030, (double)0, (double)0.030,
			 (double)0, (double)0.030, (double)0, (double)0.030, (double)0
			};

			double[] limitStandardTableD = new double[]
			{
			 (double)0, (double)0, (double)3.4, (double)0,(double)1.9,
			 (double)0,(double)1.0, (double)0, (double)0.5, (double)0,
			 (double)0.35, (double)0, (double)0.2962, (double)0, (double)0.2567,
			 (double)0, (double)0.2265, (double)0, (double)0.2026, (double)0,
			 (double)0.1833, (double)0, (double)0.1674, (double)0, (double)0.1540,
			 (double)0, (double)0.1426, (double)0, (double)0.1328, (double)0,
			 (double)0.1242, (double)0, (double)0.1167,(double) 0, (double)0.1100,
			 (double)0, (double)0.1041, (double)0, (double)0.0987,(double)0
			};

			// From the 13th harmonic up, D is 3.85 / n. For example, the 13th harmonic gives
			// 0.2962, matching the literal it overwrites.
			for (index = 12; index < CONSTANTS.TABLE_SIZE; index += 2)
				limitStandardTableD[index] = 3.85 / (index + 1);   // Odd harmonics limit

			// Runs after the 3.85/n loop so that every even index from 2 up, including the
			// computed ones, is scaled by 0.001. Index 2 becomes 0.0034.
			for (index = 2; index < CONSTANTS.TABLE_SIZE; index += 2)
				limitStandardTableD[index] *= 0.001;

			for (index = 0; index < CONSTANTS.TABLE_SIZE; index++)
			{
				// Only A and B are rounded, and rounding must come after B is derived from the
				// unrounded A.
				String limitStandardTableAStr = nf.FormatDouble(limitStandardTableA[index]);
				String limitStandardTableBStr = nf.FormatDouble(limitStandardTableB[index]);

				double tempStandardTableA = Double.Parse(limitStandardTableAStr);
				limitStandardTableA[index] = tempStandardTableA;
				double tempStandardTableB = Double.Parse(limitStandardTableBStr);
				limitStandardTableB[index] = tempStandardTableB;
			}

			// The fields are assigned together at the end, so they are never left partly built.
			limitStandardA = limitStandardTableA;
			limitStandardB = limitStandardTableB;
			limitStandardC = limitStandardTableC;
			limitStandardD = limitStandardTableD;
		}
	}
}
