/*
 * Holds the raw signed 16-bit samples of an X record and a Y record for an XY plot. Alongside them
 * it keeps one shared horizontal scale and offset, a separate vertical scale and offset for each
 * channel, and min/max bounds for each channel. Every property only reads or writes its backing
 * field. No sample is converted with the scales, and the bounds are never derived from the arrays,
 * so whoever fills the object must set each value and keep them consistent.
 */
namespace Zalrotor.Scope.Applications.PWR.XYplots
{
    public class XYData
    {
        public const int NULL_POINTER = -1;

        /// <summary>
        /// One horizontal scale and offset serve both channels, while the vertical values below
        /// come in an X copy and a Y copy.
        /// </summary>
        private double horizScale;
        private double horizOffset;
        private int recordLength;
        private double vertScaleX;
        private double vertScaleY;
        private double vertOffsetX;
        private double vertOffsetY;
        /// <summary>
        /// The setters store the array reference, so the caller and this object share one buffer,
        /// and later writes by either side are seen by the other.
        /// </summary>
        private short[] xOriginalData;
        private short[] yOriginalData;
        /// <summary>
        /// The bounds start at 0 and stay there until set; they are not checked against each other
        /// or against the samples.
        /// </summary>
        private double xDataMax;
        private double xDataMin;
        private double yDataMax;
        private double yDataMin;

        private void InitBlock()
        {
        }

        public virtual double XdataMax
        {
            get
            {
                return xDataMax;
            }
            set
            {
                xDataMax = value;
            }
        }

        public virtual double YdataMax
        {
            get
            {
                return yDataMax;
            }
            set
            {
                yDataMax = value;
            }
        }

        public virtual double XdataMin
        {
            get
            {
                return xDataMin;
            }
            set
            {
                xDataMin = value;
            }
        }

        public virtual double YdataMin
        {
            get
            {
                return yDataMin;
            }
            set
            {
                yDataMin = value;
            }
        }

        public virtual double HorizScale
        {
            get
            {
                return horizScale;
            }
            set
            {
                horizScale = value;
            }
        }

        public virtual double HorizOffset
        {
            get
            {
                return horizOffset;
            }
            set
            {
                horizOffset = value;
            }
        }

        public virtual double VertScaleX
        {
            get
            {
                return vertScaleX;
            }
            set
            {
                vertScaleX = value;
            }
        }

        public virtual double VertScaleY
        {
            get
            {
                return vertScaleY;
            }
            set
            {
                vertScaleY = value;
            }
        }

        public virtual double VertOffsetX
        {
            get
            {
                return vertOffsetX;
            }
            set
            {
                vertOffsetX = value;
            }
        }

        public virtual double VertOffsetY
        {
            get
            {
                return vertOffsetY;
            }
            set
            {
                vertOffsetY = value;
            }
        }

        public virtual short[] XOriginalData
        {
            get
            {
                return xOriginalData;
            }
            set
            {
                xOriginalData = value;
            }
        }

        public virtual short[] YOriginalData
        {
            get
            {
                return yOriginalData;
            }
            set
            {
                yOriginalData = value;
            }
        }

        public virtual int RecordLength
        {
            get
            {
                return recordLength;
            }
            set
            {
                recordLength = value;
            }
        }

        /// <summary>
        /// Only the record length is set here, since InitBlock and initialize have empty bodies.
        /// The scales start at 0 and both sample arrays start as null, and the length is never
        /// checked against the sizes of the arrays.
        /// </summary>
        public XYData(int recLength)
        {
            InitBlock();
            RecordLength = recLength;
            initialize();
        }

        private void initialize()
        {
        }
    }
}
