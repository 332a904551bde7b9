/*
 * Exception whose message and string form both carry a WAM| prefix, with the base message looked
 * up from an exception ID.
 */
using System;
using System.Text;

namespace beltara.apps.dso.algo.wam.util
{
	
	[Serializable()]
	public sealed class WAMException:System.Exception
	{
		override public System.String Message
		{
			get
			{
				// For example, an ID whose table text is X gives the Message "WAM|X".
				System.Text.StringBuilder message = new System.Text.StringBuilder().Append(getSource()).Append("|").Append(base.Message);
				return message.ToString();
			}
			
		}
		public WAMException():base()
		{
		}
		public WAMException(System.String exceptionID):base(WAMExceptionLookupTable.getExceptionString(exceptionID))
		{
		}
		
		public System.String getSource()
		{
			return "WAM";
		}
		
		public  override System.String ToString()
		{
			System.Text.StringBuilder mesg = new System.Text.StringBuilder().Append(getSource()).Append("|").Append(base.ToString());
			return mesg.ToString();
		}
	}
}
