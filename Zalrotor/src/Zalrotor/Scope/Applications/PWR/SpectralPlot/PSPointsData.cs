/*
 * Mutable holder for two integer corner points, (X1,Y1) and (X2,Y2). Callers may set the corners
 * in any order, and then call validatePoints so the first point holds the smaller coordinate on
 * each axis. The setters do no checking, so the ordering rule holds only after validatePoints
 * runs.
 */
using Zalrotor.Scope.Applications.PWR.SpectralPlot;

namespace Zalrotor.Scope.Applications.PWR.SpectralPlot
{
    public class PSPointsData
    {
        virtual public int X1
        {
            get
            {
                return x1;
            }

            set
            {
                x1 = value;
            }
        }

        virtual public int Y1
        {
            get
            {
                return y1;
            }

            set
            {
                y1 = value;
            }
        }

        virtual public int X2
        {
            get
            {
                return x2;
            }

            set
            {
                x2 = value;
            }
        }

        virtual public int Y2
        {
            get
            {
                return y2;
            }

            set
            {
                y2 = value;
            }
        }

        /// <summary>
        /// Defaults are zero; nothing stops X1 from exceeding X2 until validatePoints is called.
        /// </summary>
        private int x1, y1, x2, y2;

        public PSPointsData()
        {
        }

        /// <summary>
        /// Each axis is swapped on its own. For example, X1=200, X2=50, Y1=10, Y2=90 becomes X1=50,
        /// X2=200, and Y is left unchanged. Equal values are not swapped.
        /// </summary>
        virtual public void validatePoints()
        {
            int temp;
            if (x1 > x2)
            {
                temp = x1;
                x1 = x2;
                x2 = temp;
            }

            if (y1 > y2)
            {
                temp = y1;
                y1 = y2;
                y2 = temp;
            }
        }
    }
}
