/*
 * Exception type for WAM code, derived from IOException so that IOException handlers also catch
 * it. Message and ToString both prefix the base text with the source tag and a bar, giving "WAM|"
 * followed by the base text.
 */
using System;

namespace beltara.apps.dso.algo.wam.util
{
    [System.Serializable]
    public sealed class WAMCheckedException:System.IO.IOException
    {
        public override string Message
        {
            get
            {
                System.Text.StringBuilder strBuff = new System.Text.StringBuilder().Append(getSource()).Append("|").Append(base.Message);
                return strBuff.ToString();
            }

        }

        public WAMCheckedException():base()
        {
        }
        /// <summary>
        /// WAMExceptionLookupTable turns the ID into message text before the base constructor
        /// receives it.
        /// </summary>
        public WAMCheckedException(System.String exceptionID):base(WAMExceptionLookupTable.getExceptionString(exceptionID))
        {
        }
        public System.String getSource()
        {
            return "WAM";
        }
        public override System.String ToString()
        {
            System.Text.StringBuilder strBuff = new System.Text.StringBuilder().Append(getSource()).Append("|").Append(base.ToString());
            return strBuff.ToString();
        }
    }
}
