/*
 * Gives the limits and defaults that histogram autoscaling starts from: a center range of 0 to 100
 * and span limits picked by the ValueUnits string. Defaults and resolutions are built from the
 * min/max getters through virtual calls, so a subclass that overrides only the limits also shifts
 * them.
 */
using System;

namespace beltara.dso.meas.utilities {
	
	/// <summary> Holds policy for determining the default center and span for
	/// histogram autoscaling.
	/// </summary>
	public class DefaultCenterSpanSelector {
	
		public DefaultCenterSpanSelector() {
		}
	
		public virtual double getCenterResolutionFor(AutoscalingHistogram aHistogram) {
			// One thousandth of the center range: (100 - 0) / 1000 = 0.1.
			return (getMaxCenterValueFor(aHistogram) - getMinCenterValueFor(aHistogram)) / 1000;
		}
	
		public virtual double getDefaultCenterFor(AutoscalingHistogram aHistogram) {
			// Midpoint measured from the minimum: (100 - 0) / 2 + 0 = 50.
			double defaultCenter = (getMaxCenterValueFor(aHistogram) - getMinCenterValueFor(aHistogram)) / 2;
			defaultCenter += getMinCenterValueFor(aHistogram);
			return defaultCenter;
		}
	
		public virtual double getDefaultSpanFor(AutoscalingHistogram aHistogram) {
			return getMaxSpanValueFor(aHistogram);
		}
	
		public virtual double getMaxCenterValueFor(AutoscalingHistogram aHistogram) {
			return 100.0;
		}
	
		public virtual double getMaxSpanValueFor(AutoscalingHistogram aHistogram) {
			String actualUnits = aHistogram.ValueUnits;
			// Units match exactly and case-sensitively; any other string falls through to the last
			// return.
			if (actualUnits.Equals("s")) {
				return 1.0;
			}
			else if (actualUnits.Equals("Hz")) {
				return 1E9;
			}
			else if (actualUnits.Equals("V")) {
				return 10.0;
			}
			return 100.0;
		}
	
		public virtual double getMinCenterValueFor(AutoscalingHistogram aHistogram) {
			return 0.0;
		}
	
		public virtual double getMinSpanValueFor(AutoscalingHistogram aHistogram) {
		
			String actualUnits = aHistogram.ValueUnits;
			if (actualUnits.Equals("s")) {
				return 1E-11;
			}
			else if (actualUnits.Equals("Hz")) {
				return 1.0;
			}
			else if (actualUnits.Equals("V")) {
				return 0.01;
			}
			return 0.0;
		}
	
		public virtual double getSpanResolutionFor(AutoscalingHistogram aHistogram) {
			// For "V" this is (10 - 0.01) / 1000 = 0.00999.
			return (getMaxSpanValueFor(aHistogram) - getMinSpanValueFor(aHistogram)) / 1000;
		}
	}
}
