/*
 * Enumerates the integers from a start value to a stop value inclusive, stepping by +1 or -1
 * according to their order, and returns each one boxed. The counter starts one step before the
 * start, so the first MoveNext yields the start itself. Reset only clears Current; the counter
 * position stays where it was.
 */
using System;
using System.Collections;

namespace beltara.util {
 public class RangeEnumerator : System.Collections.IEnumerator {
   private Object tempAuxObj;
   private int first; 
   private int last;
   private int current;
   private int incrementValue;
   public virtual bool MoveNext () {
          bool hasMrElements = hasMoreElements ();
          if (hasMrElements) {tempAuxObj = nextElement ();}
          return  hasMrElements;
	 }
   public virtual void  Reset () {
	   tempAuxObj = null;
	 }
   public virtual Object Current {
     get {
       return  tempAuxObj;
     }
   }
   protected internal virtual int IncrementValue {
     get {
       return  incrementValue;
     }
     set {
       this.incrementValue = value;
     }
   }
   protected internal virtual int Last {
     get {
       lock (this) {
	 return  last;
       }}
     set {
       lock (this) {
	 this.last = value;
       }}
   }
   public RangeEnumerator (int startValue, int stopValue) {
     // Example: (3, 1) gives a step of -1 and a counter of 4, yielding 3, 2, 1. (2, 2) yields 2
     // once.
     if (startValue > stopValue) {IncrementValue = - 1;} else {IncrementValue = 1;}
     setFirst (startValue);
     Last = stopValue;
     setCurrent (startValue - IncrementValue);
   }
   protected internal virtual int getCurrent () {
     lock (this) {
       return  current;
     }
   }
   protected internal virtual int getFirst () {
     return  first;
   }
   public virtual bool hasMoreElements () {
     bool returnValue;
     
     if (IncrementValue > 0) {
       // The strict comparison stops once current has reached Last, after Last has been yielded.
       if (getCurrent () < Last) {returnValue = true;} else {returnValue = false;}
     } else {
       if (getCurrent () > Last) {returnValue = true;} else {returnValue = false;}
     }
     return  returnValue;
   }
   /// <summary>
   /// Throws ArgumentOutOfRangeException when the range is exhausted; MoveNext checks
   /// hasMoreElements first, so enumerating through it never throws.
   /// </summary>
   public virtual Object nextElement () {
     if (hasMoreElements ()) {
       current += IncrementValue;
       return  current;
     } else {throw  new ArgumentOutOfRangeException ("RangeEnumerator");}
   }
   protected internal virtual void setCurrent (int aValue) {
     lock (this) {
       current = aValue;
     }
   }
   protected internal virtual void setFirst (int anInt) {
     lock (this) {
       first = anInt;
     }
   }
 }
}
