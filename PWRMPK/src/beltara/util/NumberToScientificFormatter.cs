/*
 * Formats numbers as a rounded mantissa plus an SI-style suffix (T, G, M, k, m, u, n, p, f),
 * fitted into NumberOfDigits characters. The overload that takes a resolution first rounds the
 * value to a multiple of that resolution. It then picks the digit count from sciExpFixPP and
 * formats through the base stringForValue path. To do this it temporarily overwrites
 * NumberOfDigits and restores it before returning. ValueForString goes the other way, turning a
 * number string and a small-unit letter into a double.
 */
using System;
using beltara.util;

namespace beltara.util {
 public class NumberToScientificFormatter : DigitLimitedNumberFormatter {
   public NumberToScientificFormatter () {NumberOfDigits = DefaultNumberOfDigits;
   }
   public NumberToScientificFormatter (int digitCount) {NumberOfDigits = digitCount;
   }
   /// <summary>
   /// Returns floor(log10(|value|)) using only exact comparisons, so exact powers of ten land on
   /// the right exponent without log rounding. The result is clamped to -16..16: 0.05 gives -2, 250
   /// gives 2, 0.1 gives -1, 0 gives -16 and 1e20 gives 16.
   /// </summary>
   private int sciExpFixPP (double value) {
     value =  System.Math.Abs (value);
     if (1.0 > value) {
       if (0.00000001 > value) {
	 if (0.000000000001 > value) {
	   if (0.00000000000001 > value) {
	     if (0.000000000000001 > value) {
	       return  - 16;
	     }
	     return  - 15;
	   }
	   if (0.0000000000001 > value) {
	     return  - 14;
	   }
	   return  - 13;
	 }
	 if (0.0000000001 > value) {
	   if (0.00000000001 > value) {
	     return  - 12;
	   }
	   return  - 11;
	 }
	 if (0.000000001 > value) {
	   return  - 10;
	 }
	 return  - 9;
       }
       if (0.0001 > value) {
	 if (0.000001 > value) {
	   if (0.0000001 > value) {
	     return  - 8;
	   }
	   return  - 7;
	 }
	 if (0.00001 > value) {
	   return  - 6;
	 }
	 return  - 5;
       }
       if (0.01 > value) {
	 if (0.001 > value) {
	   return  - 4;
	 }
	 return  - 3;
       }
       if (0.1 > value) {
	 return  - 2;
       }
       return  - 1;
     }
     if (100000000.0 > value) {
       if (10000.0 > value) {
	 if (100.0 > value) {
	   if (10.0 > value) {
	     return  0;
	   }
	   return  1;
	 }
	 if (1000.0 > value) {
	   return  2;
	 }
	 return  3;
       }
       if (1000000.0 > value) {
	 if (100000.0 > value) {
	   return  4;
	 }
	 return  5;
       }
       if (10000000.0 > value) {
	 return  6;
       }
       return  7;
     }
     if (1000000000000.0 > value) {
       if (10000000000.0 > value) {
	 if (1000000000.0 > value) {
	   return  8;
	 }
	 return  9;
       }
       if (100000000000.0 > value) {
	 return  10;
       }
       return  11;
     }
     if (100000000000000.0 > value) {
       if (10000000000000.0 > value) {
	 return  12;
       }
       return  13;
     }
     if (1000000000000000.0 > value) {
       return  14;
     }
     if (10000000000000000.0 > value) {
       return  15;
     }
     return  16;
   }
   private int sciExpFltPP (double value) {
     // Log-based floor(log10(|value|)); the 1e-12 nudge lets exact powers such as 1000, whose
     // quotient can land just under 3, floor to 3.
     int exp = (int)System.Math.Floor (System.Math.Log (System.Math.Abs (value)) * (1.0 / System.Math.Log (10)) + 0.000000000001);
     return  exp;
   }
   public override string stringForValue () {
     string suffix, prefix;
     double multiplier = 1;
     double d_value = Convert.ToDouble (getValueToConvert ());
     int precision = NumberOfDigits;
     int i = precision;
     bool isNeg = false;
     if (d_value < 0) {isNeg = true;
       d_value = - d_value;}
     // Picks the engineering range so that d_value / multiplier falls in [1, 1000); for example,
     // 4700 selects "k" and 1e3.
     if (d_value >= 1e12 && d_value < 1e15) {
       suffix = "T";
       multiplier = 1e12;} else if (d_value >= 1e9 && d_value < 1e12) {
	 suffix = "G";
	 multiplier = 1e9;} else if (d_value >= 1e6 && d_value < 1e9) {
	   suffix = "M";
	   multiplier = 1e6;} else if (d_value >= 1e3 && d_value < 1e6) {
	     suffix = "k";
	     multiplier = 1e3;} else if (d_value >= 1e0 && d_value < 1e3) {
	       suffix = "";
	       multiplier = 1;} else if (d_value >= 1e-3 && d_value < 1e0) {
		 suffix = "m";
		 multiplier = 1e-3;} else if (d_value >= 1e-6 && d_value < 1e-3) {
		   suffix = "u";
		   multiplier = 1e-6;} else if (d_value >= 1e-9 && d_value < 1e-6) {
		     suffix = "n";
		     multiplier = 1e-9;} else if (d_value >= 1e-12 && d_value < 1e-9) {
		       suffix = "p";
		       multiplier = 1e-12;} else if (d_value >= 1e-15 && d_value < 1e-12) {
			 suffix = "f";
			 multiplier = 1e-15;} else {
			   // pathological cases
			   // this will occur for d_value < 1e-15 or
			   // d_value >= 1e15
			   if (precision < 3) {prefix = "  0";} else {prefix = "  0.00000000000000";
			     prefix = prefix.Substring (0, precision);}
			   suffix = "";

			   return  prefix + suffix;
			 }
     // scale value by multiplier and add rounding factor
     d_value = d_value / multiplier;
     // create output string
     if (100.0 <= d_value) {
       // For three integer digits plus a point, i characters leave i-4 decimals, so half of the
       // last kept digit is added. With 6 digits, 123.456 + 0.005 gives "123.46". With 4 digits or
       // fewer, the value is rounded to a whole number shown in 3 characters.
       if (4 < i) {d_value += 5 * System.Math.Pow (10.0, 3 - i);
       } else {i = 3;
	 //round up if not on boundry
	 d_value += 0.5;
	 if (1000.0 <= d_value) {if (2 == precision) {i = 1;} else {i = precision;}
	 }}
       // Rounding may carry to 1000, which moves the value up one suffix. A unitless suffix is
       // first set to " " because indexing suffix[0] on an empty string would throw. Example:
       // 999.9996 with 6 digits becomes 1000.0046, then 1.0000046 with "M" in place of "k", shown
       // as "1.0000M".
       if (1000.0 <= d_value) {d_value = d_value / 1000.0;  if (1.0 == multiplier) {suffix = " "

 ;}
	 switch (suffix[0]) {
	 case 'G': suffix = "T";
	   break;
	 case 'M': suffix = "G";
	   break;
	 case 'k': suffix = "M";
	   break;
	 case ' ': suffix = "k";
	   break;
	 case 'm': suffix = "";
	   break;
	 case 'u': suffix = "m";
	   break;
	 case 'n': suffix = "u";
	   break;
	 case 'p': suffix = "n";
	   break;
	 case 'f': suffix = "p";
	   break;
	 }}
     } else if (10.0 <= d_value) {
       // For two integer digits, i-3 decimals remain; with 6 digits, 47.12345 + 0.0005 gives
       // "47.123".
       if (3 < precision) {d_value += 5 * System.Math.Pow (10.0, 2 - i);
       } else {i = 2;
	 //round up if not on boundry
	 d_value += 0.5;
	 if (100.0 <= d_value) {i++;
	 }}
       // With 4 digits, 99.96 + 0.05 gives 100.01; cutting to 3 characters shows "100" instead of
       // "100.".
       if (100.0 <= d_value) {if (4 == precision) {i = 3;}}
     } else {
       // For one integer digit, i-2 decimals remain; with 6 digits the rounding term is 0.00005.
       if (2 < precision) {d_value += 5 * System.Math.Pow (10.0, 1 - i);
       } else {i = 1;
	 //round up if not on boundry
	 d_value += 0.5;
	 if (10.0 <= d_value) {i++;}
       }
       // With 3 digits, 9.96 + 0.05 gives 10.01, shown as "10" instead of "10.".
       if (10.0 <= d_value) {if (3 == precision) {i = 2;}}
     }
     //append the sign after rounding or leave null string
     if (isNeg) {prefix = "-";  i++;
     } else {prefix = "";}
     {
       // Zeros are padded on (with a point added first if none exists) so that Substring(0, i)
       // never runs past the end. For example, a rounded 3 becomes "3.00000000000000", which is
       // then cut to "3".
       int dIndex = d_value.ToString ().IndexOf (".");
       if (-1 == dIndex) {prefix += d_value + ".00000000000000";
       } else {prefix += d_value + "00000000000000";
       }}
     prefix = prefix.Substring (0, i) + suffix;
     return  prefix;
   }
   /// <summary>
   /// The unit is compared through ToUpper, so "M" matches "m" as well. Only m, u, n, p and f add
   /// an exponent; for example, ("4.7", "u") parses "4.7e-6". Any other unit, "k" included, parses
   /// aValue unchanged, and text that cannot be parsed makes Double.Parse throw.
   /// </summary>
   public virtual double ValueForString (string aValue, string units) {
     string er;
     string tempValueString = aValue;
     double result = 1;
     if (units.ToUpper ().Equals (("m".ToUpper ())) 
)
       { er = "e-3"; 
	 tempValueString = aValue + er; result = System.Double.Parse (tempValueString);
       }  
     else if(units.ToUpper ().Equals (("u".ToUpper ())) 
	     )
       { 
	 er = "e-6"; 
	 tempValueString = aValue + er;
	 result = System.Double.Parse (tempValueString);
       } 
     else if (units.ToUpper ().Equals (("n".ToUpper
		  ()))) { er = "e-9";
       tempValueString = aValue + er;
       result = System.Double.Parse (tempValueString); } 
     else if (units.ToUpper ().Equals (("p".ToUpper
			()))) { er = "e-12";
       tempValueString = aValue + er;
       result = System.Double.Parse (tempValueString); } 
     else if (units.ToUpper ().Equals (("f".ToUpper
			()))) { er = "e-15";
       tempValueString = aValue + er;
       result = System.Double.Parse (tempValueString); }
     else { tempValueString = aValue;
       result = System.Double.Parse (tempValueString);
       return  result; }
     return  result;
 }
   public virtual string stringForValue (double aValue, double resolution) {
     int pkLe = NumberOfDigits;
     int minPkLe;
     int resolutionExp = sciExpFixPP (resolution);
     // Rounds the resolution's exponent down to a multiple of 3. For example, resolution 0.05
     // gives -2, then floor(-0.667) = -1, which becomes -3.
     resolutionExp = (int) System.Math.Floor (resolutionExp / 3.0 + 0.000000000001) * 3;
     // Snaps the value to the nearest multiple of resolution; 0.01234 with resolution 0.001
     // becomes 12 × 0.001.
     aValue = System.Math.Floor (aValue / resolution + 0.5) *  resolution *  1.0000000001; 
     // 0.0000000001 fudge factor to insure desired
     // variation near boundries is seen. The fudge is
     // to compensate for rounding.
   		
     if (0.0 == aValue) {if (1.0 <= resolution && 1000.0 > resolution) {return  "0";
										   } else {NumberOfDigits = 5;
										     setValueToConvert (System.Math.Pow (10.0, resolutionExp));
										     string reply = stringForValue ();
										     reply = "0"
 + reply.Substring (reply.Length - 1);
										     NumberOfDigits = pkLe;
										     return  reply;
										   }
     } //end 0.0 == aValue
     else {
       // Counts the digits from the value's leading digit down to the resolution's engineering
       // exponent, plus one for the point once there are more than 3. Example: 0.012 at resolution
       // 0.001 gives -2 - (-3) + 1 = 2, which formats as "12m".
       minPkLe = sciExpFixPP (aValue);
       int diff = minPkLe - resolutionExp + 1;
       if (diff > 3) {diff++;}
       setValueToConvert (aValue);
       // The digit count is only ever narrowed, never widened, and is restored before returning. A
       // diff of 0 or less is clamped to 1 by the setter.
       if (diff < pkLe) {
	 NumberOfDigits = diff;
	 string reply = stringForValue ();
	 NumberOfDigits = pkLe;
	 return  reply;
       } else {return  stringForValue ();}
     }
   }
 }
}
