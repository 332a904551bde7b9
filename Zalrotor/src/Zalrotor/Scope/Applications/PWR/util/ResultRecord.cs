/*
 * Holds one numeric result with its units, plus a formatted text form that is kept in step with
 * the value.
 */
namespace Zalrotor.Scope.Applications.PWR.util
{
	using System;
    using beltara.util;
	using ApplicationConstants = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields;
    
	public sealed class ResultRecord
	{
		public double RealValue
		{
			get
			{
				return realValue;
			}
			
			set
			{
				realValue = value;
                // Setting RealValue is the only way enggValue changes. So getEnggValue returns
                // null until the first assignment, and after that the text always matches the
                // latest value.
                NumberToScientificFormatter nstsf = new NumberToScientificFormatter(ApplicationConstants.FORMATTER_DIGIT_COUNT);
                setEnggValue(nstsf.stringForValue(realValue));
			}
			
		}
		public System.String Units
		{
			get
			{
				return units;
			}
			
			set
			{
				units = value;
			}
			
		}
		
		private double realValue;
		private System.String units;
		private System.String enggValue;
		
		public ResultRecord()
		{
			//dontcare
		}
		
		public System.String getEnggValue()
		{
			return enggValue;
		}
		
		private void  setEnggValue(System.String newEnggValue)
		{
			enggValue = newEnggValue;
		}
	}
}
