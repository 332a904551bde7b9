/*
 * Builds two fixed limit tables once, at construction, and hands one of them to callers according
 * to a boolean flag. The constructor runs initializeTablesMIL, which passes every entry through a
 * text form with at most five fraction digits and stores the resulting arrays in the two fields.
 * getMILStandardLmitArray returns a reference to one of those stored arrays, so a caller that
 * writes into it changes what every later caller sees.
 */
using System;
using System.Reflection.Emit;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;


namespace Zalrotor.Scope.Applications.PWR.currentharmonics
{
    public class CHMILStandardLimitsProvider
    {

        #region properties

        private CurrentHarmonicsConfigInterface aCurrentHarmonicsInterface = null;
        private double[] limitStandard = null;
        private double[] limitStandardRating = null;
        #endregion properties

        public CHMILStandardLimitsProvider()
        {
            initializeTablesMIL();
        }

        /// <summary>
        /// A true flag returns limitStandard, filled from the first table (temp); false returns
        /// limitStandardRating, filled from the second (temp1).
        /// </summary>
        public virtual double[] getMILStandardLmitArray(bool isPWRRating)
        {
            if (isPWRRating == true)
            {
                return limitStandard;
            }
            else
                return limitStandardRating;
        }

        public virtual void initializeTablesMIL()
        {
            int i;
            double A2 = 0.0;
            double dTemp = 0.0;
            SupportClass.TextNumberFormat tmpTS;
            tmpTS = SupportClass.TextNumberFormat.getTextNumberInstance();
            tmpTS.setMaximumFractionDigits(5);

            double[] temp = {0.0, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300,
											 0.0300, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300,
											 0.0300, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300, 0.0300,
											 0.0300, 0.0303, 0.0294, 0.0285, 0.0277, 0.0270, 0.0263, 0.0256, 0.0250, 0.0244,
											 0.0238, 0.0233, 0.0227, 0.0223, 0.0217, 0.0213, 0.0208, 0.0204, 0.0200};

            double[] temp1 = {0.0, 0.5000, 0.3334, 0.2500, 0.2000, 0.1667, 0.1429, 0.1250, 0.1110, 0.1000, 0.0910,
												0.0833, 0.0769, 0.0714, 0.0667, 0.0625, 0.0588, 0.0556, 0.0526, 0.0500, 0.0476,
												0.0454, 0.0434, 0.0416, 0.0400, 0.0385, 0.0370, 0.0357, 0.0345, 0.0334, 0.0332,
												0.03125, 0.0303, 0.0294, 0.0285, 0.0277, 0.0270, 0.0263, 0.0256, 0.0250, 0.0244,
												0.0238, 0.0233, 0.0227, 0.0223, 0.0217, 0.0213, 0.0208, 0.0204, 0.0200};

            // Each value is written as text with at most five fraction digits and parsed back, so
            // stored entries carry no more precision than that. Both tables hold 50 entries, index
            // 0 being 0.0, so a MIL_TABLE_SIZE above 50 would throw IndexOutOfRangeException.
            for (i = 0; i < Constants_Fields.MIL_TABLE_SIZE; i++)
            {
                String stemp = tmpTS.FormatDouble(temp[i]);
                String stemp1 = tmpTS.FormatDouble(temp1[i]);

                double doubleTemp = Double.Parse(stemp);
                temp[i] = doubleTemp;
                double doubleTemp2 = Double.Parse(stemp1);
                temp1[i] = doubleTemp2;

            }
            limitStandard = temp;
            limitStandardRating = temp1;


        }

    }
}
