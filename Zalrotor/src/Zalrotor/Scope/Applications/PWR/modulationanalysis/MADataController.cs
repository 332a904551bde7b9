/*
 * Keeps one shared instance that holds the modulation analysis acquisition buffer and two
 * synchronized lists, one for data and one for start and end positions. Callers reach it through
 * getMADataController and empty both lists with allocateMABuffer.
 */
using System;
using System.Collections;

namespace Zalrotor.Scope.Applications.PWR.modulationanalysis
{
    /// <summary>
    /// Singleton class. Stores the acquisition data for MA measurements.
    /// </summary>
    public class MADataController
    {
        internal static MADataController aMADataCont;

        internal double[] MADataBuffer;

        internal ArrayList MADataVector;
        //storing starting and ending position from the acquisition data
        internal ArrayList MADataPositionVector;

        private MADataController()
        {
            // Holds a reference to the array the WAM controller returns at construction time; that
            // array is not fetched again later.
            MADataBuffer = PWR2App.Application.WamController.TimeEdgeBuffer2;
            MADataVector = ArrayList.Synchronized(new ArrayList(10));
            MADataPositionVector = ArrayList.Synchronized(new ArrayList(10));
        }

        public virtual double[] getMADataBuffer()
        {
            return MADataBuffer;
        }

        // Allocated Buffer for the Acquisition Data
        public virtual void allocateMABuffer()
        {
            // Only the two lists are emptied; the buffer itself is neither reallocated nor
            // cleared.
            MADataVector.Clear();
            MADataPositionVector.Clear();
        }

        public virtual ArrayList getMADataPositionVector()
        {
            return MADataPositionVector;
        }

        public virtual ArrayList getMADataVector()
        {
            return MADataVector;
        }

        public static MADataController getMADataController()
        {
            // The instance is built on the first call, and that same instance is returned on every
            // later call.
            if (aMADataCont == null)
            {
                aMADataCont = new MADataController();
                return aMADataCont;
            }
            return aMADataCont;
        }
    }
}
