/*
 * Declares a serializable IOException subtype, so callers that catch IOException also catch it.
 */
namespace beltara.apps.dso.proxies
{
	using System;
	
	
	[Serializable]
	public class BusyTimeoutException:System.IO.IOException
	{
		public BusyTimeoutException() : base()
		{
		}
		/// <summary>
		/// Passes the message text unchanged to the IOException constructor.
		/// </summary>
		public BusyTimeoutException(System.String s) : base(s)
		{
		}
	}
}
