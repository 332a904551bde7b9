/*
 * Holds two corner points of a rectangle on an XY plot as plain integer coordinates, which callers
 * set through the properties and then put in order with validatePoints.
 */
using Zalrotor.Scope.Applications.PWR;

namespace Zalrotor.Scope.Applications.PWR.XYplots
{
    public class XYPointsData
    {
        private int x1;
        private int y1;
        private int x2;
        private int y2;

        public virtual int X1
        {
            get
            {
                return this.x1;
            }

            set
            {
                this.x1 = value;
            }
        }

        public virtual int Y1
        {
            get
            {
                return this.y1;
            }

            set
            {
                this.y1 = value;
            }
        }

        public virtual int X2
        {
            get
            {
                return this.x2;
            }

            set
            {
                this.x2 = value;
            }
        }

        public virtual int Y2
        {
            get
            {
                return this.y2;
            }

            set
            {
                this.y2 = value;
            }
        }

        public XYPointsData()
        {
        }

        /// <summary>
        /// Orders each axis on its own so that x1 &lt;= x2 and y1 &lt;= y2. For example,
        /// (x1,y1)=(10,5) and (x2,y2)=(3,8) become (3,5) and (10,8), so point 1 need not be either
        /// original point. Equal values are left in place.
        /// </summary>
        public virtual void validatePoints()
        {
            int temp;
            if (this.x1 > this.x2)
            {
                temp = this.x1;
                this.x1 = this.x2;
                this.x2 = temp;
            }
            if (this.y1 > this.y2)
            {
                temp = this.y1;
                this.y1 = this.y2;
                this.y2 = temp;
            }
        }
    }
}
