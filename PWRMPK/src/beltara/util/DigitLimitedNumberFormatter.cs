/*
 * Cuts the text form of a stored value down to at most NumberOfDigits characters, by truncation
 * and not rounding. When the text is in exponent form, the digits before the "E" are trimmed and
 * the exponent is kept whole. The value is stored first through setValueToConvert and read back by
 * stringForValue; the double overload does both steps in one call.
 */
using System;
namespace beltara.util {
 public class DigitLimitedNumberFormatter {
   private System.ValueType fieldValueToConvert = null;
   private int fieldNumberOfDigits;
   protected internal virtual int DefaultNumberOfDigits {
     get {
       return  6;
     }
   }
   public virtual int NumberOfDigits {
     get {
       return  fieldNumberOfDigits;
     }
     set {
       // Values below 1 become 1, so formatting always keeps at least one character.
       fieldNumberOfDigits =  System.Math.Max (1, value);
     }
   }
   public DigitLimitedNumberFormatter () {NumberOfDigits = DefaultNumberOfDigits;
   }
   public DigitLimitedNumberFormatter (int digitCount) {NumberOfDigits = digitCount;
   }
   public virtual System.ValueType getValueToConvert () {
     return  fieldValueToConvert;
   }
   public virtual void setValueToConvert (double valueToConvert) {
     fieldValueToConvert =valueToConvert;
   }
   public virtual void setValueToConvert (System.ValueType valueToConvert) {
     fieldValueToConvert = valueToConvert;
   }
   public virtual string stringForValue () {
     string pString;
     string s;
     
     pString =  System.Convert.ToString (getValueToConvert ());
     s = pString;
     // Plain case: "3.14159265" (10 chars) with a limit of 6 gives diff 4 and the result "3.14".
     if (pString.Length > NumberOfDigits) {
       int diff = pString.Length - NumberOfDigits;
       // look for exponent fmt
       int idx = pString.IndexOf ("E");
       if (!(- 1 == idx)) {
	 string exponent = pString.Substring (idx);
	 // Exponent case: "1.23456789E-05" (14 chars, E at index 10) with a limit of 6 gives diff 8
	 // and keeps "1." + "E-05". If the exponent alone is longer than the limit, the numeral
	 // becomes empty and the result is longer than the limit.
	 string numeral = pString.Substring (0, System.Math.Max (0, idx - diff));
	 s = numeral + exponent;
       } else {
	 s = pString.Substring (0, pString.Length - diff);
       }
     }
     return  s;
   }
   public virtual string stringForValue (double aValue) {
     setValueToConvert (aValue);
     return  stringForValue ();
   }
 }
}
