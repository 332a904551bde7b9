/*
 * Serializes doubles, ints, shorts and length-prefixed strings into a MemoryStream, least
 * significant byte first. getAUCM hands out one shared instance created on first call, though the
 * public constructor also allows separate ones. The string writers use writeShortToByteStream for
 * their two-byte length prefix. They fall back to nullStrLen as that length when there is no text
 * to write.
 */
using System;
using System.IO;

namespace Zalrotor.Scope.Applications.PWR.util
{
    public class AUCM
    {

        private static AUCM fieldAUCM = null;
        /// <summary>
        /// Initialized to 0, so a null string, or an empty rich string, becomes the two bytes 00
        /// 00.
        /// </summary>
        internal short nullStrLen = 0;

        public AUCM()
        {
            //dont care
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static AUCM getAUCM()
        {
            if (fieldAUCM == null)
            {
                fieldAUCM = new AUCM();
            }

            return fieldAUCM;
        }

        public virtual void writeDoubleToByteStream(System.Double fVal, MemoryStream bAry)
        {
            // The eight bytes of the double are written, lowest byte first.
            double nVal = (double)fVal;
            // The raw IEEE 754 bit pattern is written, not a rounded value, so the eight bytes
            // restore the double exactly. For 1.0 the bits are 0x3FF0000000000000, and the bytes
            // go out as 00 00 00 00 00 00 F0 3F.
            long val = BitConverter.DoubleToInt64Bits(nVal);
            long byteVal = val;
            // Each cast to byte keeps only the low eight bits, so how the shift fills the high
            // bits does not change any written byte.
            bAry.WriteByte((byte) byteVal);
            long val2 = SupportClass.URShift(val, 8);
            byteVal = val2;
            bAry.WriteByte((byte) byteVal);
            long val3 = SupportClass.URShift(val2, 8);
            byteVal = val3;
            bAry.WriteByte((byte) byteVal);
            long val4 = SupportClass.URShift(val3, 8);
            byteVal = val4;
            bAry.WriteByte((byte) byteVal);

            long val5 = SupportClass.URShift(val4, 8);
            byteVal = val5;
            bAry.WriteByte((byte) byteVal);

            long val6 = SupportClass.URShift(val5, 8);
            byteVal = val6;
            bAry.WriteByte((byte) byteVal);

            long val7 = SupportClass.URShift(val6, 8);
            byteVal = val7;
            bAry.WriteByte((byte) byteVal);

            long val8 = SupportClass.URShift(val7, 8);
            byteVal = val8;
            bAry.WriteByte((byte) byteVal);

            return ;
        }

        public virtual void  writeIntToByteStream(int nVal, MemoryStream bAry)
        {
            // Writes four bytes, low first: 258 (0x00000102) becomes 02 01 00 00. A negative int
            // writes its two's-complement bytes, so -1 becomes FF FF FF FF.
            int val = nVal;
            int byteVal = val;
            bAry.WriteByte((byte) byteVal);
            int val2 = SupportClass.URShift(nVal, 8);
            byteVal = val2;
            bAry.WriteByte((byte) byteVal);
            int val3 = SupportClass.URShift(val2, 8);
            byteVal = val3;
            bAry.WriteByte((byte) byteVal);
            int val4 = SupportClass.URShift(val3, 8);
            byteVal = val4;
            bAry.WriteByte((byte) byteVal);
        }

        public virtual void  writeShortToByteStream(short nVal, MemoryStream bAry)
        {
            short val = nVal;
            short byteVal = val;
            bAry.WriteByte((byte) byteVal);
            // The cast to int sign-extends a negative short, but only the low byte of the shifted
            // value is written. So -2 (0xFFFE) goes out as FE FF.
            short val2 = (short) SupportClass.URShift((int) nVal, 8);
            byteVal = val2;
            bAry.WriteByte((byte) byteVal);
        }

        public virtual void  writeStringToByteStream(System.String strVal, MemoryStream bAry)
        {
            // A null string writes only the two-byte zero length, so a reader sees it the same way
            // as an empty string.
            if (strVal != null)
            {
                System.Byte[] strBytes = SupportClass.ToByteArray(strVal);
                sbyte[] strCBytes = SupportClass.ToSByteArray(strBytes);

                // to take care of negative numbers while converting bytes to integers
                short strLen = (short) strCBytes.Length;
                int k = 0;
                // The prefix is the byte count, not the char count, and it must be at most 32767
                // to fit the short. A three-byte string writes 03 00 followed by its three bytes.
                writeShortToByteStream(strLen, bAry);
                for (; k < strLen; k++)
                {
                    bAry.WriteByte((byte) strCBytes[k]); // 1+strLen
                }
            }
            else
            {
                writeShortToByteStream(nullStrLen, bAry);
            }
        }

        //add rich lable support
        public virtual void  writeRichStringToByteStream(System.String strVal, sbyte red, sbyte green, sbyte blue, sbyte junk,
                                                         MemoryStream bAry)
        {
            // strVal must be non-null, since Equals is called on it. An empty string writes only
            // the zero length and no colour bytes, so a reader must not expect the four trailing
            // bytes in that case.
            if (!strVal.Equals(""))
            {
                System.Byte[] strBytes = SupportClass.ToByteArray(strVal);
                sbyte[] strCBytes = SupportClass.ToSByteArray(strBytes);

                // to take care of negative numbers while converting bytes to integers
                short strLen = (short) strCBytes.Length;
                int k = 0;
                writeShortToByteStream(strLen, bAry);
                for (; k < strLen; k++)
                {
                    bAry.WriteByte((byte) strCBytes[k]); // 1+strLen
                }

                // The four colour bytes follow the text in red, green, blue, junk order. A
                // two-byte text therefore takes 2 + 2 + 4 = 8 bytes.
                bAry.WriteByte((byte)red);
                bAry.WriteByte((byte)green);
                bAry.WriteByte((byte)blue);
                bAry.WriteByte((byte)junk);
            }
            else
            {
                writeShortToByteStream(nullStrLen, bAry);
            }
        }
    }
}
