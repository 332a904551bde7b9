/*
 * Sorts part of a double array in place by recursive quicksort and applies each swap to a second,
 * parallel array, so its entries stay paired with their keys. A second array filled with 0..n-1
 * beforehand ends up holding the original positions in sorted order. Both bounds are inclusive.
 */
namespace Zalrotor.Scope.Applications.PWR.util
{
    // this is the method of sorting
	public class QSort
	{
		public QSort()
        {


		}
        /// <summary>
        /// Sorts a[lo0..hi0] into descending order, because the left scan skips values greater than
        /// the pivot and the right scan skips smaller ones. Example: a={1,3,2}, b={0,1,2}, range
        /// 0..2 takes pivot 3 and swaps positions 0 and 1, giving a={3,1,2}, b={1,0,2}. It then
        /// recurses on 1..2, where pivot 1 swaps again, giving a={3,2,1}, b={1,2,0}.
        /// </summary>
        public void qSort(double [] a, int[] b, int lo0, int hi0)
        {
            int lo = lo0;
            int hi = hi0;
            double mid= 0.0f;
            if (hi0 > lo0)
            {
                // The pivot value is copied, so later swaps that move the middle element do not
                // change it.
                mid = a[(lo0 + hi0) / 2];
                while (lo <= hi)
                {
                    while ((lo < hi0) && (a[lo] > mid))
                    {
                        ++lo;
                    }

                    while ((hi > lo0) && (a[hi] < mid))
                    {
                        --hi;
                    }

                    if (lo <= hi)
                    {
                        double tDouble = a[lo];
                        int tInt = b[lo];
                        a[lo] = a[hi];
                        b[lo] = b[hi];
                  
                        a[hi] = tDouble;
                        b[hi] = tInt;
                        
                        ++lo;
                        --hi;
                    }
                }
                // When the loop ends, hi < lo, so lo0..hi and lo..hi0 are sorted separately;
                // one-element ranges are not recursed into.
                if (lo0 < hi)
                    qSort(a, b, lo0, hi);
                if (lo < hi0)
                    qSort(a, b, lo, hi0);
            }
        }
        // int order represents ascending or descending
        public void qSort(double[] a, double[] b, int lo0, int hi0, int order)
        {
            int lo = lo0;
            int hi = hi0;
            double mid = 0.0f;
            if (hi0 > lo0)
            {
                mid = a[(lo0 + hi0) / 2];
                while (lo <= hi)
                {
                    // An order of 1 keeps the descending scans of the other overload; any other
                    // value flips both comparisons and sorts ascending.
                    if (order == 1)
                    {
                        while ((lo < hi0) && (a[lo] > mid))
                        {
                            ++lo;
                        }

                        while ((hi > lo0) && (a[hi] < mid))
                        {
                            --hi;
                        }
                    }
                    else
                    {
                        while ((lo < hi0) && (a[lo] < mid))
                        {
                            ++lo;
                        }

                        while ((hi > lo0) && (a[hi] > mid))
                        {
                            --hi;
                        }
                    }
                    if (lo <= hi)
                    {
                        double tDouble = a[lo];
                        double tDouble1 = b[lo];
                        a[lo] = a[hi];
                        b[lo] = b[hi];

                        a[hi] = tDouble;
                        b[hi] = tDouble1;

                        ++lo;
                        --hi;
                    }
                }
                if (lo0 < hi)
                    qSort(a, b, lo0, hi, order);
                if (lo < hi0)
                    qSort(a, b, lo, hi0, order);
            }
        }
	}
}
