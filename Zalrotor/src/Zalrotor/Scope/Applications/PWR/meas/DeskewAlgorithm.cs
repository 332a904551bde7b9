/*
 * Measures the time skew between two scope channels and writes a correcting deskew back into the
 * channels' vertical settings. setupInit prepares the scope and imports the waveforms. preExecute
 * acquires them and runs the edge finder on the from source and then on the to source, filling
 * edgeBufFrom and edgeBufTo with edge times. execute pairs each to-edge with its nearest from-edge
 * inside a half-period window (or takes only the first pair) and stores the mean difference in
 * Skew. resultsReady splits the absolute skew across the two channels, using the limits of the
 * scope model in use. The edge buffers, their lengths, the source names and the shared edge-finder
 * objects live in fields, so these calls depend on that order.
 */
using System;
using System.IO;
using System.Threading;

using beltara.api;
using beltara.api.gpib;
using beltara.api.tds;
using beltara.api.tds.waveform;


using beltara.apps.dso.algo.wam.interfaces;

using Zalrotor.Scope.Applications.PWR.deskew;
using beltara.apps.dso.proxies;
using Zalrotor.Scope.Applications.PWR.wfm;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.util;
using ErrorNotifier = Zalrotor.Scope.Applications.PWR.util.ErrorNotifier;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR.interfaces;

namespace Zalrotor.Scope.Applications.PWR.meas
{
    /// <summary>The class DeskewAlgorithm</summary>
    /// 
    public class DeskewAlgorithm : PWRAlgorithm
    {
        /// <summary>
        /// Instrument proxies fetched once in initialize; the vertical proxy is the one that
        /// receives the computed deskew values.
        /// </summary>
        internal AcquisitionSystemProxy m_objAcqProxy;
        internal HorizontalSystemProxy m_objHorizproxy;
        internal MeasurementSystemProxy m_objMeasProxy;
        internal VerticalSystemProxy m_objVertProxy;
        /// <summary>
        /// GPIB device used to send the save-setup command; setupInit also sets its timeout.
        /// </summary>
        internal beltara.api.gpib.GpibDevice myDevice;
        
        /// <summary>
        /// Returns the same DeskewConfigInputs instance that ConfigListener returns, so both views
        /// see the same settings.
        /// </summary>
        public virtual DeskewConfigInputs ConfigInput
        {
            get
            {
                return deskewConfigInputs;
            }
            
        }
        
        public override PWRPropertySupport ConfigListener
        {
            get
            {
                return deskewConfigInputs;
            }
            
        }
        
        
        /// <summary>
        /// Holds the edge count from the first edge-finding pass, the one run on source one into
        /// edgeBufFrom; preExecute copies it into fromBufLenght.
        /// </summary>
        public virtual int CurBufflen
        {
            get
            {
                return edgeBufCursize;
            }
            
            set
            {
                edgeBufCursize = value;
            }
            
        }
        
        
        /// <summary>
        /// Returns edgeBufTo, the buffer filled by the second pass on source two.
        /// </summary>
        public virtual double[] Curedges
        {
            get
            {
                return edgeBufTo;
            }
            
        }
        
        private double LowerRange
        {
            get
            {
                return lowerRange;
            }
            
            set
            {
                lowerRange = value;
            }
            
        }
        
        
        public override string Name
        {
            get
            {
                return Constants.DESKEW;
            }
            
        }
        
        
        /// <summary>
        /// The setter switches the active measurement to the deskew algorithm and keeps the given
        /// name so that finalizeSequencer can switch back to it.
        /// </summary>
        public virtual string SettingSelectedMeasurement
        {
            get
            {
                return settingSelectedMeasurement;
            }
            
            set
            {
                PWR2App.Application.Measurement.selectAlgorithmNamed(Constants_Fields.MEAS_DESKEW);
                settingSelectedMeasurement = value;
                
            }
            
        }
        
        
        /// <summary>
        /// Skew is the mean skew in waveform time units, computed as to-edge time minus from-edge
        /// time. Its sign tells Skew5000 and Skew7000 which channel gets the correction.
        /// </summary>
        public virtual double Skew
        {
            get
            {
                return mean;
            }
            
            set
            {
                mean = value;
            }
            
        }
        
        private double UpperRange
        {
            get
            {
                return upperRange;
            }
            
            set
            {
                upperRange = value;
            }
            
        }
        
        
        
        /// <summary>
        /// Holds the edge count from the second pass, on source two into edgeBufTo; preExecute
        /// copies it into toBufLenght.
        /// </summary>
        public virtual int VolBufflen
        {
            get
            {
                return edgeBufVolsize;
            }
            
            set
            {
                edgeBufVolsize = value;
            }
            
        }
        
        /// <summary>
        /// Returns edgeBufFrom, the buffer filled by the first pass on source one.
        /// </summary>
        public virtual double[] Voledge
        {
            get
            {
                return edgeBufFrom;
            }
            
        }
        
        
        /// <summary>
        /// These three flags ask for a single acquisition, with no free run.
        /// </summary>
        public override bool FreeRun
        {
            get
            {
                return false;
            }
            
        }
        
        public override bool Single
        {
            get
            {
                return true;
            }
            
        }
        
        public override bool SingleNoAcq
        {
            get
            {
                return false;
            }
            
        }
        
        
        public virtual double[] FromEdgeBuffer
        {
            set
            {
                edgeBufFrom = value;
            }
            
        }
        
        public virtual int FromEdgeBufferLength
        {
            set
            {
                fromBufLenght = value;
            }
            
        }
        
        /// <summary>
        /// Passes the absolute skew to the setter that matches the scope model: Skew5000 for
        /// TDS_5000, Skew7000 for any other model.
        /// </summary>
        private double SkewAuto
        {
            set
            {
                string scopeModel = PWR2App.Application.ApplicationInpts.getSCOPEModel();
                if (scopeModel.Equals(ApplicationInputsInterface_Fields.TDS_5000))
                {
                    Skew5000 = value;
                }
                else
                {
                    Skew7000 = value;
                }
            }
            
        }
        
        
        public virtual double[] ToEdgeBuffer
        {
            set
            {
                edgeBufTo = value;
            }
            
        }
        
        public virtual int ToEdgeBufferLength
        {
            set
            {
                toBufLenght = value;
            }
            
        }
    
        /// <summary>
        /// Splits a skew magnitude between the to and from channels. Each channel can be set to at
        /// most ONE_SIDE_RANGE_FOR_5000 in either direction. The sign of Skew picks the direction,
        /// and when Skew is exactly zero no channel is changed.
        /// </summary>
        public virtual double Skew5000
        {
        
            set
            {
                // Negative skew means the to-edge comes first. The to channel gets a negative
                // deskew and any part beyond one side's range goes to the from channel as a
                // positive value.
                if (Skew < 0)
                {
                    // When the magnitude is beyond what both channels together can absorb, both
                    // are set to their one-side limits and the rest is left uncorrected.
                    if (value > DeskewConstants_Fields.TOTAL_SIDE_RANGE_5000)
                    {
                        m_objVertProxy.setDeskewForChannel(this.toSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000);
                        m_objVertProxy.setDeskewForChannel(this.fromSource, DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000);
                    }
                    else if (value <= DeskewConstants_Fields.TOTAL_SIDE_RANGE_5000 && value > DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000)
                    {
                        m_objVertProxy.setDeskewForChannel(this.toSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000);
                        m_objVertProxy.setDeskewForChannel(fromSource, (value - DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000));
                    }
                    else if (value <= DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000)
                    {
                        m_objVertProxy.setDeskewForChannel(this.toSource, -value);
                    }
                }
                else if (Skew > 0)
                {
                    if (value > DeskewConstants_Fields.TOTAL_SIDE_RANGE_5000)
                    {
                        m_objVertProxy.setDeskewForChannel(this.toSource, DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000);
                        m_objVertProxy.setDeskewForChannel(this.fromSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000);
                    }
                    else if (value <= DeskewConstants_Fields.TOTAL_SIDE_RANGE_5000 && value > DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000)
                    {
                        m_objVertProxy.setDeskewForChannel(this.fromSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000);
                        m_objVertProxy.setDeskewForChannel(this.toSource, (value - DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000));
                    }
                    else if (value <= DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_5000)
                    {
                        m_objVertProxy.setDeskewForChannel(this.fromSource, -value);
                    }
                }
                // Reports warning 602 once per run when the skew is beyond the total range.
                // is_first_time is cleared here and set again in setupInit and finalizeSequencer,
                // so the second SkewAuto call in resultsReady raises no second warning.
                if (value > DeskewConstants_Fields.TOTAL_SIDE_RANGE_5000)
                {
                    if (is_first_time)
                    {
                        is_first_time = false;
                        ErrorNotifier.Notifier.reportWarning(602);
                    }
                }
            }
        
        }
		
		
        /// <summary>
        /// Follows the same split rules as Skew5000, but uses the 7000-series one-side and total
        /// ranges.
        /// </summary>
        public virtual double Skew7000
        {
        
            set
            {
                if (Skew < 0)
                {
                    if (value > DeskewConstants_Fields.TOTAL_SIDE_RANGE_7000)
                    {
                        m_objVertProxy.setDeskewForChannel(this.toSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000);
                        m_objVertProxy.setDeskewForChannel(this.fromSource, DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000);
                    }
                    else if (value <= DeskewConstants_Fields.TOTAL_SIDE_RANGE_7000 && value > DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000)
                    {
                        m_objVertProxy.setDeskewForChannel(this.toSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000);
                        m_objVertProxy.setDeskewForChannel(fromSource, (value - DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000));
                    }
                    else if (value <= DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000)
                    {
                        m_objVertProxy.setDeskewForChannel(toSource, -value);
                    }
                }
                else if (Skew > 0)
                {
                    if (value > DeskewConstants_Fields.TOTAL_SIDE_RANGE_7000)
                    {
                        m_objVertProxy.setDeskewForChannel(this.toSource, DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000);
                        m_objVertProxy.setDeskewForChannel(this.fromSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000);
                    }
                    else if (value <= DeskewConstants_Fields.TOTAL_SIDE_RANGE_7000 && value > DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000)
                    {
                        m_objVertProxy.setDeskewForChannel(this.fromSource, -DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000);
                        m_objVertProxy.setDeskewForChannel(this.toSource, (value - DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000));
                    }
                    else if (value <= DeskewConstants_Fields.ONE_SIDE_RANGE_FOR_7000)
                    {
                        m_objVertProxy.setDeskewForChannel(this.fromSource, -value);
                    }
                }
                if (value > DeskewConstants_Fields.TOTAL_SIDE_RANGE_7000)
                {
                    if (is_first_time)
                    {
                        is_first_time = false;
                        ErrorNotifier.Notifier.reportWarning(602);
                    }
                }
            }
        
        }

        /// <summary>
        /// Edge count requested in the configuration, copied in setupInit. A value of 1 selects the
        /// single-pair path in execute.
        /// </summary>
        private int numEdges = 0;
        
        private double lowerRange = 0;
        
        private double upperRange = 0;
        
        /// <summary>
        /// Source-two waveform. execute takes the record's start and end times from it.
        /// </summary>
        private beltara.api.tds.waveform.Waveform wfm = null;
        
        /// <summary>
        /// Backing field for Skew, written by deskewSingle or updateStats.
        /// </summary>
        private double mean = 0;
        
        private double[] edgeBufFrom = null;
        
        private double[] edgeBufTo = null;
        
        private int fromBufLenght = 0;
        
        private int toBufLenght = 0;
        
        /// <summary>
        /// Channel names copied from the configuration in setupInit. The deskew setters write to
        /// these channels.
        /// </summary>
        private string fromSource = null;
        
        private string toSource = null;
        
        private DeskewConfigInputs deskewConfigInputs = null;
        
        private DeskewScopeSetup deskewScopeSetup = null;

        private ResultWAMInterface myResults = null;
        
        private ConstructionWAMInterface aObject = null;
        
        private string settingSelectedMeasurement = null;
        
        /// <summary>
        /// File name for the scope setup saved before an internal-source deskew and recalled
        /// afterwards, kept on the scope's C: drive.
        /// </summary>
        private string deskewScopeSaveFile = "deskew.set";
        
        private int edgeBufCursize = 0;
        
        private int edgeBufVolsize = 0;
        
        private int RecordLength = 0;
        
        /// <summary>
        /// initializeRanges compares the last error read from the scope with this code, and a match
        /// makes it throw DeskewException.
        /// </summary>
        private const int errorCodeForwaveform = 2208;
        
        /// <summary>
        /// Starting value of the period reading. initializeRanges treats a result at or above it as
        /// a failed measurement.
        /// </summary>
        private const double MAX = 9.9E+37;
        
        /// <summary>
        /// Upper bound on hysteresis plus reference level, both given as percentages since
        /// isHysteresisInVolt is false.
        /// </summary>
        private const double maxValueofHysandRef = 100.0;
        
        /// <summary>
        /// Makes the over-range warning fire at most once per run.
        /// </summary>
        private bool is_first_time = true;
        
        /// <summary>
        /// Setup runs in the constructor, so the proxies and edge-finder objects exist before any
        /// sequencer call.
        /// </summary>
        public DeskewAlgorithm(beltara.dso.meas.AbstractMeasurement aParent):base(aParent)
        {
            
            initialize();
            
        }
        
        /// <summary>
        /// Uses only the first edge of each buffer, for example to 5.2 minus from 5.0 gives Skew
        /// 0.2. It needs at least one edge in each buffer.
        /// </summary>
        private void deskewSingle()
        {
            
            double skewValue;
            skewValue = edgeBufTo[0] - edgeBufFrom[0];
            Skew = skewValue;
            return ;
            
        }
        
        /// <summary>
        /// Runs edge finding twice with the user's levels and slope, through the shared
        /// construction object aObject. The first pass fills edgeBufFrom from source one and sets
        /// CurBufflen, and the second fills edgeBufTo from source two and sets VolBufflen. The
        /// buffers must already be allocated by preExecute.
        /// </summary>
        public virtual void dowamfordeskew()
        {
            
            WfmController wfmControllerResoure = PWR2App.Application.WfmController;
            
            string sourceone = deskewConfigInputs.FromSource;
            string sourcetwo = deskewConfigInputs.ToSource;
            
            sbyte oneWamChannelSource = PWR2App.Application.WamController.getWamChannelSourcebyte(sourceone);
            sbyte twoWamChannelSource = PWR2App.Application.WamController.getWamChannelSourcebyte(sourcetwo);

            double hysteresis = deskewConfigInputs.FromHysteresisLevel;
            double reflevel = deskewConfigInputs.FromRefLevel;
            
            double hysteresis_1 = deskewConfigInputs.ToHysteresisLevel;
            double reflevel_1 = deskewConfigInputs.ToRefLevel;

            // Rejects levels whose sum exceeds 100, for example hysteresis 10 with reference 95
            // gives 105 and throws E605.
            if (hysteresis + reflevel > maxValueofHysandRef)
            {
                throw new PWRException("E605");
            }

            if (hysteresis_1 + reflevel_1 > maxValueofHysandRef)
            {
                throw new PWRException("E605");
            }
            
            // Results are shared between passes, so they are reset before each run. Otherwise edge
            // counts from source one would carry into source two.
            myResults.resetForChunk();
            aObject.Waveform = wfmControllerResoure.SourceOneWfm;
            aObject.setEdgeBuffer(edgeBufFrom);
            aObject.setChannel(oneWamChannelSource);
            aObject.isEdgeIndexrequired(false);
            aObject.isHysteresisInVolt(false);
            aObject.Hysteresis = deskewConfigInputs.FromHysteresisLevel;
            aObject.setRefLevel(deskewConfigInputs.FromRefLevel);
            aObject.setSlope(deskewConfigInputs.Slope);
            
            try
            {
                beltara.apps.dso.algo.wam.WAMController.ExecuteWAMController.executeEdgeFinding();
                // Any failure in the edge finder becomes E801. The count is read right after its
                // own pass, because the next pass reuses the same result object.
                CurBufflen = beltara.apps.dso.algo.wam.WAMController.ResultWAMController.NumEdgesInBufferOne;
            }
            catch (System.Exception)
            {
                throw new PWRException("E801");
            }
            
            myResults.resetForChunk();
            aObject.Waveform = wfmControllerResoure.SourceTwoWfm;
            aObject.setEdgeBuffer(edgeBufTo);
            aObject.setChannel(twoWamChannelSource);
            aObject.isEdgeIndexrequired(false);
            aObject.isHysteresisInVolt(false);
            aObject.Hysteresis = deskewConfigInputs.ToHysteresisLevel;
            aObject.setRefLevel(deskewConfigInputs.ToRefLevel);
            aObject.setSlope(deskewConfigInputs.Slope);
            
            try
            {
                beltara.apps.dso.algo.wam.WAMController.ExecuteWAMController.executeEdgeFinding();
                VolBufflen = beltara.apps.dso.algo.wam.WAMController.ResultWAMController.NumEdgesInBufferOne;
            }
            catch (System.Exception)
            {
                throw new PWRException("E801");
            }
            
        }

        /// <summary>
        /// Same two passes as dowamfordeskew, but with fixed 5 hysteresis, 50 reference level and
        /// slope code 2 instead of the configured values.
        /// </summary>
        public virtual void dowamforInternal5Kdeskew()
        {
            
            WfmController wfmControllerResoure = PWR2App.Application.WfmController;
            
            string sourceone = deskewConfigInputs.FromSource;
            string sourcetwo = deskewConfigInputs.ToSource;
            
            sbyte oneWamChannelSource = PWR2App.Application.WamController.getWamChannelSourcebyte(sourceone);
            sbyte twoWamChannelSource = PWR2App.Application.WamController.getWamChannelSourcebyte(sourcetwo);
            
            double hysteresis = 5;
            double reflevel = 50;
            double hysteresis_1 = 5;
            double reflevel_1 = 50;
            
            myResults.resetForChunk();
            aObject.Waveform = wfmControllerResoure.SourceOneWfm;
            aObject.setEdgeBuffer(edgeBufFrom);
            aObject.setChannel(oneWamChannelSource);
            aObject.isEdgeIndexrequired(false);
            aObject.isHysteresisInVolt(false);
            aObject.Hysteresis = hysteresis;
            aObject.setRefLevel(reflevel);
            aObject.setSlope(2);
            
            try
            {
                beltara.apps.dso.algo.wam.WAMController.ExecuteWAMController.executeEdgeFinding();
                CurBufflen = beltara.apps.dso.algo.wam.WAMController.ResultWAMController.NumEdgesInBufferOne;
            }
            catch (System.Exception)
            {
                throw new PWRException("E801");
            }
            
            myResults.resetForChunk();
            aObject.Waveform = wfmControllerResoure.SourceTwoWfm;
            aObject.setEdgeBuffer(edgeBufTo);
            aObject.setChannel(twoWamChannelSource);
            aObject.isEdgeIndexrequired(false);
            aObject.isHysteresisInVolt(false);
            aObject.Hysteresis = hysteresis_1;
            aObject.setRefLevel(reflevel_1);
            aObject.setSlope(2);
            
            try
            {
                beltara.apps.dso.algo.wam.WAMController.ExecuteWAMController.executeEdgeFinding();
                VolBufflen = beltara.apps.dso.algo.wam.WAMController.ResultWAMController.NumEdgesInBufferOne;
            }
            catch (System.Exception)
            {
                throw new PWRException("E801");
            }
            // If neither channel shows an edge with slope 2, both passes run again with slope 1.
            // Only one retry is made, and only when both counts are zero.
            if (VolBufflen == 0 && CurBufflen == 0)
            {
                dowamforInternal5KdeskewForRiseSlope(); //Method Added to check for rise slope edges.
            }
            // After any retry, a channel that still has no edges fails with E801. This also covers
            // the case where only one channel had edges, since that case gets no retry.
            if (VolBufflen == 0 || CurBufflen == 0)
            {
                throw new PWRException("E801");
            }
            
        }

        /// <summary>
        /// Internal-source passes for models other than TDS_5000: fixed levels, slope code 1, and
        /// no retry or zero-count check here.
        /// </summary>
        public virtual void dowamforInternal7Kdeskew()
        {
            
            WfmController wfmControllerResoure = PWR2App.Application.WfmController;
            
            string sourceone = deskewConfigInputs.FromSource;
            string sourcetwo = deskewConfigInputs.ToSource;
            
            sbyte oneWamChannelSource = PWR2App.Application.WamController.getWamChannelSourcebyte(sourceone);
            sbyte twoWamChannelSource = PWR2App.Application.WamController.getWamChannelSourcebyte(sourcetwo);
            
            double hysteresis = 5;
            double reflevel = 50;

            double hysteresis_1 = 5;
            double reflevel_1 = 50;

            myResults.resetForChunk();
            aObject.Waveform = wfmControllerResoure.SourceOneWfm;
            aObject.setEdgeBuffer(edgeBufFrom);
            aObject.setChannel(oneWamChannelSource);
            aObject.isEdgeIndexrequired(false);
            aObject.isHysteresisInVolt(false);
            aObject.Hysteresis = hysteresis;
            aObject.setRefLevel(reflevel);
            aObject.setSlope(1);
            
            try
            {
                beltara.apps.dso.algo.wam.WAMController.ExecuteWAMController.executeEdgeFinding();
                CurBufflen = beltara.apps.dso.algo.wam.WAMController.ResultWAMController.NumEdgesInBufferOne;
            }
            catch (System.Exception)
            {
                throw new PWRException("E801");
            }
            
            myResults.resetForChunk();
            aObject.Waveform = wfmControllerResoure.SourceTwoWfm;
            aObject.setEdgeBuffer(edgeBufTo);
            aObject.setChannel(twoWamChannelSource);
            aObject.isEdgeIndexrequired(false);
            aObject.isHysteresisInVolt(false);
            aObject.Hysteresis = hysteresis_1;
            aObject.setRefLevel(reflevel_1);
            aObject.setSlope(1);
            
            try
            {
                beltara.apps.dso.algo.wam.WAMController.ExecuteWAMController.executeEdgeFinding();
                VolBufflen = beltara.apps.dso.algo.wam.WAMController.ResultWAMController.NumEdgesInBufferOne;
            }
            catch (System.Exception)
            {
                throw new PWRException("E801");
            }
            
        }
        
        /// <summary>
        /// Checks edge counts, then computes Skew either from the first edge pair or from all
        /// matched pairs averaged together. The buffers and lengths come from preExecute, and the
        /// window bounds are measured here.
        /// </summary>
        public override void execute()
        {
            
            // In external mode, both channels must have at least numEdges edges, otherwise it
            // throws E603.
            if (deskewConfigInputs.getSourceType().Equals(DeskewConfigInterface_Fields.DESKEW_EXTERNAL_SOURCE))
            {
                if (numEdges > fromBufLenght || numEdges > toBufLenght)
                {
                    throw new PWRException("E603");
                }
            }
            
            // An internal-source run on a TDS_5000 accepts at most one edge per channel (E604).
            if (deskewConfigInputs.getSourceType().Equals(DeskewConfigInterface_Fields.DESKEW_INTERNAL_SOURCE))
            {
                string scopeModel = PWR2App.Application.ApplicationInpts.getSCOPEModel();
                if (scopeModel.Equals(ApplicationInputsInterface_Fields.TDS_5000))
                {
                    if (1 < fromBufLenght || 1 < toBufLenght)
                    {
                        throw new PWRException("E604");
                    }
                }
            }
            
            // Internal-source runs always use the single pair, whatever numEdges is.
            if (numEdges == 1 || deskewConfigInputs.getSourceType().Equals(DeskewConfigInterface_Fields.DESKEW_INTERNAL_SOURCE))
            {
                deskewSingle();
                return ;
            }
            // Any failure while measuring the period, including DeskewException, becomes E103.
            try
            {
                initializeRanges();
            }
            catch (System.Exception)
            {
                throw new PWRException("E103");
            }
            // One skew entry is stored per matched to-edge.
            double[] skewBuffer = new double[Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MAX_EDGE_BUFFER_SIZE];
            
            int fromBufferLength = fromBufLenght;
            int toBufferLength = toBufLenght;
            int fromIndex = 0;
            int toIndex = 0;
            int skewIndex = 0;
            double skewPreview;
            double skewDifference;
            int skewSum = 1;
            double upperRange = this.UpperRange;
            double lowerRange = this.LowerRange;
            
            // Record span: with offset -5, scale 0.01 and length 1001, finTime is -5 + 0.01 * 1000
            // = 5.
            double initTime = this.wfm.HorizontalOffset;
            double finTime = initTime + this.wfm.HorizontalScale * (this.wfm.Length - 1);
            // Drops leading to-edges that come before the first from-edge and lie within half a
            // period of the record start, where their matching from-edge may fall before the
            // record.
            while (toIndex < toBufferLength && edgeBufTo[toIndex] < edgeBufFrom[0] && edgeBufTo[toIndex] - upperRange < initTime && edgeBufTo[toIndex] - initTime < edgeBufFrom[0] - edgeBufTo[0])
            {
                toIndex++;
            }
            
            // Drops trailing to-edges after the last from-edge that lie within half a period of
            // the record end, where their matching from-edge may fall after the record, by
            // shortening toBufferLength.
            while (toIndex < toBufferLength && edgeBufTo[toBufferLength - 1] > edgeBufFrom[fromBufferLength - 1] && edgeBufTo[toBufferLength - 1] - lowerRange > finTime && finTime - edgeBufTo[toBufferLength - 1] < edgeBufTo[toBufferLength - 1] - edgeBufFrom[fromBufferLength - 1])
            {
                toBufferLength--;
            }
            
            // Two-pointer walk over both time-ordered buffers. Each step either advances one index
            // without storing anything, or stores a skew and advances the to index.
            while (toIndex < toBufferLength & fromIndex < fromBufferLength)
            {
                skewPreview = edgeBufTo[toIndex] - edgeBufFrom[fromIndex];
                // A difference below the window means the to-edge is too early, so the next
                // to-edge is tried. A difference above the window means the from-edge is too
                // early, so the next from-edge is tried.
                if (skewPreview < lowerRange)
                {
                    toIndex++;
                    continue;
                }
                else if (skewPreview > upperRange)
                {
                    fromIndex++;
                    continue;
                }
                
                // For a positive difference, later from-edges are tried while they stay in the
                // window. The scan stops once a candidate's negative difference is larger in size
                // than the current best, so the nearest from-edge is chosen.
                if (skewPreview > 0)
                {
                    while (fromIndex < fromBufferLength - 1)
                    {
                        // Window ±5, to 12, from 9 then 14: 12 - 9 = 3 is the first match, 12 - 14
                        // = -2 is smaller in size, so -2 is kept and the from index moves to 14.
                        skewDifference = edgeBufTo[toIndex] - edgeBufFrom[fromIndex + 1];
                        if (skewDifference < lowerRange)
                        {
                            break;
                        }
                        else if (skewPreview < - skewDifference)
                        {
                            break;
                        }
                        else
                        {
                            skewPreview = skewDifference;
                            fromIndex++;
                        }
                    }
                }
                
                // skewSum stays 1, so the stored entry equals the chosen difference.
                skewBuffer[skewIndex] = skewPreview * (double) skewSum;
            
                toIndex++;
            
                skewIndex++;
            }
            // With no matched pairs, Skew keeps its previous value.
            if (skewIndex == 0)
            {
                return ;
            }
            
            // The stop index is inclusive, so skewIndex - 1 covers exactly the entries written.
            updateStats(skewBuffer, 0, skewIndex - 1);
            
            return ;
            
        }
        
        /// <summary>
        /// Clears the warning guard and reselects the measurement saved through
        /// SettingSelectedMeasurement.
        /// </summary>
        public override void finalizeSequencer()
        {
            is_first_time = true;
            PWR2App.Application.Measurement.selectAlgorithmNamed(SettingSelectedMeasurement);
            
        }
        
        /// <summary>
        /// Builds the configuration and the scope-setup helper that shares it, then fetches proxies
        /// and the GPIB device. If the edge-finder controller fails, the stack trace is printed,
        /// and aObject and myResults stay null.
        /// </summary>
        public virtual void initialize()
        {
            deskewConfigInputs = new DeskewConfigInputs();
            deskewScopeSetup = new DeskewScopeSetup(deskewConfigInputs);
            
            this.m_objAcqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
            this.m_objVertProxy = VerticalSystemProxy.GetVerticalSystemProxy();
            this.m_objHorizproxy = HorizontalSystemProxy.GetHorizontalSystemProxy();
            this.m_objMeasProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
            myDevice = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.getGpibDevice();
            
            try
            {
                aObject = beltara.apps.dso.algo.wam.WAMController.getConstructionWAMController(9);
                myResults = beltara.apps.dso.algo.wam.WAMController.ResultWAMController;
            }
            catch (beltara.apps.dso.algo.wam.util.WAMException excep)
            {
                SupportClass.WriteStackTrace(excep, Console.Error);
            }
            
        }
        
        /// <summary>
        /// Sets the matching window to half the measured to-source period on each side, for example
        /// a period of 8 gives an upper bound of 4 and a lower bound of -4.
        /// </summary>
        private void initializeRanges()
        {
            
            double scopePeriod;
            int errorCode = 0;
            scopePeriod = MAX;
            
            // Immediate measurement source and type must be set before the value is read.
            m_objMeasProxy.ImmediateSource1 = toSource;
            m_objMeasProxy.ImmediateType = "PERIOD";
            // The value read and the error-queue drain happen under one lock on the device, so
            // that the errors read belong to this measurement.
            lock (m_objMeasProxy.Device)
            {
                scopePeriod = m_objMeasProxy.ImmediateValue;
                // Drains every pending error and keeps only the last code, which is then compared
                // with errorCodeForwaveform.
                while (PWR2App.Application.DataController.CommonInputsConfigInterface.Error)
                {
                    errorCode = PWR2App.Application.DataController.CommonInputsConfigInterface.readError();
                }
                
                if (errorCodeForwaveform == errorCode)
                {
                    throw new DeskewException();
                }
            }
            // A reading at or above MAX is treated as no valid period.
            if (scopePeriod == MAX || scopePeriod > MAX)
            {
                throw new DeskewException();
            }
            UpperRange = scopePeriod * 0.5;
            LowerRange = - scopePeriod * 0.5;
            
        }
        
        public virtual void postExecute()
        {
            
        }
        
        /// <summary>
        /// Acquires (in external mode), validates the source, loads both waveforms from the current
        /// span and runs the edge finding that matches the source type and scope model. It then
        /// copies the resulting buffers and counts into the fields that execute reads.
        /// </summary>
        public override void preExecute(object currentItem)
        {
            AcquisitionSystemProxy proxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
            
            // External mode takes one sequence acquisition and waits for the scope to finish
            // before reading the waveforms.
            if (deskewConfigInputs.getSourceType().Equals(DeskewConfigInterface_Fields.DESKEW_EXTERNAL_SOURCE))
            {
                proxy.AcquisitionState = "STOP";
                proxy.StopCondition = "SEQUENCE";
                proxy.AcquisitionState = "RUN";
                try
                {
                    PWR2App.Application.CommonControl.waitOnbusy();
                }
                catch (System.Exception)
                {
                    throw new PWRException("E110");
                }
            }

            WaveformChunkingModuleInterface wfmModule = PWR2App.Application.WfmChunkModule;

            // Only the from source is checked for availability, preview state and record length.
            // Unavailable gives E111, preview gives E102, and a record over the maximum gives
            // E104.
            if (!PWR2App.Application.CommonControl.isChannelAvailable(deskewConfigInputs.FromSource))
            {
                throw new PWRException("E111");
            }

            if (PWR2App.Application.CommonControl.isPreview(deskewConfigInputs.FromSource))
            {
                throw new PWRException("E102");
            }
            
            RecordLength = wfmModule.getRecordLength(deskewConfigInputs.FromSource);
            
            if (RecordLength > PWR2App.Application.ApplicationInpts.getMaxRecordlength())
            {
                throw new PWRException("E104");
            }
            Zalrotor.Scope.Applications.PWR.wfm.WfmController wfmController = PWR2App.Application.WfmController;
            // Fresh buffers of MAX_EDGE_BUFFER_SIZE are handed to the edge finder, which writes
            // edge times into them.
            edgeBufFrom = new double[Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MAX_EDGE_BUFFER_SIZE];

            edgeBufTo = new double[Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MAX_EDGE_BUFFER_SIZE];
            DeskewConfigInterface deskewConfig = PWR2App.Application.DataController.DeskewConfigInterface;
            // currentItem must be a WaveformSpan. A waveform error while loading either source
            // becomes E102.
            try
            {
                wfmController.SourceOne = deskewConfig.FromSource;
                wfmController.processSourceOneWaveform((Zalrotor.Scope.Applications.PWR.wfm.WaveformSpan) currentItem);
                wfmController.SourceTwo = deskewConfig.ToSource;
                wfmController.processSourceTwoWaveform((Zalrotor.Scope.Applications.PWR.wfm.WaveformSpan) currentItem);
            }
            catch (Zalrotor.Scope.Applications.PWR.util.ErrorException )
            {
                throw new PWRException("E102");
            }
            
            string scopeModel = PWR2App.Application.ApplicationInpts.getSCOPEModel();
            
            try
            {
                if (deskewConfigInputs.getSourceType().Equals(DeskewConfigInterface_Fields.DESKEW_INTERNAL_SOURCE))
                {
                    if (scopeModel.Equals(ApplicationInputsInterface_Fields.TDS_5000))
                    {
                        dowamforInternal5Kdeskew();
                    }
                    else
                    {
                        dowamforInternal7Kdeskew();
                    }
                }
                else
                {
                    dowamfordeskew();
                }

                // The property names cross but the values line up: Voledge and Curedges return the
                // same buffers, and CurBufflen and VolBufflen hold the source-one and source-two
                // counts.
                edgeBufFrom = Voledge;
                fromBufLenght = CurBufflen;
                edgeBufTo = Curedges;
                toBufLenght = VolBufflen;

                wfm = wfmController.SourceTwoWfm;
            }
            catch (PWRException)
            {
                // PWRException passes through with its own code, and any other exception becomes
                // E801.
                throw;
            }
            catch (System.Exception)
            {
                throw new PWRException("E801");
            }
            // External mode requires the first two edges on each channel to be at least 20 samples
            // apart. For example, 10 µs over 10000 samples is 1 ns per sample, so edges 15 ns
            // apart fail with E205.
            if (deskewConfigInputs.getSourceType().Equals(DeskewConfigInterface_Fields.DESKEW_EXTERNAL_SOURCE))
            {
                double totalDuration = m_objHorizproxy.AcqDuration;
                double sampleTime =  totalDuration/wfmModule.getRecordLength(deskewConfig.FromSource);
                if (numEdges > 1)
                {
                    if ((edgeBufFrom[1] - edgeBufFrom[0]) / sampleTime < 20)
                    {
                        throw new PWRException("E205");
                    }
                    if ((edgeBufTo[1] - edgeBufTo[0]) / sampleTime < 20)
                    {
                        throw new PWRException("E205");
                    }
                }
            }

            
            return ;
            
        }
        
        /// <summary>
        /// Does nothing, because the work is split across preExecute, execute and resultsReady.
        /// </summary>
        public override void pwrExecute()
        {
            
            return ;
            
        }
        
        /// <summary>
        /// Clears the edge finder's carry-over flag for both channels, so a new run starts without
        /// chunk state left from an earlier one.
        /// </summary>
        public virtual void resetall()
        {
            DeskewConfigInterface _deskewConfigInputs = PWR2App.Application.DataController.DeskewConfigInterface;
            
            string sourceone = _deskewConfigInputs.FromSource;
            string sourcetwo = _deskewConfigInputs.ToSource;
            
            sbyte oneWamChannelSource = PWR2App.Application.WamController.getWamChannelSourcebyte(sourceone);
            sbyte twoWamChannelSource = PWR2App.Application.WamController.getWamChannelSourcebyte(sourcetwo);
                                    
            beltara.apps.dso.algo.wam.util.WfmChunkInfo.getWfmChunkInfo(oneWamChannelSource).CarryoverFlag = false;
            beltara.apps.dso.algo.wam.util.WfmChunkInfo.getWfmChunkInfo(twoWamChannelSource).CarryoverFlag = false;
        }
        
        /// <summary>
        /// Applies the absolute skew, shows the result message unless in stress mode and, for
        /// internal source, restores the saved setup and restarts acquisition.
        /// </summary>
        public override void resultsReady()
        {
            double value = System.Math.Abs(Skew);
            SkewAuto = value;
            
            if (!PWR2App.Application.InStressMode)
            {
                ErrorNotifier.Notifier.ShowDeskewMessage();
            }
            if(deskewConfigInputs.getSourceType().Equals(DeskewConfigInterface_Fields.DESKEW_INTERNAL_SOURCE))
            {
                // Restore the scope setup saved before the deskew
                try
                {
                    // The recall is sent only when the path separator is a backslash, and any
                    // failure in sending it is ignored.
                    if (Path.DirectorySeparatorChar.ToString().Equals("\\"))
                    {
                        beltara.api.gpib.GpibDevice _device = ScopeProxyRegistry.Registry.getGpibDevice();
                        string rsetupfile = "C:" + Path.DirectorySeparatorChar + deskewScopeSaveFile;
                        _device.send("RECALL:SETUP \"" + rsetupfile + "\"");
                    }
                }
                catch (Exception)
                {}
                // Acquisition restarts in run/stop mode, and the wait is turned into E110 if it
                // fails.
                AcquisitionSystemProxy iAcquisitionSystem = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
                iAcquisitionSystem.AcquisitionState = "STOP";
                iAcquisitionSystem.StopCondition = "RUNSTOP";
                iAcquisitionSystem.AcquisitionState = "RUN";
                try
                {
                    PWR2App.Application.CommonControl.waitOnbusy();
                }
                catch (Exception)
                {
                    throw new PWRException("E110");
                }
            }
            // The deskew is applied a second time because the recalled setup was saved after
            // setDeskewTozero. Without this, the recall would leave both channels at zero deskew.
            SkewAuto = value;
            
        }
        
        /// <summary>
        /// Prepares a run: a static deskew is delegated elsewhere and flags the sequencer.
        /// Otherwise it resets state, zeroes the deskew, saves the setup (internal source), sets up
        /// the scope for the source type and imports the from source without chunking.
        /// </summary>
        public override void setupInit()
        {
            myDevice.Timeout = 16;
            // After the static deskew, ExceptionThrown is set to true, which flags the sequencer.
            if (deskewConfigInputs.DeskewType.Equals(Constants_Fields.STATIC))
            {
                PWR2App.Application.StaticDeskewModel.performStaticDeskew();
                PWR2App.Application.Sequencer.ExceptionThrown = true;
            }
            else
            {
                if (deskewConfigInputs.SourceType.Equals(DeskewConfigInterface_Fields.DESKEW_EXTERNAL_SOURCE))
                {
                    if (!PWR2App.Application.InStressMode)
                    {
                        ErrorNotifier.Notifier.ShowDeskewLongMessage ();
                    }
                    // HandleConfirmer sets ExceptionThrown when the dialog returns OKN. Seeing it
                    // here ends setup before any scope change.
                    if ( PWR2App.Application.Sequencer.ExceptionThrown)
                    {
                        return ;
                    }
                }
                // Per-run state is reset before the sources are read, so a warning from the
                // previous run cannot suppress this run's warning.
                is_first_time = true;
                resetall();
                fromSource = deskewConfigInputs.FromSource;
                toSource = deskewConfigInputs.ToSource;
                numEdges = deskewConfigInputs.NumEdges;
                // Both sources being the same channel is rejected with E301.
                if (fromSource.Equals(toSource))
                {
                    throw new PWRException("E301");
                }
                // Deskew is zeroed before the setup is saved, so the skew is measured without any
                // earlier correction.
                deskewScopeSetup.setDeskewTozero();
                if (deskewConfigInputs.getSourceType().Equals(DeskewConfigInterface_Fields.DESKEW_INTERNAL_SOURCE))
                {
                    // Save the scope setup on the scope
                    try
                    {
                        if (Path.DirectorySeparatorChar.ToString().Equals("\\"))
                        {
                            string saveSetup = "C:" + Path.DirectorySeparatorChar + deskewScopeSaveFile;
                            myDevice.send("SAVE:SETUP \"" + saveSetup + "\"");
                        }
                    }
                    catch (Exception)
                    {}
                }
                if (deskewConfigInputs.getSourceType().Equals(DeskewConfigInterface_Fields.DESKEW_EXTERNAL_SOURCE))
                {
                    if (!PWR2App.Application.InStressMode)
                    {
                        ErrorNotifier.Notifier.ShowEnoughEdgesMessage ();
                    }
                    // For external source
                    deskewScopeSetup.scopeAutoset();
                    PWR2App.Application.CommonControl.commonAcquisition();
                }
                else if (deskewConfigInputs.getSourceType().Equals(DeskewConfigInterface_Fields.DESKEW_INTERNAL_SOURCE))
                {
                    // For hounddogging
                    deskewScopeSetup.hounddogsetup();
                }
                // Chunking and cursor gating are turned off so that the whole record is imported
                // as one piece.
                WaveformChunkingModuleInterface wfmChunkModule = PWR2App.Application.WfmChunkModule;
                wfmChunkModule.ChunkingRequired = false;
                wfmChunkModule.setImportRequired(true);
                wfmChunkModule.CursorGatingRequired = false;
                
                wfmChunkModule.performChunkingOperation(deskewConfigInputs.FromSource);
            }
        }
        
        /// <summary>
        /// Averages the entries from start to stop inclusive into Skew, for example [2, -1, 5] with
        /// start 0 and stop 2 gives 6 / 3 = 2. execute calls it only with stop ≥ start, so the
        /// count is at least 1.
        /// </summary>
        protected internal virtual void updateStats(double[] data, int start, int stop)
        {
            
            double dataValue;
            int i;
            
            int count = 0;
            double sum = 0.0;
            i = start;
            
            for ( ; i <= stop; i++)
            {
                dataValue = data[i];
                sum = sum + dataValue;
            }
            
            count = stop - start + 1;
            int size = count;
            double meanValue = sum / size;
            Skew = meanValue;
            return ;
            
        }
        
        /// <summary>
        /// The fallback pass for TDS_5000 internal source, with the same fixed levels and slope
        /// code 1. It refills both buffers and both counts.
        /// </summary>
        public virtual void dowamforInternal5KdeskewForRiseSlope()
        {
            
            WfmController wfmControllerResoure = PWR2App.Application.WfmController;
            
            string sourceone = deskewConfigInputs.FromSource;
            string sourcetwo = deskewConfigInputs.ToSource;
            
            sbyte oneWamChannelSource = PWR2App.Application.WamController.getWamChannelSourcebyte(sourceone);
            sbyte twoWamChannelSource = PWR2App.Application.WamController.getWamChannelSourcebyte(sourcetwo);
            
            double hysteresis = 5;
            double reflevel = 50;
            double hysteresis_1 = 5;
            double reflevel_1 = 50;
            
            myResults.resetForChunk();
            aObject.Waveform = wfmControllerResoure.SourceOneWfm;
            aObject.setEdgeBuffer(edgeBufFrom);
            aObject.setChannel(oneWamChannelSource);
            aObject.isEdgeIndexrequired(false);
            aObject.isHysteresisInVolt(false);
            aObject.Hysteresis = hysteresis;
            aObject.setRefLevel(reflevel);
            aObject.setSlope(1);
            
            try
            {
                beltara.apps.dso.algo.wam.WAMController.ExecuteWAMController.executeEdgeFinding();
                CurBufflen = beltara.apps.dso.algo.wam.WAMController.ResultWAMController.NumEdgesInBufferOne;
            }
            catch (System.Exception)
            {
                throw new PWRException("E801");
            }
            
            myResults.resetForChunk();
            aObject.Waveform = wfmControllerResoure.SourceTwoWfm;
            aObject.setEdgeBuffer(edgeBufTo);
            aObject.setChannel(twoWamChannelSource);
            aObject.isEdgeIndexrequired(false);
            aObject.isHysteresisInVolt(false);
            aObject.Hysteresis = hysteresis_1;
            aObject.setRefLevel(reflevel_1);
            aObject.setSlope(1);
            
            try
            {
                beltara.apps.dso.algo.wam.WAMController.ExecuteWAMController.executeEdgeFinding();
                VolBufflen = beltara.apps.dso.algo.wam.WAMController.ResultWAMController.NumEdgesInBufferOne;
            }
            catch (System.Exception)
            {
                throw new PWRException("E801");
            }
            
        }
        // To handle modeless message
        private void HandleConfirmer(Zalrotor.Scope.UI.Constants.ErrorDialogResult p_eResult, Zalrotor.Scope.UI.Constants.ErrorDialogType p_eDialogType, string p_strErrorName)
        {
            // Sets the same ExceptionThrown flag that setupInit checks after showing the long
            // message.
            if (p_eResult == Zalrotor.Scope.UI.Constants.ErrorDialogResult.OKN)
            {
                PWR2App.Application.Sequencer.ExceptionThrown = true;
            }
        }
    }
}
