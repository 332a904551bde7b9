
/*
 * Measurement settings come in two groups: Immediate properties, and get and set methods keyed by
 * a measurement name string. ImmediateUnits and ImmediateValue are read-only, as are getUnits and
 * getValue, which have no setters. Reference levels come in absolute and percent forms with high,
 * low, mid and mid2 entries, plus ReflevelMethod.
 */
namespace beltara.apps.dso.proxies
{

    /// <summary>
    /// Interface of MeasurementSystemProxy class.
    /// </summary>
    public interface MeasurementSystemInterface
    {
        string GatingState{get;set;}
		string ImmediateDelayDirection{get;set;}
		string ImmediateDelayEdge1{get;set;}
		string ImmediateDelayEdge2{get;set;}
		string ImmediateSource1{get;set;}
		string ImmediateSource2{get;set;}
		string ImmediateType{get;set;}
		string ImmediateUnits{get;}
		double ImmediateValue{get;}
		string Method{get;set;}

        double ReflevelAbsoluteHigh { get; set; }
        double ReflevelAbsoluteLow { get; set; }    
        double ReflevelAbsoluteMid { get; set; }      
        double ReflevelAbsoluteMid2 { get; set; }        
        string ReflevelMethod { get; set; }        
        double ReflevelPercentHigh { get; set; }        
        double ReflevelPercentLow { get; set; }
        double ReflevelPercentMid { get; set; }   
        double ReflevelPercentMid2 { get; set; }        
        /// <summary>
        /// Write-only; no getter exists for the snapshot state.
        /// </summary>
        string SnapshotState { set; }

		string StatisticsMode{get;set;}
		int StatisticsWeighting{get;set;}

		/// <summary>
		/// Statistics getters return double for count, maximum, mean, minimum and standard
		/// deviation, so the count is a double as well.
		/// </summary>
		double getCount(string measurement);
		string getDelayDirection(string measurement);
		string getDelayEdge1(string measurement);
		string getDelayEdge2(string measurement);
		double getMaximum(string measurement);
		double getMean(string measurement);
		double getMinimum(string measurement);
		string getSource1(string measurement);
		string getSource2(string measurement);
		string getState(string measurement);
		double getStddev(string measurement);
		string getType(string measurement);
		string getUnits(string measurement);
		double getValue(string measurement);
		void setDelayDirection(string measurement, string direction);
		void setDelayEdge1(string measurement, string direction);
		void setDelayEdge2(string measurement, string direction);
		void setSource1(string measurement, string source);
		void setSource2(string measurement, string source);
		void setState(string measurement, string state);
        void setType(string measurement, string type);

        void verifyProxyCommands();
	}
}
