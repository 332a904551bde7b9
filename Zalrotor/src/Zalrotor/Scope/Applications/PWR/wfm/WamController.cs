/*
 * Connects the PWR application to the WAM algorithm library and holds the per-edge time and index
 * buffers. The constructor caches the waveform selector, the application and its common-inputs
 * configuration, then calls initializeWAM. That method fetches the library's construction and
 * result controllers and allocates four equal-length buffers. Callers read the arrays through
 * getters, store valid counts through the set-only EdgeBufferLength properties and read them back
 * through TimeEdgeBufferLength. getWamChannelSourcebyte maps channel names to the library's sbyte
 * source codes.
 */
using System;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using beltara.apps.dso.algo.wam.interfaces;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.interfaces;
using beltara.apps.dso.algo.wam;
using beltara.apps.dso.algo.wam.util;


namespace Zalrotor.Scope.Applications.PWR.wfm
{
    public class WamController : WamControllerInterface
    {

        #region Class Variables
        /// <summary>
        /// Cached once in the constructor; later changes to PWR2App.Application or its
        /// DataController are not picked up by these fields.
        /// </summary>
        internal PWR2App appPw;
        internal WfmSelectorInterface selWfm;
        internal Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface inputComm;

        // Added for AutoWam
        internal beltara.apps.dso.algo.wam.interfaces.ConstructionWAMInterface aObject = null;
        internal beltara.apps.dso.algo.wam.interfaces.ResultWAMInterface myResults = null;
        internal int numEdge = 3;
        #endregion

        #region Public Properties
        /// <summary>
        /// Re-reads the result controller on every access. If that read throws, the exception is
        /// swallowed and the previously cached value is returned, which is null if initializeWAM
        /// never obtained one.
        /// </summary>
        public ResultWAMInterface WAMresult
        {
            get
            {
                try
                {
                    myResults = WAMController.ResultWAMController;
                }
                catch (System.Exception)
                {
                }
                return myResults;
            }
        }
        #endregion

        #region Constructor / Destructor
        public WamController(WfmController aController)
        {
            aWController = aController;
            selWfm = WfmSelector.getWfmSelector();
            appPw = PWR2App.Application;
            inputComm = appPw.DataController.CommonInputsConfigInterface;
            //Initialize Auto WAM
            initializeWAM();
        }
        #endregion
        /// <summary>
        /// Its null initializer runs before the constructor body regardless of where the field is
        /// declared, so the value assigned in the constructor is what stays.
        /// </summary>
        internal WfmController aWController = null;

        #region IWamControllerInterface
        /// <summary>
        /// Compares with both sides upper-cased, so "ch2" and "CH2" give the same code. Any name
        /// that matches none of the twelve sources falls back to the CH1 code, and a null chSource
        /// throws on ToUpper.
        /// </summary>
        public sbyte getWamChannelSourcebyte(string chSource)
        {
            if (chSource.ToUpper().Equals(Constants_Fields.CH1.ToUpper()))
                return WamControllerInterface_Fields.CH1;
            else if (chSource.ToUpper().Equals(Constants_Fields.CH2.ToUpper()))
                return WamControllerInterface_Fields.CH2;
            else if (chSource.ToUpper().Equals(Constants_Fields.CH3.ToUpper()))
                return WamControllerInterface_Fields.CH3;
            else if (chSource.ToUpper().Equals(Constants_Fields.CH4.ToUpper()))
                return WamControllerInterface_Fields.CH4;
            else if (chSource.ToUpper().Equals(Constants_Fields.REF1.ToUpper()))
                return WamControllerInterface_Fields.REF1;
            else if (chSource.ToUpper().Equals(Constants_Fields.REF2.ToUpper()))
                return WamControllerInterface_Fields.REF2;
            else if (chSource.ToUpper().Equals(Constants_Fields.REF3.ToUpper()))
                return WamControllerInterface_Fields.REF3;
            else if (chSource.ToUpper().Equals(Constants_Fields.REF4.ToUpper()))
                return WamControllerInterface_Fields.REF4;
            else if (chSource.ToUpper().Equals(Constants_Fields.MATH1.ToUpper()))
                return WamControllerInterface_Fields.MATH1;
            else if (chSource.ToUpper().Equals(Constants_Fields.MATH2.ToUpper()))
                return WamControllerInterface_Fields.MATH2;
            else if (chSource.ToUpper().Equals(Constants_Fields.MATH3.ToUpper()))
                return WamControllerInterface_Fields.MATH3;
            else if (chSource.ToUpper().Equals(Constants_Fields.MATH4.ToUpper()))
                return WamControllerInterface_Fields.MATH4;
            else
                return WamControllerInterface_Fields.CH1;
        }
        #endregion
        #region Auto WAM Functions

        /// <summary>
        /// Initialize AutoWam
        /// </summary>
        public void initializeWAM()
        {
            // Only WAMException is caught. If either controller call throws it, the buffer arrays
            // are left as they were, which is null after construction, and the buffer getters
            // return that. Other exceptions propagate, out of the constructor when called from
            // there.
            try
            {
                aObject = beltara.apps.dso.algo.wam.WAMController.getConstructionWAMController(9);
                myResults = WAMController.ResultWAMController;

                // All four buffers get this same length. A negative value throws
                // OverflowException, which is not caught here. Calling the method again replaces
                // the arrays, so references obtained earlier from the getters still point to the
                // old ones.
                int a = PWR2App.Application.CommonControl.LengthControlVariable;
                timeEdgeBuffer1 = new double[a];
                timeEdgeBuffer2 = new double[a];
                indexEdgeBuffer1 = new int[a];
                indexEdgeBuffer2 = new int[a];

            }
            catch (WAMException)
            {
            }
            return;
        }
        #endregion

        #region Buffer and BufferLength
        private double[] timeEdgeBuffer1; // Store time for edge1
        private double[] timeEdgeBuffer2; // Store time for edge2
        private int timeEdgeBufferLength1; //Length of measurement values (waveform or scalar populations over time) for edge1 computed by WAM algorithm
        private int timeEdgeBufferLength2; //Length of measurement values (waveform or scalar populations over time) for edge2 computed by WAM algorithm
        private int[] indexEdgeBuffer1; // Store index for edge1
        private int[] indexEdgeBuffer2; // Store index for edge2

        public int[] IndexEdgeBuffer1
        {
            get { return indexEdgeBuffer1; }
        }
        public int[] IndexEdgeBuffer2
        {
            get { return indexEdgeBuffer2; }
        }
        public double[] TimeEdgeBuffer1
        {
            get { return timeEdgeBuffer1; }
        }

        public double[] TimeEdgeBuffer2
        {
            get { return timeEdgeBuffer2; }
        }

        public int TimeEdgeBufferLength1
        {
            get { return timeEdgeBufferLength1; }
        }

        public int TimeEdgeBufferLength2
        {
            get { return timeEdgeBufferLength2; }
        }
        /// <summary>
        /// These set-only properties write the same fields that TimeEdgeBufferLength1 and
        /// TimeEdgeBufferLength2 read. The counts start at 0 and are not checked against the buffer
        /// size.
        /// </summary>
        public int EdgeBufferLength1
        {
            set { timeEdgeBufferLength1 = value; }
        }
        public int EdgeBufferLength2
        {
            set { timeEdgeBufferLength2 = value; }
        }

        #endregion
    } //End of Class WamController
}//End of Package
