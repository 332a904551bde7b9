/*
 * Times an interval in milliseconds from DateTime.Now. After reset, calling start and then stop
 * leaves the elapsed time in stopTime, and value_Renamed returns it in seconds, so 1500 gives 1.5.
 */
using System;
namespace beltara.util {
	
	public class StopWatch
	{
		private long startTime = 0;
		private long stopTime = 0;
		
		public virtual void  reset()
		{
			stopTime = 0;
		}
		public virtual void  start()
		{
			startTime = ((DateTime.Now.Ticks - 621355968000000000L) / 10000) + stopTime;
		}
		public virtual void  stop()
		{
			stopTime = ((DateTime.Now.Ticks - 621355968000000000L) / 10000) - startTime;
		}
		public virtual double value_Renamed()
		{
			return ((double) stopTime) / 1000;
		}
	}
}
