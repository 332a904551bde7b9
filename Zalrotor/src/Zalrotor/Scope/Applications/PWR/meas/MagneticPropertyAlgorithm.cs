/*
 * Derives magnetic core properties from a voltage and a current waveform and feeds them to an XY
 * plot. preExecute imports the waveforms, may fold secondary-winding currents into the current,
 * and finds edges on the edge source through the WAM interfaces. execute takes current peaks as
 * cycle bounds, turns voltage into B and current into H cycle by cycle in place, and packs the
 * cycles into one plot record. The cycle with the largest B yields peak B, remanence and coercive
 * force, and resultsReady formats and dispatches them. The steps share the waveforms, edge
 * buffers, peak indices and scale arrays, so their order matters.
 */
using System;

using BeltaraGpibInstrSystem = beltara.api.gpib.GpibDevice;
using RemoteVariableDispatcher = beltara.util.RemoteVariableDispatcher;
using WaveformSpan = Zalrotor.Scope.Applications.PWR.wfm.WaveformSpan;
using CommonKeyWords = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields;
using CoreSaturationConfigInterface = Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface;
using CommonInputsConfigInterface = Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface;
using AreaCalculation = Zalrotor.Scope.Applications.PWR.meas.util.AreaCalculation;
using SlopeCalculation = Zalrotor.Scope.Applications.PWR.meas.util.SlopeCalculation;
using ConstructionWAMInterface = beltara.apps.dso.algo.wam.interfaces.ConstructionWAMInterface;
using wamConstants = beltara.apps.dso.algo.wam.interfaces.WAMConstants_Fields;

namespace Zalrotor.Scope.Applications.PWR.meas
{

    /// <summary>
    /// Holds one run's results: scalar values, NUM_RESULTS formatted strings and the rescaled
    /// waveforms. It serves them through the result, XY-results and cursor-navigation interfaces it
    /// implements, and initializePlot registers it as the XY model's results provider.
    /// </summary>
    public class MagneticPropertyAlgorithm : CoreSaturationAveragePlotAlgorithm, Zalrotor.Scope.Applications.PWR.interfaces.results.MagneticPropertyResultsInterface, beltara.util.Programmable, Zalrotor.Scope.Applications.PWR.XYplots.Util.XYResultsInterface, Zalrotor.Scope.Applications.PWR.XYplots.Util.XYCursorNavigationInterface
    {
        private const double PI = 3.142857142857143;

        /// <summary>
        /// Set by findZeroCrossing to whichever H reading at the two B zero crossings has the
        /// larger magnitude. resetValues puts it back to 0 before each record-wide edge search.
        /// When the B loop does not cross zero, iscoerciveForce is false and formatresults prints
        /// the not-available string instead of this value.
        /// </summary>
        virtual public double CoerciveForce
        {
            get
            {
                return coerciveForce;
            }
        }

        /// <summary>
        /// Starts as the CH1 constant and is replaced from the core configuration in setupInit and
        /// preExecute. The import methods compare it, ignoring case, with the voltage and current
        /// sources to decide whether a third channel must be fetched.
        /// </summary>
        virtual public string EdgeSource
        {
            get
            {
                return edgeSource;
            }

        }

        virtual public double HysterisisLoss
        {
            get
            {
                return hystLoss;
            }

        }

        /// <summary>
        /// Returns the same array instance as ResultStrings, so a caller holding it sees later
        /// writes by resetValues, formatresults and calculate.
        /// </summary>
        virtual public string[] MagneticPropertyResultValue
        {
            get
            {
                return resultStringArray;
            }

        }

        /// <summary>
        /// Maximum H of the cycle with the largest B, taken in findZeroCrossing from that cycle's
        /// decoded current.
        /// </summary>
        virtual public double MaxCoerciveForce
        {
            get
            {
                return maxCoerciveForce;
            }
            
        }

        /// <summary>
        /// Offset that addwaveform uses to re-encode the merged magnetizing current.
        /// importSecondaryWaveforms sets it to minus the midpoint of the estimated combined current
        /// range.
        /// </summary>
        virtual public double MultipleMainVertOffset
        {
            get
            {
                return multipleMainVertOffset;
            }
            set
            {
                multipleMainVertOffset = value;
            }
            
        }

        /// <summary>
        /// Step per code for the merged current: the estimated combined range divided by MAX_DLS,
        /// set by importSecondaryWaveforms.
        /// </summary>
        virtual public double MultipleMainVertscale
        {
            get
            {
                return multipleMainVertscale;
            }
            set
            {
                multipleMainVertscale = value;
            }
            
        }

        public override string Name
        {
            get
            {
                return Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MAGNETIC_PROP;
            }
            
        }

        public override int NumberOfResults
        {
            get
            {
                return NUM_RESULTS;
            }
            
        }

        /// <summary>
        /// Maximum decoded B of the cycle chosen in findZeroCrossing, which is the cycle with the
        /// largest entry in cycleBmaxValue.
        /// </summary>
        virtual public double PeakSaturationFluxDensity
        {
            get
            {
                return peakSaturFluxDensity;
            }
        }

        virtual public double Permeability
        {
            get
            {
                return permeability;
            }

        }

        virtual public double PreviousmainprimaryScale
        {
            get
            {
                return previouspmainprimaryScale;
            }
            set
            {
                previouspmainprimaryScale = value;
            }
            
        }

        virtual public double PreviousprimaryverticalOffset
        {
            get
            {
                return previousprimaryverticalOffset;
            }
            set
            {
                previousprimaryverticalOffset = value;
            }
            
        }

        /// <summary>
        /// Holds whichever of the two B readings taken where H crosses zero has the larger
        /// magnitude. It is meaningful only when isremenanceFluxDensity is true.
        /// </summary>
        virtual public double RemenanceFluxDensity
        {
            get
            {
                return remenanceFluxDensity;
            }
        }

        virtual public string[] ResultLabels
        {
            get
            {
                return resultsLabels;
            }

        }

        virtual public string[] ResultStrings
        {
            get
            {
                return resultStringArray;
            }

        }

        /// <summary>
        /// Queries the instrument on every read, so it reports the live edge-trigger source.
        /// savetriggerControls stores the reply in triggersource, and checkTrigger compares a fresh
        /// reply with it, both upper-cased.
        /// </summary>
        virtual public string TriggerSource
        {
            get
            {
                BeltaraGpibInstrSystem aDevice = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.getGpibDevice();
                string replystring = aDevice.getReplyForQuery("TRIGGER:A:EDGE:SOURCE?");
                return replystring;
            }

        }

        /// <summary>
        /// Calculators created in intialize. areaCalculation integrates a cycle of voltage,
        /// slopeCalculation gives the slopes used for the B offset factors and for result 7, and
        /// statisticsCalculation supplies max, min, average and max index over a range.
        /// </summary>
        private Zalrotor.Scope.Applications.PWR.meas.util.AreaCalculation areaCalculation = null;
        private Zalrotor.Scope.Applications.PWR.meas.util.SlopeCalculation slopeCalculation = null;
        private Zalrotor.Scope.Applications.PWR.meas.util.StatisticsCalculation statisticsCalculation = null;
        /// <summary>
        /// Voltage and current waveforms taken from WfmController at the start of execute. Later
        /// steps read and rewrite their data and headers in place, so after execute they hold B and
        /// H codes rather than the imported samples.
        /// </summary>
        private beltara.api.tds.waveform.StaticAllocatedShortWaveform aVolWfm = null;
        private beltara.api.tds.waveform.StaticAllocatedShortWaveform aCurWfm = null;

        private beltara.apps.dso.algo.wam.interfaces.ConstructionWAMInterface aConstInterface = null;
        private beltara.apps.dso.algo.wam.interfaces.ResultWAMInterface aResultInterface = null;
        private beltara.apps.dso.algo.wam.interfaces.ExecuteWAMInterface anExecInterface = null;

        /// <summary>
        /// Chunk buffer fetched in importSecondaryWaveforms. It receives each secondary chunk
        /// before addwaveform merges that chunk into the current waveform.
        /// </summary>
        private beltara.api.tds.waveform.StaticAllocatedShortWaveform aNewWfm;
        /// <summary>
        /// First-edge type from the last findEdgesForCycle call. calculateBH sends the first edge
        /// to the rise search when this is 1, and findZeroCrossing copies it into hystState.
        /// </summary>
        private sbyte slopeStateFirst = 1;
        /// <summary>
        /// Edge count from the last findEdgesForCycle call. calculateBH needs at least 2, and
        /// findZeroCrossing uses the edges only when there are exactly 2.
        /// </summary>
        private int edgeBufSizeOne = 0;
        /// <summary>
        /// Sample ranges written by findStartStopIndicesForRise and findStartStopIndicesForFall and
        /// read right after by calculateBH. Each must span at least 3 samples, otherwise E552 is
        /// thrown.
        /// </summary>
        private int tempRiseCurrentStartIndex = 0;
        private int tempRiseCurrentStopIndex = 0;
        private int tempFallCurrentStartIndex = 0;
        private int tempFallCurrentStopIndex = 0;
        /// <summary>
        /// edgeBuf and edgeIndexBuf are the WamController edge buffers handed to the WAM engine.
        /// edgeIndexBuf first holds record-wide edge indices from edgeCalculationForCycles. It is
        /// handed again to each findEdgesForCycle search, whose cycle-relative results are read
        /// back from it, so findingCompleteCycles must read the record-wide edges before
        /// calculateBH runs.
        /// </summary>
        private double[] edgeBuf = null;
        private int[] edgeIndexBuf = null;
        /// <summary>
        /// Absolute sample indices of the cycle bounds (current peaks), filled by
        /// findingCompleteCycles. numberOfCycles+1 entries are used, and cycle i spans
        /// peakIndexArray[i] to peakIndexArray[i+1] inclusive.
        /// </summary>
        private int[] peakIndexArray = null;
        /// <summary>
        /// Type and count of the edges from the record-wide search in edgeCalculationForCycles.
        /// findingCompleteCycles uses both to choose where the edge list starts and how many cycles
        /// exist.
        /// </summary>
        private sbyte firstEdgeType = 0;
        

        private int numberOfedges = 0;
        private int numberOfCycles = 0;


        /// <summary>
        /// Per-cycle [scale, offset] pairs for H and B, filled by calculateBH. A code c decodes to
        /// c*scale - offset, and each cycle's own min to max spans MAX_DLS codes.
        /// </summary>
        private double[][] hScaleOffset;
        private double[][] bScaleOffset;
        /// <summary>
        /// Largest decoded B of each cycle. findZeroCrossing uses it to choose the cycle that
        /// supplies the scalar results.
        /// </summary>
        private double[] cycleBmaxValue;
        private string[] resultStringArray;
        private string[] resultsLabels;
        public double multipleMainVertscale;
        public double multipleMainVertOffset;
        public double primax;
        /// <summary>
        /// Running estimate of the merged current's extremes. preExecute seeds it from the primary
        /// current measurement, and each importSecondaryWaveforms call adds the scaled secondary
        /// extremes.
        /// </summary>
        public double primin;
        public double previouspmainprimaryScale;
        public double previousprimaryverticalOffset;
        /// <summary>
        /// Acquisition snapshot taken by savetriggerControls and compared for exact equality by
        /// checkTrigger before a secondary acquisition.
        /// </summary>
        public double triggerPosition;
        public double triggerLevel;
        public double recordlength;
        private Zalrotor.Scope.Applications.PWR.XYplots.XYPlotController xyController;
        private Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface coreInterface = null;
        /// <summary>
        /// Decoded H and B extremes of the chosen cycle, set in findZeroCrossing. A zero-crossing
        /// search runs only when the matching min is below 0 and the max above 0.
        /// </summary>
        private double hMax = 0;
        private double hMin = 0;
        private double bMax = 0;
        private double bMin = 0;
        /// <summary>
        /// Range of decoded B (Vol) and H (Curr) across all cycles, found by plotDataConversion and
        /// passed to the plot as axis limits.
        /// </summary>
        private double tempVolMax = 0;
        private double tempVolMin = 0;
        private double tempCurrMax = 0;
        private double tempCurrMin = 0;
        /// <summary>
        /// Single-row [scale, offset] pairs for the packed plot record. plotDataConversion
        /// overwrites row 0 and copies it into the waveform headers.
        /// </summary>
        private double[][] hMaxMinScaleOffset = new double[1][];
        private double[][] bMaxMinScaleOffset = new double[1][];
        /// <summary>
        /// Field initializers run before the constructor body, so NUM_RESULTS is already 8 here and
        /// the result arrays get 8 slots. numberOfCycles is still 0, so the per-cycle loops do not
        /// run and the per-cycle arrays stay empty until calculateBH allocates them for the real
        /// cycle count.
        /// </summary>
        private void  InitBlock()
        {
            for (int i = 0; i < numberOfCycles; i++)
            {
                hScaleOffset[i] = new double[2];
            }
            hScaleOffset = new double[numberOfCycles][];
            for (int i = 0; i < numberOfCycles; i++)
            {
                bScaleOffset[i] = new double[2];
            }
            bScaleOffset = new double[numberOfCycles][];
            for (int i = 0; i < 1; i++)
            {
                hMaxMinScaleOffset[i] = new double[2];
            }
            for (int i = 0; i < 1; i++)
            {
                bMaxMinScaleOffset[i] = new double[2];
            }
            cycleBmaxValue = new double[numberOfCycles];
            resultStringArray = new string[NUM_RESULTS];
            resultsLabels = new string[NUM_RESULTS];
            // Proxy handles are fetched once per instance and reused by later methods.
            m_objAcqProxy = beltara.tds.proxies.AcquisitionSystemProxy.GetAcquisitionSystemProxy();
            m_objMeasProxy = beltara.tds.proxies.MeasurementSystemProxy.GetMeasurementSystemProxy();
            m_objHorizProxy = beltara.tds.proxies.HorizontalSystemProxy.GetHorizontalSystemProxy();
            m_objEdgeProxy = beltara.tds.proxies.EdgeTriggerProxy.GetEdgeTriggerProxy();
            m_objCursorProxy = beltara.tds.proxies.CursorSystemProxy.GetCursorSystemProxy();
            m_objVerProxy = beltara.tds.proxies.VerticalSystemProxy.GetVerticalSystemProxy();
            m_objWfmPreProxy = beltara.tds.proxies.WfmpreSystemProxy.GetWfmpreSystemProxy();
            m_objScopeProxy = beltara.tds.proxies.ScopeSystemProxy.GetScopeSystemProxy();
            
            myDevice = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.getGpibDevice();
        }
        /// <summary>
        /// Number of result slots. intialize labels slots 0-3, formatresults fills slots 0-4 and
        /// calculate fills slots 5-7.
        /// </summary>
        private int NUM_RESULTS = 8;

        /// <summary>
        /// Largest max-minus-min current of any cycle, reported as result 4. calculateBH restarts
        /// it at its first cycle.
        /// </summary>
        public double maxRippleCurrent = 0;
        private Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface aCommonInterface = null;
        private string filepath = null;
        /// <summary>
        /// edgeSource is the channel the cycle edges come from. triggersource holds the trigger
        /// source saved by savetriggerControls for checkTrigger.
        /// </summary>
        private string edgeSource = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CH1;
        private string triggersource = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CH1;
        /// <summary>
        /// Waveform searched by edgeCalculationForCycles. The import methods point it at the
        /// separately imported edge channel, or at the voltage or current waveform, and it must be
        /// set before the edge search.
        /// </summary>
        private beltara.api.tds.waveform.StaticAllocatedShortWaveform edgeWfm = null;

        internal beltara.tds.proxies.AcquisitionSystemProxy m_objAcqProxy;
        internal beltara.tds.proxies.MeasurementSystemProxy m_objMeasProxy;
        internal beltara.tds.proxies.HorizontalSystemProxy m_objHorizProxy;
        internal beltara.tds.proxies.EdgeTriggerProxy m_objEdgeProxy;
        internal beltara.tds.proxies.CursorSystemProxy m_objCursorProxy;
        internal beltara.tds.proxies.VerticalSystemProxy m_objVerProxy;
        internal beltara.tds.proxies.WfmpreSystemProxy m_objWfmPreProxy;
        internal beltara.tds.proxies.ScopeSystemProxy m_objScopeProxy;

        /// <summary>
        /// Formatter built with argument 4 and used for every numeric result string.
        /// </summary>
        internal beltara.util.NumberToScientificFormatter nsf = new beltara.util.NumberToScientificFormatter(4);
        /// <summary>
        /// Code span each rescaled waveform occupies. A decoded range of -2 to +2 gives scale
        /// 4/38400 and offset 0, so +2 encodes to 2/(4/38400) = 19200 and -2 to -19200, inside the
        /// short range.
        /// </summary>
        private int MAX_DLS = 38400;
        /// <summary>
        /// Signed readings at the two zero crossings of the chosen cycle. The Br values are B where
        /// H crosses zero, and the H values are H where B crosses zero. formatresults turns them
        /// into the plus and minus remote strings.
        /// </summary>
        double rgbibBrmin = 0;
        double rgbibBrmax = 0;
        double rgbibHmax = 0;
        double rgbibHmin = 0;
        string rgpibBrminStr = null;
        string rgpibBrmaxStr = null;
        string rgpibHmaxStr = null;
        string rgpibHminStr = null;
        private bool displaywarning = false;

        double peakSaturFluxDensity = 0;
        double remenanceFluxDensity = 0;
        /// <summary>
        /// Availability flags. formatresults prints the matching value only when its flag is true,
        /// and the not-available string otherwise.
        /// </summary>
        bool isremenanceFluxDensity = false;
       double coerciveForce = 0;
       bool iscoerciveForce = false;
        double permeability = 0;
        double maxCoerciveForce = 0;
        double hystLoss = 0;
        double hystLossFft = 0;
        internal BeltaraGpibInstrSystem myDevice;
        /// <summary>
        /// True until the first resultsReady. While it is true, the cursor-based import shows the
        /// cursor confirmation message unless the application is in stress mode. setupInit sets it
        /// back to true.
        /// </summary>
        bool isFirstTime = true;
        /// <summary>
        /// Cursor gate percentages, 0 and 100 by default. savetriggerControls overwrites them when
        /// cursor gating is enabled.
        /// </summary>
        public double cursorstart = 0;
        public double cursorstop = 100;

        /// <summary>
        /// Bounds of the chosen cycle, measured from peakIndexArray[0]. plotDataConversion moves
        /// sample peakIndexArray[0]+k to position k, so these are that cycle's positions in the
        /// packed plot record. They serve as the highlight range and as the cycle bounds for
        /// wrapped spans in calculate.
        /// </summary>
        private int startIndex = 0;
        private int stopIndex = 0;

        /// <summary>
        /// The WAM buffers and calculators are fetched in intialize, so anything that runs edge
        /// finding needs the constructor to have finished. Registration as programmable happens
        /// only when the "beltaraProgrammable" property is present.
        /// </summary>
        public MagneticPropertyAlgorithm(beltara.dso.meas.AbstractMeasurement aParent):base(aParent)
        {
			// InitBlock must come before intialize, which writes into the resultsLabels array that
			// InitBlock allocates.
			InitBlock();
			if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
             {
                 RemoteVariableDispatcher.Dispatcher.addProgrammable(this);
             }
			 intialize();
        }
        
        /// <summary>
        /// Dispatcher used by sendRGPIBCommand to push result variables to the scope.
        /// </summary>
        private Zalrotor.Scope.Applications.Util.AILRemoteVariableDispatcher remoteDispatcher = Zalrotor.Scope.Applications.Util.AILRemoteVariableDispatcher.RemoteDispatcher;

        /// <summary>
        /// Adds one secondary chunk into the primary current in place. primarycurwfm is indexed by
        /// absolute position i, while secondarycurwfm is indexed from 0 within its chunk, so
        /// startIndex and stopIndex must be the chunk's absolute span.
        /// </summary>
        private void addwaveform(beltara.api.tds.waveform.StaticAllocatedShortWaveform primarycurwfm, beltara.api.tds.waveform.StaticAllocatedShortWaveform secondarycurwfm, int primaryturns, int secondaryturns, int startIndex, int stopIndex)
        {
            double primaryscale = 0.0;
            double primaryoffset = 0.0;
            double secondaryscale = 0.0;
            double secondaryoffset = 0.0;
            double primarycurrent = 0.0;
            double secondarycurrent = 0.0;
            double magnetizingcurrent = 0.0;
            double PRIMARYTURNS = primaryturns;
            double SECONDARYTURNS = secondaryturns;

            primaryscale = primarycurwfm.VerticalScale;
            primaryoffset = primarycurwfm.VerticalOffset;
            secondaryscale = secondarycurwfm.VerticalScale;
            secondaryoffset = secondarycurwfm.VerticalOffset;

            double MAGNETIZINGCURRENT;

            for (int i = startIndex; i < stopIndex; i++)
            {
                primarycurrent = primarycurwfm.data[i] * primaryscale - primaryoffset;
                secondarycurrent = secondarycurwfm.data[i - startIndex] * secondaryscale - secondaryoffset;
                // Magnetizing current = primary + (Ns/Np)·secondary. With 10 primary turns, 5
                // secondary turns, 1 A primary and 0.4 A secondary, this gives 1 + 0.5·0.4 = 1.2
                // A.
                magnetizingcurrent = primarycurrent + (SECONDARYTURNS / PRIMARYTURNS) * secondarycurrent;
                // The sum is re-encoded with the combined-range scale and offset so it fits in a
                // short. The cast truncates toward zero.
                primarycurwfm.data[i] = (short) ((magnetizingcurrent + this.MultipleMainVertOffset) / this.MultipleMainVertscale);

            }
        }

        /// <summary>
        /// Fills results 5-7 for the span between two positions in the packed record: the absolute
        /// change of decoded B, the absolute change of decoded H, and the slope from
        /// slopeCalculation. It runs after plotDataConversion, so the waveform headers decode the
        /// packed B and H data. resultsReady calls it with the chosen cycle's startIndex and
        /// stopIndex.
        /// </summary>
        public virtual double calculate(int start, int stop)
        {
            bool startliesoverlappingindex = false;
            double slopevalue = 0.0;
            string formatstring1 = " ";
            string formatstring2 = " ";
            // Unit suffixes for the flux and field strings are chosen from the configured unit
            // system, CGS or otherwise.
            if (coreInterface.CoreSaturationmagneticPropertyMagneticPropertyUnits.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_CGS_UNITS))
            {
                formatstring1 = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_MAGNETICPROPERTY_CGS_UNIT_FLUX;
                formatstring2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_MAGNETICPROPERTY_CGS_AXIX_MMF;
            }
            else
            {
                formatstring1 = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_MAGNETICPROPERTY_SI_UNIT_FLUX;
                formatstring2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_MAGNETICPROPERTY_SI_UNIT_MMF;
            }

            
            // Result 5 reads the voltage waveform, which now holds B, and result 6 reads the
            // current waveform, which now holds H. An exact zero difference is written as 0.0
            // followed by the unit string.
            double DeltaB = aVolWfm.data[stop] * aVolWfm.VerticalScale - aVolWfm.VerticalOffset;
            double startB = aVolWfm.data[start] * aVolWfm.VerticalScale - aVolWfm.VerticalOffset;
            resultStringArray[5] = (System.Math.Abs(DeltaB - startB) != 0.0?nsf.stringForValue(System.Math.Abs(DeltaB - startB)):"0.0") + formatstring1;


            DeltaB = aCurWfm.data[stop] * aCurWfm.VerticalScale - aCurWfm.VerticalOffset;
            startB = aCurWfm.data[start] * aCurWfm.VerticalScale - aCurWfm.VerticalOffset;
            resultStringArray[6] = (System.Math.Abs(DeltaB - startB) != 0.0?nsf.stringForValue(System.Math.Abs(DeltaB - startB)):"0.0") + formatstring2;

            // Span length in samples. When stop does not exceed start, the span wraps around the
            // chosen cycle. With startIndex 100, stopIndex 300, start 280 and stop 110, the length
            // is 200 + (110 - 280) + 1 = 31. Equal start and stop give the whole cycle, stopIndex
            // - startIndex + 1.
            double slopeeval = 1.0;
            if (stop > start)
            {
                slopeeval = stop - start;
            }
            else
            {
                slopeeval = stopIndex - startIndex + stop - start + 1;
            }

            // A span of fewer than 3 samples gives no slope: result 7 becomes -- and 0 is
            // returned.
            if (System.Math.Abs(slopeeval) < 3)
            {
                resultStringArray[7] = "--";
                return slopevalue;
            }
            // A wrapped span goes to the anticlockwise routine together with the cycle bounds. A
            // forward span uses the plain slope.
            if (start > stop)
            {
                slopevalue = slopeCalculation.calculateSlopeAntiClockWise(aCurWfm, aVolWfm, start, stop, startIndex, stopIndex);

            }
            else
            {
                slopevalue = slopeCalculation.calculateSlope(aCurWfm, aVolWfm, start, stop);
			}

            // Outside CGS units the slope is divided by this constant and made positive. In CGS
            // units it is kept as returned, sign included.
            if (!(coreInterface.CoreSaturationmagneticPropertyMagneticPropertyUnits.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_CGS_UNITS)))
            {
                slopevalue = System.Math.Abs(slopevalue / 1.2571428571428571e-06);
            }
            resultStringArray[7] = (slopevalue != 0.0?nsf.stringForValue(slopevalue):"0.0");
            return slopevalue;
        }

        /// <summary>
        /// For each cycle between consecutive peakIndexArray entries, the voltage is integrated
        /// into flux and an offset correction (bfactor) is added. Both waveforms are then rewritten
        /// in place as B and H, each cycle scaled to its own MAX_DLS span. Needs numberOfCycles+1
        /// valid peak indices, which findingCompleteCycles provides. The last sample of each cycle
        /// but the last is restored afterwards, because it is also the first sample of the next cycle.
        /// </summary>
        private void  calculateBH()
        {
            // volvalue holds each cycle's [scale, offset] for the integrated voltage: first as
            // returned by the integration, then replaced by the rescale from
            // offsetRemovalForSelectedData.
            double[][] volvalue = new double[numberOfCycles][];
            for (int i = 0; i < numberOfCycles; i++)
            {
                volvalue[i] = new double[2];
            }
            double factor = 0;
            double[] bfactor = new double[numberOfCycles];
            double[] hfactor = new double[numberOfCycles];
            // The per-cycle arrays are reallocated for the current numberOfCycles on every run, so
            // no entries from earlier runs remain.
            cycleBmaxValue = new double[numberOfCycles];
            hScaleOffset = new double[numberOfCycles][];
            for (int i = 0; i < numberOfCycles; i++)
            {
                hScaleOffset[i] = new double[2];
            }
            bScaleOffset = new double[numberOfCycles][];
            for (int i = 0; i < numberOfCycles; i++)
            {
                bScaleOffset[i] = new double[2];
            }

            bool isFullRecord = true;
            double NUMBEROFTURNS = coreInterface.CoreSaturationmagneticPropertyNumberofTurns;
            string phyunit = coreInterface.CoreSaturationmagneticPropertyMagneticPropertyUnits;
            double CROSS_SEC_AREA, MAG_PATH_LEN;
            // In CGS units the configured area and length are scaled by 0.0001 and 0.01 before
            // use, so an area of 2 becomes 0.0002 and a length of 5 becomes 0.05. Later CGS steps
            // multiply B by DOUBLE_10000 and H by a further constant.
            if (coreInterface.CoreSaturationmagneticPropertyMagneticPropertyUnits.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_CGS_UNITS))
            {
                CROSS_SEC_AREA = coreInterface.CoreSaturationmagneticPropertyCGSXsectionArea;
                MAG_PATH_LEN = coreInterface.CoreSaturationmagneticPropertyCGSMagneticLength;
                CROSS_SEC_AREA = CROSS_SEC_AREA * 0.0001;
                MAG_PATH_LEN = MAG_PATH_LEN * 0.01;
            }
            else
            {
                CROSS_SEC_AREA = coreInterface.CoreSaturationmagneticPropertySIXsectionArea;
                MAG_PATH_LEN = coreInterface.CoreSaturationmagneticPropertySIMagneticLength;
            }
            // Np_DLS divides integrated voltage to give B, and Np_l multiplies current to give H.
            // With 10 turns, area 0.0002 and length 0.05, Np_DLS = 0.002 and Np_l = 200. An
            // integrated value of 0.001 then becomes B = 0.5, and a current of 0.5 becomes H =
            // 100.
            double Np_DLS = (NUMBEROFTURNS * CROSS_SEC_AREA);
            double Np_l = NUMBEROFTURNS / MAG_PATH_LEN;

            string seldSource = aCommonInterface.CommonConfigCurrentSource;
            string refSource = aCommonInterface.CommonConfigVoltageSource;
            string edgeSrc = coreInterface.CoreSaturationmagneticPropertyEdgeSource;

            short volue = 0, curvalue = 0;
            int temp4SantyCheck = 0;

            for (int cycleIndex = 0; cycleIndex < numberOfCycles; cycleIndex++)
            {

                // A cycle shorter than 3 samples stops the run with E551 before any of its samples
                // are rewritten.
                checkForTenSamplesBtwEdges(peakIndexArray[cycleIndex], peakIndexArray[cycleIndex + 1]);

                // The codes at the next peak are read here, before offsetRemovalForSelectedData
                // rewrites voltage samples through that peak inclusive.
                volue = aVolWfm.getData()[peakIndexArray[cycleIndex + 1]];
                curvalue = aCurWfm.getData()[peakIndexArray[cycleIndex + 1]];

                // Integrates the cycle's voltage. The returned pair is the scale and offset that
                // decode the integrated samples.
                double[] temp = areaCalculation.performContinuousIntegration(aVolWfm, peakIndexArray[cycleIndex], peakIndexArray[cycleIndex + 1]);
                volvalue[cycleIndex][0] = temp[0];
                volvalue[cycleIndex][1] = temp[1];

                temp = offsetRemovalForSelectedData(aVolWfm, peakIndexArray[cycleIndex], peakIndexArray[cycleIndex + 1], volvalue[cycleIndex][0], volvalue[cycleIndex][1]);
                volvalue[cycleIndex][0] = temp[0];
                volvalue[cycleIndex][1] = temp[1];

                // When the current is also the edge source, the offset factor is the larger of the
                // slopes over the current's fall part and rise part. Otherwise it is the slope
                // over the whole cycle.
                if (seldSource.Equals(edgeSrc))
                {
                    double hystval = 10, m1 = 0, m2 = 0, peakVal, minVal, diffVal, tempMax, topLevel, midLevel, bottomLevel;
					statisticsCalculation.calculateAvg(aCurWfm, peakIndexArray[cycleIndex], peakIndexArray[cycleIndex + 1]);
                    peakVal = statisticsCalculation.MaxValue;
                    minVal = statisticsCalculation.MinValue;
                    diffVal = peakVal - minVal;
                    // temp4SantyCheck is local, so each calculateBH run restarts maxRippleCurrent
                    // at its first cycle and keeps the largest max-minus-min after that.
                    if (temp4SantyCheck == 0)
                    {
                        maxRippleCurrent = diffVal;
                        temp4SantyCheck = 1;
                    }
                    else
                    {
                        temp4SantyCheck = 1;
                        if (maxRippleCurrent < diffVal)
                        {
                            maxRippleCurrent = diffVal;
                        }
                    }
                    // Levels come from the cycle's current range: mid at 50% and a band of ±10%
                    // around it. With min 0.2 and max 1.2: diff 1, mid 0.7, bottom 0.6, top 0.8.
                    // hystval then becomes diff/10 = 0.1 for the edge search.
                    tempMax = minVal + (50 * diffVal) / 100;
                    midLevel = tempMax;
                    bottomLevel = tempMax - ((hystval * diffVal) / 100);
                    topLevel = tempMax + ((hystval * diffVal) / 100);
                    hystval = diffVal / 10;
                    // The edge search covers this cycle only. Its indices are relative to the
                    // cycle's first sample, so peakIndexArray[cycleIndex] is added to them below.
                    findEdgesForCycle(aCurWfm, cycleIndex, hystval, midLevel, seldSource, true, aCurWfm.VerticalScale, aCurWfm.VerticalOffset);
                    if (edgeBufSizeOne >= 2)
                    {
                        // When slopeStateFirst is 1, the first edge feeds the rise search (m1) and
                        // the second feeds the fall search (m2); otherwise the roles swap. Fewer
                        // than 2 edges throws E552.
                        if (slopeStateFirst == 1)
                        {
                            m1 = edgeIndexBuf[0] + peakIndexArray[cycleIndex];
                            m2 = edgeIndexBuf[1] + peakIndexArray[cycleIndex];
                        }
                        else
                        {
                            m1 = edgeIndexBuf[1] + peakIndexArray[cycleIndex];
                            m2 = edgeIndexBuf[0] + peakIndexArray[cycleIndex];
                        }
                    }
                    else
                    {
                        throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E552");
                    }
                    //current fall 
                    findStartStopIndicesForFall(peakIndexArray[cycleIndex], peakIndexArray[cycleIndex + 1], (int) m2, bottomLevel, topLevel);

                    //current rising
                    findStartStopIndicesForRise(peakIndexArray[cycleIndex], peakIndexArray[cycleIndex + 1], (int) m1, bottomLevel, topLevel);

                    if (tempFallCurrentStopIndex - tempFallCurrentStartIndex < 3)
                    {
                        throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E552");
                    }

                    double fallCurrent = slopeCalculation.calculateSlope(aCurWfm, aVolWfm, tempFallCurrentStartIndex, tempFallCurrentStopIndex, volvalue[cycleIndex][0], volvalue[cycleIndex][1]);

                    if (tempRiseCurrentStopIndex - tempRiseCurrentStartIndex < 3)
                    {
                        throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E552");
                    }

                    double riseCurrent = slopeCalculation.calculateSlope(aCurWfm, aVolWfm, tempRiseCurrentStartIndex, tempRiseCurrentStopIndex, volvalue[cycleIndex][0], volvalue[cycleIndex][1]);

                    // factor is the larger of the two slope results.
                    if (fallCurrent > riseCurrent)
                    {
                        factor = fallCurrent;
                    }
                    else
                    {
                        factor = riseCurrent;
                    }

                }

                else
                {
                    if (peakIndexArray[cycleIndex + 1] - peakIndexArray[cycleIndex] < 3)
                    {
                        throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E552");
                    }

                    // Whole-cycle slope, computed with the rescaled integration's scale and
                    // offset.
                    factor = slopeCalculation.calculateSlope(aCurWfm, aVolWfm, peakIndexArray[cycleIndex], peakIndexArray[cycleIndex + 1], volvalue[cycleIndex][0], volvalue[cycleIndex][1]);
                }


                double startdata = 0.0;
                double enddata = 0.0;
                statisticsCalculation.calculateAvg(aCurWfm, peakIndexArray[cycleIndex], peakIndexArray[cycleIndex + 1]);
                double curMaxVal = statisticsCalculation.MaxValue;
                double curMinVal = statisticsCalculation.MinValue;
                double curDiffVal = curMaxVal - curMinVal;
                if (temp4SantyCheck == 0)
                {
                    maxRippleCurrent = curDiffVal;
                    temp4SantyCheck = 1;
                }
                else
                {
                    temp4SantyCheck = 1;
                    if (maxRippleCurrent < curDiffVal)
                    {
                        maxRippleCurrent = curDiffVal;
                    }
                }

                // Average decoded current of the cycle. bfactor = factor·avgcur/Np_DLS is the B
                // offset added to every sample of the cycle, with an extra DOUBLE_10000 factor in
                // CGS units.
                double avgcur = statisticsCalculation.AvgData * aCurWfm.VerticalScale - aCurWfm.VerticalOffset;
                if (phyunit.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_CGS_UNITS))
                {
                    bfactor[cycleIndex] = factor * avgcur / Np_DLS * Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.DOUBLE_10000;
                }
                else
                {
                    bfactor[cycleIndex] = factor * avgcur / Np_DLS;
                }

                double maxFlux, minFlux, maxField;
                double minField = 0.0;
                // A first pass decodes every sample of the cycle to B and H in the chosen unit
                // system to find their extremes. The second pass below re-encodes the samples with
                // those extremes.
                if (phyunit.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_SI_UNITS))
                {
                    // Max and min start at the cycle's first sample, not at a sentinel value.
                    maxFlux = (aVolWfm.data[peakIndexArray[cycleIndex]] * volvalue[cycleIndex][0] - volvalue[cycleIndex][1]) / Np_DLS + bfactor[cycleIndex];
                    minFlux = maxFlux;
                    maxField = (aCurWfm.data[peakIndexArray[cycleIndex]] * aCurWfm.VerticalScale - aCurWfm.VerticalOffset) * Np_l;
                    minField = maxField;
                    for (int j = peakIndexArray[cycleIndex]; j <= peakIndexArray[cycleIndex + 1]; j++)
                    {
                        startdata = (aVolWfm.data[j] * volvalue[cycleIndex][0] - volvalue[cycleIndex][1]) / Np_DLS;
                        startdata = startdata + bfactor[cycleIndex];
                        if (startdata > maxFlux)
                        {
                            maxFlux = startdata;
                        }
                        if (startdata < minFlux)
                        {
                            minFlux = startdata;
                        }
                        enddata = (aCurWfm.data[j] * aCurWfm.VerticalScale - aCurWfm.VerticalOffset) * Np_l;
                        if (enddata > maxField)
                        {
                            maxField = enddata;
                        }
                        if (enddata < minField)
                        {
                            minField = enddata;
                        }
                    }
                }
                else
                {
                    maxFlux = (aVolWfm.data[peakIndexArray[cycleIndex]] * volvalue[cycleIndex][0] - volvalue[cycleIndex][1]) / Np_DLS * Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.DOUBLE_10000 + bfactor[cycleIndex];
                    minFlux = maxFlux;
                    maxField = (aCurWfm.data[peakIndexArray[cycleIndex]] * aCurWfm.VerticalScale - aCurWfm.VerticalOffset) * Np_l * 0.012571428571428572;
                    minField = maxField;
                    for (int j = peakIndexArray[cycleIndex]; j <= peakIndexArray[cycleIndex + 1]; j++)
                    {
                        startdata = (aVolWfm.data[j] * volvalue[cycleIndex][0] - volvalue[cycleIndex][1]) / Np_DLS * Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.DOUBLE_10000;
                        startdata = startdata + bfactor[cycleIndex];
                        if (startdata > maxFlux)
                        {
                            maxFlux = startdata;
                        }
                        if (startdata < minFlux)
                        {
                            minFlux = startdata;
                        }
                        enddata = (aCurWfm.data[j] * aCurWfm.VerticalScale - aCurWfm.VerticalOffset) * Np_l * 0.012571428571428572;
                        if (enddata > maxField)
                        {
                            maxField = enddata;
                        }
                        if (enddata < minField)
                        {
                            minField = enddata;
                        }
                    }
                }
                // The scale spreads the cycle's min to max over MAX_DLS codes, and the offset
                // centres it. B from -0.4 to 0.6 gives scale 1/38400 and offset -0.1, so 0.6
                // encodes to 0.5·38400 = 19200. A zero span would divide by zero below, so E553 is
                // thrown first.
                bScaleOffset[cycleIndex][0] = (maxFlux - minFlux) / MAX_DLS;
                bScaleOffset[cycleIndex][1] = -(maxFlux + minFlux) / 2;
                hScaleOffset[cycleIndex][0] = (maxField - minField) / MAX_DLS;
                hScaleOffset[cycleIndex][1] = -(maxField + minField) / 2;
                if (bScaleOffset[cycleIndex][0] == 0 || hScaleOffset[cycleIndex][0] == 0)
                {
                    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E553");
                }
                if (phyunit.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_SI_UNITS))
                {
                    // Second pass: each sample is decoded with the integration and field factors
                    // and re-encoded with this cycle's own scale and offset, overwriting the raw
                    // codes.
                    for (int i = peakIndexArray[cycleIndex]; i <= peakIndexArray[cycleIndex + 1]; i++)
                    {
                        startdata = (aVolWfm.data[i] * volvalue[cycleIndex][0] - volvalue[cycleIndex][1]) / Np_DLS;
                        startdata += bfactor[cycleIndex];
                        aVolWfm.data[i] = (short) ((startdata + bScaleOffset[cycleIndex][1]) / bScaleOffset[cycleIndex][0]);
                        startdata = (aCurWfm.data[i] * aCurWfm.VerticalScale - aCurWfm.VerticalOffset) * Np_l;
                        aCurWfm.data[i] = (short) ((startdata + hScaleOffset[cycleIndex][1]) / hScaleOffset[cycleIndex][0]);
                    }
                }
                else
                {
                    for (int i = peakIndexArray[cycleIndex]; i <= peakIndexArray[cycleIndex + 1]; i++)
                    {
                        startdata = (aVolWfm.data[i] * volvalue[cycleIndex][0] - volvalue[cycleIndex][1]) / Np_DLS * Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.DOUBLE_10000;
                        startdata += bfactor[cycleIndex];
                        aVolWfm.data[i] = (short) ((startdata + bScaleOffset[cycleIndex][1]) / bScaleOffset[cycleIndex][0]);
                        startdata = (aCurWfm.data[i] * aCurWfm.VerticalScale - aCurWfm.VerticalOffset) * Np_l * 0.012571428571428572;
                        aCurWfm.data[i] = (short) ((startdata + hScaleOffset[cycleIndex][1]) / hScaleOffset[cycleIndex][0]);
                    }
                }

                // Max B of the re-encoded cycle, decoded with the same pair, used by
                // findZeroCrossing to choose its cycle.
                statisticsCalculation.calculateAvg(aVolWfm, peakIndexArray[cycleIndex], peakIndexArray[cycleIndex + 1], bScaleOffset[cycleIndex][0], bScaleOffset[cycleIndex][1]);
                cycleBmaxValue[cycleIndex] = statisticsCalculation.MaxValue;
                if (cycleIndex + 1 < numberOfCycles)
                {
                    aVolWfm.data[peakIndexArray[cycleIndex + 1]] = volue;
                    aCurWfm.data[peakIndexArray[cycleIndex + 1]] = curvalue;
                }
            }
            // Runs after every cycle has its scale and offset, because it decodes the chosen cycle
            // with them.
            findZeroCrossing();
        }

        /// <summary>
        /// Throws E551 when the two bounds are fewer than 3 samples apart, for example peaks at 100
        /// and 102.
        /// </summary>
        public virtual void  checkForTenSamplesBtwEdges(int startarrayindex, int stoparrayindex)
        {
            if ((stoparrayindex - startarrayindex) < 3)
            {
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E551");
            }
        }

        /// <summary>
        /// Tells whether the scope is still set up as it was when savetriggerControls ran. For
        /// non-reference sources, the trigger source, the record length of secSource, the
        /// horizontal position and the trigger level must all match exactly. With cursor gating on,
        /// both gate percentages must also equal the chunking module's import percentages. For
        /// reference sources only the cursor check applies, and without gating the result is true.
        /// </summary>
        public virtual bool checkTrigger(string secSource)
        {
            BeltaraGpibInstrSystem aDevice = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.getGpibDevice();
            Zalrotor.Scope.Applications.PWR.PWR2App theApp = PWR.PWR2App.Application;
            Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface aWfmChunkingModuleInterface = theApp.WfmChunkModule;
            string importsourcetype = PWR.PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
            double startpercentvalue = this.cursorstart;
            double stoppercentvalue = this.cursorstop;
            double temppercent = 0;

            //to handle both source cursor positions to rear sample properly
            bool cursorenabled = coreInterface.CoreSaturationmagneticPropertyCursorGatingEnabled; ;

            // The two vertical bars may be in either order, so they are swapped into ascending
            // order.
            if (cursorenabled)
            {
                startpercentvalue = m_objCursorProxy.VbarsPosition1AsPercent;
                stoppercentvalue = m_objCursorProxy.VbarsPosition2AsPercent;

                if (startpercentvalue > stoppercentvalue)
                {
                    temppercent = startpercentvalue;
                    startpercentvalue = stoppercentvalue;
                    stoppercentvalue = temppercent;
                }
            }

            if (!(importsourcetype.ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_REF.ToUpper())))
            {
                // Horizontal position, compared below with triggerPosition.
                double tempholdOffset = m_objHorizProxy.Position;

                string tempholdTriggerLevel = aDevice.getReplyForQuery("TRIGGER:MAIN:LEVEL?");
                // Double.Parse uses the invariant culture, the instrument's decimal format.
                double currenttriggerLevel = System.Double.Parse(tempholdTriggerLevel, System.Globalization.CultureInfo.InvariantCulture);

                // Each mismatch returns false at once, and the later checks are skipped.
                String currenttriggerSource = TriggerSource.ToUpper();

                bool source_check = false;
                if (!currenttriggerSource.ToUpper().Equals(triggersource.ToUpper()))
                {
                    return (source_check);
                }

                int currentTotalSamples = aWfmChunkingModuleInterface.getRecordLength(secSource);
                // The record length of the secondary source is compared with the one saved for the
                // voltage source. The int and the double compare as numbers.
                if (currentTotalSamples != recordlength)
                {
                    return (source_check);
                }


                // This is exact equality on doubles, so any change of horizontal position or
                // trigger level, however small, fails the check.
                if (!((tempholdOffset - triggerPosition == 0) && (currenttriggerLevel - triggerLevel == 0)))
                {
                    return (source_check);
                }
                source_check = true;
                if (cursorenabled)
                {
                    // Both the start and the stop are compared after swapping.
                    if (startpercentvalue == aWfmChunkingModuleInterface.getCURSOR_WFM_IMPORT_START_PERCENTAGE() && (stoppercentvalue == aWfmChunkingModuleInterface.getCURSOR_WFM_IMPORT_STOP_PERCENTAGE()))
                    {
                        source_check = true;
                    }
                    else
                    {
                        source_check = false;
                    }
                }
                return (source_check);

            }
            else
            {
                if (cursorenabled)
                {
                    if (startpercentvalue == aWfmChunkingModuleInterface.getCURSOR_WFM_IMPORT_START_PERCENTAGE() && (stoppercentvalue == aWfmChunkingModuleInterface.getCURSOR_WFM_IMPORT_STOP_PERCENTAGE()))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Before the record-wide edge search, checks that the edge source passes fully through the
        /// reference band, and throws E252 if it does not. The min and max come from immediate
        /// measurements on edgeSource.
        /// </summary>
        private void  checkVoltageLevels()
        {
            string refUnits = coreInterface.CoreSaturationmagneticPropertyRefUnits;

            string voltsource = aCommonInterface.CommonConfigVoltageSource;

            m_objMeasProxy.ImmediateSource1 = edgeSource;
            m_objMeasProxy.ImmediateType = "MINIMUM";
            double minVal = m_objMeasProxy.ImmediateValue;

            m_objMeasProxy.ImmediateType = "MAXIMUM";
            double maxVal = m_objMeasProxy.ImmediateValue;

            double holdOff, topLevel, bottomLevel;
            int errorcode = 0;

            double aHyster = coreInterface.CoreSaturationmagneticPropertyAbsoluteHysterisis;
            double ReflevelVal = coreInterface.CoreSaturationmagneticPropertyAbsoluteRefLevel;

            if (refUnits.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_ABSOLUTE))
            {
                // holdOff and topLevel are the band edges, centred on ReflevelVal and aHyster
                // wide. Example: ReflevelVal=1 and aHyster=0.2 give a band of 0.9-1.1.
                holdOff = ReflevelVal - aHyster / 2;
                // Traced for a 0.9-1.1 band, these cases set errorcode: max 0.8 (never reaches the
                // band), min 1.2 (stays above it), max 1.5 with min 1.0 (falls only into the
                // band), and max 1.0 with min 0.5 (rises only into the band). Max 1.5 with min 0.5
                // passes.
                topLevel = ReflevelVal + aHyster / 2;
                if (maxVal < holdOff)
                {
                    errorcode = 1;
                }
                //check only for hysterisis
                else if (minVal > topLevel)
                {
                    errorcode = 1;
                }
                //check for both
                if (maxVal > topLevel)
                {
                    if (minVal < topLevel && minVal > holdOff)
                    {
                        errorcode = 1;
                    }
                }
                else if (maxVal > holdOff && maxVal < topLevel)
                {
                    if (minVal < holdOff)
                    {
                        errorcode = 1;
                    }
                    else if (minVal < topLevel && minVal > holdOff)
                    {
                        errorcode = 1;
                    }
                }
            }
            else
            {
                // In relative units only the top of the band is checked. A reference of 95 with
                // hysteresis 12 gives 101, which is above 100, so E488 is thrown.
                double tmpRef = coreInterface.CoreSaturationmagneticPropertyRefLevel + (coreInterface.CoreSaturationmagneticPropertyHysterisis / 2);
                if (tmpRef > 100)
                    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E488");
            }
            if (errorcode == 1)
            {
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E252");
            }
        }

        private void  computeHysteresisLoss()
        {
            float[] xValues = null;
            float[] yValues = null;
            int frequenciesMax = 22;
            double scaleFactor = System.Math.Sqrt((double) 2);
            double[] amplV = new double[frequenciesMax];
            double[] phaseV = new double[frequenciesMax];
            double[] amplI = new double[frequenciesMax];
            double[] phaseI = new double[frequenciesMax];
            double fundFreq = 0;
            double hysPow = 0;
            int usedMax = 0;
            int voltReclen = aVolWfm.Length;
            int xValuesReclen = voltReclen / 2;
            double xStep = 1.0 / (voltReclen * aVolWfm.HorizontalScale);
            beltara.dso.spectral.meas.WindowSelector windowSelector = Zalrotor.Scope.Applications.PWR.util.FftHandler.getFftHandler().WindowSelector;

            beltara.dso.spectral.meas.FftZeroFillMixedRadix fftZeroFill = Zalrotor.Scope.Applications.PWR.util.FftHandler.getFftHandler().FftZeroFillMixedRadix;

            fftZeroFill.setFftLength(voltReclen);

            fftZeroFill.execute(aVolWfm, windowSelector);
            yValues = fftZeroFill.getImagX();
            xValues = fftZeroFill.getRealX();
            double mag = 0.0;
            double maxAmplitude = System.Math.Sqrt((double) (xValues[1] * xValues[1] + yValues[1] * yValues[1]));
            int indexMax = 1;
            for (int i = 2; i <= xValuesReclen; i++)
            {
                mag = System.Math.Sqrt((double) (xValues[i] * xValues[i] + yValues[i] * yValues[i]));
                if (mag > maxAmplitude)
                {
                    maxAmplitude = mag;
                    indexMax = i;
                }
            }

            fundFreq = indexMax * xStep;

            int basePoint;
            for (int i = 0; i < frequenciesMax; i++)
            {
                basePoint = (int) ((fundFreq * (i + 1)) / xStep);
                if (basePoint > xValuesReclen)
                {
                    break;
                }
                amplV[i] = System.Math.Sqrt((double) (xValues[basePoint] * xValues[basePoint] + yValues[basePoint] * yValues[basePoint])) * scaleFactor;
                phaseV[i] = System.Math.Atan2((double) xValues[basePoint], (double) yValues[basePoint]);

                usedMax = i + 1;
            }

            fftZeroFill.execute(aCurWfm, windowSelector);
            for (int i = 0; i < usedMax; i++)
            {
                basePoint = (int) ((fundFreq * (i + 1)) / xStep);
                amplI[i] = System.Math.Sqrt((double) (xValues[basePoint] * xValues[basePoint] + yValues[basePoint] * yValues[basePoint])) * scaleFactor;
                phaseI[i] = System.Math.Atan2((double) xValues[basePoint], (double) yValues[basePoint]);
            }

            for (int i = 0; i < usedMax; i++)
            {
                hysPow += amplV[i] * amplI[i] * System.Math.Cos(phaseV[i] - phaseI[i]);
            }
            hystLossFft = hysPow;

        }

        /// <summary>
        /// Cursor-gated import of voltage, current and, when it is a separate channel, the edge
        /// source, ending with the record-wide edge search. The checks run in this order: channel
        /// present (E111), not a preview for live sources (E102), gated record length not above the
        /// application maximum (E104), and at least 2 samples (E493).
        /// </summary>
        private void  cursorBasedImportforVoltageandCurrent()
        {

            Zalrotor.Scope.Applications.PWR.PWR2App theApp = PWR.PWR2App.Application;
            Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface aWfmChunkingModuleInterface = theApp.WfmChunkModule;
            Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface configInterface = PWR.PWR2App.Application.DataController.CommonInputsConfigInterface;

            string importsourcetype = configInterface.CommonConfigSourceType;
            int recordlength = 0;
            Zalrotor.Scope.Applications.PWR.wfm.WfmController aWfmController = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController;

            string voltsource = configInterface.CommonConfigVoltageSource;
            string CurrentSource = configInterface.CommonConfigCurrentSource;

            bool edgecalculationneeded = false;

            aWfmChunkingModuleInterface.invokeCursorforimport(configInterface.CommonConfigVoltageSource);


            if (importsourcetype.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_REF))
            {
                Zalrotor.Scope.Applications.PWR.PWR2App.Application.CommonControl.stopAcquisitionforReferenceWaveform();
            }


            if (!Zalrotor.Scope.Applications.PWR.PWR2App.Application.CommonControl.isChannelAvailable(voltsource))
            {
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E111");
            }


            if (!importsourcetype.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_REF))
            {
                if (Zalrotor.Scope.Applications.PWR.PWR2App.Application.CommonControl.isPreview(voltsource))
                {
                    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E102");
                }
            }

            if (!PWR.PWR2App.Application.InStressMode)
            {
                // The confirmation message appears only before the first results, and never in
                // stress mode.
                if (isFirstTime)
                {
                    ShowCursorConfirmerMessage();
                }
            }

            aWfmChunkingModuleInterface.setCursorRangeforWfmImport();

            // Scope measurement gating is switched off and vertical-bar cursors are selected,
            // while the chunking module is told to gate by cursor itself.
            m_objMeasProxy.GatingState = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.CURSOR_GATING_STATE_OFF;

            m_objCursorProxy.Function = Zalrotor.Scope.Applications.PWR.interfaces.cam.CAMConstants_Fields.CURSOR_TYPE_VBARS;
            aWfmChunkingModuleInterface.CursorGatingRequired = true;

            recordlength = aWfmChunkingModuleInterface.getGatedRecordlength(voltsource);

            if (recordlength > Zalrotor.Scope.Applications.PWR.PWR2App.Application.ApplicationInpts.getMaxRecordlength())
            {
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E104");
            }

            if (recordlength < 2)
            {
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E493");
            }

            // An edge source that is neither the voltage nor the current is imported first into
            // SourceOne and searched at once, before SourceOne is switched to the voltage source
            // below. The flag then stops a second search at the end.
            if (!(edgeSource.ToUpper().Equals(voltsource.ToUpper()) || edgeSource.ToUpper().Equals(CurrentSource.ToUpper())))
            {
                try
                {
                    aWfmController.SourceOne = edgeSource;
                    aWfmController.processOne(edgeSource, aWfmChunkingModuleInterface.getCURSOR_WFM_IMPORT_START_PERCENTAGE(), aWfmChunkingModuleInterface.getCURSOR_WFM_IMPORT_STOP_PERCENTAGE());
                }
                catch (Zalrotor.Scope.Applications.PWR.util.ErrorException anErr)
                {
                    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E102");
                }
                edgeWfm = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.SourceOneWfm;
                edgecalculationneeded = true;
                edgeCalculationForCycles();
            }

            try
            {
                aWfmController.SourceOne = configInterface.CommonConfigVoltageSource;
                aWfmController.SourceTwo = configInterface.CommonConfigCurrentSource;
                aWfmController.processOne(configInterface.CommonConfigVoltageSource, aWfmChunkingModuleInterface.getCURSOR_WFM_IMPORT_START_PERCENTAGE(), aWfmChunkingModuleInterface.getCURSOR_WFM_IMPORT_STOP_PERCENTAGE());
                aWfmController.processTwo(configInterface.CommonConfigCurrentSource, aWfmChunkingModuleInterface.getCURSOR_WFM_IMPORT_START_PERCENTAGE(), aWfmChunkingModuleInterface.getCURSOR_WFM_IMPORT_STOP_PERCENTAGE());
            }
            catch (Zalrotor.Scope.Applications.PWR.util.ErrorException anErr)
            {
                //"ACQ_HISTORY_ACQUISITION_DATA_NOT_PRESENT"
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E102");
            }
            // edgeWfm is pointed at SourceOneWfm when the edge source is the voltage channel. Any
            // other edge source points it at SourceTwoWfm.
            if (edgeSource.ToUpper().Equals(voltsource.ToUpper()))
            {
                edgeWfm = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.SourceOneWfm;
            }
            else
            {
                edgeWfm = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.SourceTwoWfm;
            }

            if (!edgecalculationneeded)
            {
                edgeCalculationForCycles();
            }

        }

        /// <summary>
        /// Runs only for live sources with magnetizing-waveform export enabled. It hides the
        /// destination, exports the current waveform to it, waits until the scope is not busy, and
        /// shows the destination again. A failed export or wait clears the device and throws E107.
        /// </summary>
        private void  exportMagnetizigCurrent(beltara.api.tds.waveform.StaticAllocatedShortWaveform aCurwfm, string destination)
        {
            Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface commonConfigInterface = PWR.PWR2App.Application.DataController.CommonInputsConfigInterface;
            coreInterface = PWR.PWR2App.Application.DataController.CoreSaturationConfigInterface;

            if ((commonConfigInterface.CommonConfigSourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE)) && coreInterface.CoreSaturationmagnecticPropertyMWEnabled)

            {
                string voltagesource = commonConfigInterface.CommonConfigVoltageSource;
                m_objVerProxy.setSelectedStateForWaveform(destination, "OFF");
                bool cursorenabled = coreInterface.CoreSaturationmagneticPropertyCursorGatingEnabled;
                int divisionDefined = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.calculateNumberOfDivision(voltagesource);
                int inputsMaximumRecordLength = aCurwfm.getMaximumSize();

                int wfmRecordLength = aCurwfm.Length;
                int validSampleCntIn8Div = 0;
                int validSampleCntUIS = 0;
                int nPts = 0;
                // The header offset is negated for the export and negated back at the end of the
                // block.
                aCurwfm.VerticalOffset = -aCurwfm.VerticalOffset;
                if (cursorenabled)
                {
                    nPts = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmChunkModule.getGatingStartIndex(voltagesource);
                }
                else
                {
                    nPts = 0;
                }

                int recordLen = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmChunkModule.getRecordLength(voltagesource);

                // The device timeout is saved here and written back after the export.
                int temp = myDevice.Timeout;

                if (divisionDefined == 8)
                {
                    validSampleCntIn8Div = (int) ((10.0 * recordLen) / 8.0);
                }

                try
                {
                    if (divisionDefined == 8)
                    {
                        validSampleCntUIS = nPts + (validSampleCntIn8Div - recordLen) / 2;
                        Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.ExportWaveform(aCurwfm, destination);
                    }
                    else
                    {
                        Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.ExportWaveform(aCurwfm, destination);
                    }
                }
                catch (System.Exception e)
                {
                    myDevice.devClear();
                    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E107");
                }

                try
                {
                    Zalrotor.Scope.Applications.PWR.PWR2App.Application.CommonControl.waitOnbusy();
                }
                catch (System.Exception e)
                {
                    myDevice.devClear();
                    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E107");
                }
                m_objVerProxy.setSelectedStateForWaveform(destination, Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.ON);

                myDevice.Timeout = temp;
                aCurwfm.VerticalOffset = -aCurwfm.VerticalOffset;
            }
        }

        public virtual void exportWaveform(beltara.api.tds.waveform.StaticAllocatedShortWaveform aCurwfm, int start, int fullLength, string destination)
        {
            beltara.api.tds.waveform.ScopeWaveformExporter aExporter = new beltara.api.tds.waveform.ScopeWaveformExporter(aCurwfm, destination);
            try
            {
            }
            catch (beltara.api.tds.waveform.WaveformExportException e)
            {
                System.Console.Error.WriteLine("ResultProfiler>>exportWaveform failed!");
            }
        }

        /// <summary>
        /// Runs the record-wide edge search on edgeWfm, which the caller must set first. It
        /// validates the voltage levels and clears earlier results. It then configures the WAM
        /// construction interface with the reference level and hysteresis, either in absolute units
        /// or in the relative units, for both slopes and with edge indices requested.
        /// </summary>
        private void  edgeCalculationForCycles()
        {
            checkVoltageLevels();
            firstEdgeType = (sbyte) (wamConstants.RISE_SLOPE);
            numberOfedges = 1;
            //doing edge calculation
            string seldSource = aCommonInterface.CommonConfigCurrentSource;
            string refSource = aCommonInterface.CommonConfigVoltageSource;

            resetValues();

            coreInterface = PWR.PWR2App.Application.DataController.CoreSaturationConfigInterface;

            string refUnits = coreInterface.CoreSaturationmagneticPropertyRefUnits;

            sbyte slopeState;

            sbyte thisSource = 0;

            thisSource = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WamController.getWamChannelSourcebyte(edgeSource);

            // Clears the channel's carry-over flag and resets the WAM controllers and the result
            // interface before this search.
            beltara.apps.dso.algo.wam.util.WfmChunkInfo.getWfmChunkInfo(thisSource).CarryoverFlag = false;
            beltara.apps.dso.algo.wam.WAMController.resetAll();
            aResultInterface.resetForChunk();
            aConstInterface.Waveform = edgeWfm;

            if (refUnits.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_ABSOLUTE))
            {
                aConstInterface.isHysteresisInVolt(true);
                aConstInterface.Hysteresis = (coreInterface.CoreSaturationmagneticPropertyAbsoluteHysterisis);
                aConstInterface.setRefLevel(coreInterface.CoreSaturationmagneticPropertyAbsoluteRefLevel);
            }
            else
            {
                aConstInterface.isHysteresisInVolt(false);
                aConstInterface.Hysteresis = (coreInterface.CoreSaturationmagneticPropertyHysterisis);
                aConstInterface.setRefLevel((double) (coreInterface.CoreSaturationmagneticPropertyRefLevel));
            }

            aConstInterface.setEdgeBuffer(edgeBuf);
            aConstInterface.EdgeIndexBuffer = edgeIndexBuf;
            aConstInterface.setChannel(thisSource);
            aConstInterface.isEdgeIndexrequired(true);
            slopeState = (sbyte) (wamConstants.BOTH_SLOPE);
            aConstInterface.setSlope(slopeState);
            try
            {
                beltara.apps.dso.algo.wam.WAMController.ExecuteWAMController.executeEdgeFinding();
                firstEdgeType = aResultInterface.FirstEdgeOneType;
                numberOfedges = aResultInterface.NumEdgesInBufferOne;
            }
            catch (System.Exception wamException)
            {
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E801");

            }
            // At least 4 edges are required. findingCompleteCycles computes (edges - k)/2 - 1
            // cycles with k up to 2, so 4 edges give at most 1 cycle and 3 edges give none.
            if (numberOfedges < 4)
            {
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E801");
            }

        }

        /// <summary>
        /// Runs the per-run computation on the waveforms imported in preExecute. The
        /// magnetizing-current export comes before any in-place rewriting, so it exports the
        /// current as imported and merged.
        /// </summary>
        public override void execute()
        {

            aVolWfm = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.SourceOneWfm;
            aCurWfm = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.SourceTwoWfm;
            coreInterface = PWR.PWR2App.Application.DataController.CoreSaturationConfigInterface;

            string exportdest = coreInterface.CoreSaturationmagneticPropertyMWMagCurrentDestn;

            exportMagnetizigCurrent(aCurWfm, exportdest);


            coreInterface = PWR.PWR2App.Application.DataController.CoreSaturationConfigInterface;

            // The cycle bounds must exist before the offset removal and the B/H conversion,
            // because both index peakIndexArray.
            findingCompleteCycles();

            bool tempbool = coreInterface.CoreSaturationmagneticPropertyPFCReqd;



            if (!tempbool)
            {
                // Without PFC mode, the voltage is re-centred on its mean over the whole
                // first-to-last-peak span before integration.
                offsetRemoval(peakIndexArray[0], peakIndexArray[numberOfCycles]);
            }

            calculateBH();
            plotDataConversion();


            pwrExecute();
        }

        /// <summary>
        /// Runs the WAM edge search on one cycle. It copies samples peakIndexArray[cycle] to
        /// peakIndexArray[cycle+1] into the chunking waveform with the given scale and offset and a
        /// horizontal offset of 0, then searches both slopes at refLevel with the given hysteresis.
        /// edgeIndexBuf then holds cycle-relative indices, edgeBufSizeOne their count and
        /// slopeStateFirst the first edge type. A preamble read error gives E110 and a search error
        /// gives E103.
        /// </summary>
        private void  findEdgesForCycle(beltara.api.tds.waveform.StaticAllocatedShortWaveform aWfm, int cycle, double hysteresis, double refLevel, string source, bool isHystVolts, double scale, double offset)
        {
            double holdOff = 0;
            double samplePeriod = 0;
            int start = cycle + 1;

            try
            {
                m_objWfmPreProxy.Source = (source);
                holdOff = m_objWfmPreProxy.getPt_off();
                samplePeriod = m_objWfmPreProxy.getXzero();
            }
            catch (System.Exception wpe)
            {
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E110");

            }

            beltara.api.tds.waveform.StaticAllocatedShortWaveform copyOfEdgeWfm = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.SourceChunkingWfm;
            // The cycle runs from its peak to the next one, both included.
            int length = peakIndexArray[start] - peakIndexArray[cycle] + 1;
            // A cycle from peak 1000 to peak 1499 needs 500 samples. A cycle longer than the
            // chunking buffer throws E106.
            if (length > copyOfEdgeWfm.getData().Length)
            {

                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E106");
            }
            copyOfEdgeWfm.Length = length;

            int ind = 0;
            for (int i = peakIndexArray[cycle]; i <= (peakIndexArray[start]); i++, ind++)
            {
                copyOfEdgeWfm.getData()[ind] = (short) (aWfm.getData()[i]);
            }
            double yOffset = 0;

            copyOfEdgeWfm.HorizontalOffset = (yOffset);
            copyOfEdgeWfm.HorizontalScale = (aWfm.HorizontalScale);
            copyOfEdgeWfm.VerticalOffset = (offset);
            copyOfEdgeWfm.VerticalScale = (scale);

            sbyte slopeState = (sbyte) (wamConstants.BOTH_SLOPE);
            sbyte thisSource = 0;
            thisSource = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WamController.getWamChannelSourcebyte(source);
            beltara.apps.dso.algo.wam.util.WfmChunkInfo.getWfmChunkInfo(thisSource).CarryoverFlag = false;
            beltara.apps.dso.algo.wam.WAMController.resetAll();
            aConstInterface.setChannel(thisSource);
            aConstInterface.Waveform = copyOfEdgeWfm;

            aConstInterface.setEdgeBuffer(edgeBuf);
            aConstInterface.EdgeIndexBuffer = edgeIndexBuf;
            aConstInterface.isEdgeIndexrequired(true);

            aConstInterface.setRefLevelID((sbyte) 7);
            aConstInterface.setRefLevel(refLevel);
            aConstInterface.isHysteresisInVolt(isHystVolts);
            aConstInterface.Hysteresis = hysteresis;
            aConstInterface.setSlope(slopeState);

            try
            {
                anExecInterface.executeEdgeFinding();

                edgeBufSizeOne = aResultInterface.NumEdgesInBufferOne;
            }
            catch (System.Exception wamException)
            {
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E103");

            }

            try
            {
                slopeStateFirst = beltara.apps.dso.algo.wam.WAMController.ResultWAMController.FirstEdgeOneType;
            }
            catch (System.Exception tsE)
            {
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E103");

            }
        }

        /// <summary>
        /// Turns the record-wide edge list into cycle bounds. It skips k = 0, 1 or 2 leading edges,
        /// depending on the edge source, the first edge type and, for a voltage edge source
        /// starting on a fall, the parity of the edge count. It then sets numberOfCycles = (edges -
        /// k)/2 - 1, and zero cycles throws E554.
        /// </summary>
        private void  findingCompleteCycles()
        {
            int edgeNumbers, finalnumberofedges;
            Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface coreInterface = Zalrotor.Scope.Applications.PWR.PWR2App.Application.DataController.CoreSaturationConfigInterface;
            string edgeSrc = coreInterface.CoreSaturationmagneticPropertyEdgeSource;
            string currSource = aCommonInterface.CommonConfigCurrentSource;
            string voltSource = aCommonInterface.CommonConfigVoltageSource;
            int crossingstatus = 0;
            if (firstEdgeType == (sbyte) (wamConstants.RISE_SLOPE))
            {
                crossingstatus = (int) (wamConstants.RISE_SLOPE);
            }
            else
            {
                crossingstatus = (int) (wamConstants.FALL_SLOPE);
            }
            int remainvalue = numberOfedges % 2;
            if (remainvalue == 1)
            {
                remainvalue = 2;
            }
            else
            {
                remainvalue = 1;
            }

            // Traces: a current edge source whose first edge rises, with 9 edges, gives k 0 and
            // 9/2 - 1 = 3 cycles. A voltage edge source whose first edge falls gives k 2 and 7/2 -
            // 1 = 2 cycles with 9 edges (odd), and k 1 and 7/2 - 1 = 2 cycles with 8 edges.
            if (edgeSrc.Equals(currSource))
            {
                if (firstEdgeType == ((sbyte) (wamConstants.RISE_SLOPE)))
                {
                    edgeNumbers = 0;
                    finalnumberofedges = (numberOfedges - edgeNumbers) / 2;
                    numberOfCycles = finalnumberofedges - 1;
                    crossingstatus = 0;
                }
                else
                {
                    edgeNumbers = 1;
                    finalnumberofedges = (numberOfedges - edgeNumbers) / 2;
                    numberOfCycles = finalnumberofedges - 1;
                    crossingstatus = 1;
                }
            }
            else
            {
                if (firstEdgeType == ((sbyte) (wamConstants.RISE_SLOPE)))
                {
                    edgeNumbers = 1;
                    finalnumberofedges = (numberOfedges - edgeNumbers) / 2;
                    numberOfCycles = finalnumberofedges - 1;
                    crossingstatus = 0;
                }
                else
                {
                    if (remainvalue == 1)
                    {
                        edgeNumbers = 1;
                        finalnumberofedges = (numberOfedges - edgeNumbers) / 2;
                    }
                    else
                    {
                        edgeNumbers = 2;
                        finalnumberofedges = (numberOfedges - edgeNumbers) / 2;
                    }
                    numberOfCycles = finalnumberofedges - 1;
                    crossingstatus = 1;
                }
            }

            int crossingcount = 0;
            int count = 0;

            if (numberOfCycles == 0)
            {
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E554");
            }

            bool tempbool = coreInterface.CoreSaturationmagneticPropertyPFCReqd;
            // crossingstatus, 0 or 1, is where the peak search starts in the edge list. In the k =
            // 2 case it is still 1.
            int sindex = edgeIndexBuf[crossingstatus];

            if (!tempbool)
            {
                // Without PFC mode, each pair of edges (j, j+1), taken from crossingstatus in
                // steps of 2, gives one peak: the index of the largest current between the two
                // edges. Every pair after the first moves its left edge one sample right and
                // stores it back in edgeIndexBuf. With 9 edges starting at 0, j = 0, 2, 4, 6 gives
                // 4 peaks, which is numberOfCycles + 1 for 3 cycles.
                for (int j = crossingstatus; j < numberOfedges; j = j + 2)
                {
                    if ((j + 2) <= numberOfedges)
                    {
                        if (j != crossingstatus)
                        {
                            sindex = edgeIndexBuf[j];
                            edgeIndexBuf[j] = sindex + 1;
                        }
                        statisticsCalculation.calculateMax(aCurWfm, edgeIndexBuf[j], edgeIndexBuf[j + 1]);
                        peakIndexArray[count] = statisticsCalculation.MaxIndex;
                        count++;
                    }
                }

            }
            else
            {
                // In PFC mode the second edge of each pair is taken directly as the bound, with no
                // max search.
                for (int j = crossingstatus; j < numberOfedges; j = j + 2)
                {
                    peakIndexArray[count] = edgeIndexBuf[j+1];
                    count++;
                }

            }

        }

        private int findnearestzeroindex(beltara.api.tds.waveform.StaticAllocatedShortWaveform aWfm, double value, int start, int stop, double vertscale, double vertoffset)
        {
            if (stop < start)
            {
                //go left to see the median cross over
                double data = aWfm.getData()[start + 1] * vertscale - vertoffset;
                int hold = start;
                if (data >= 0)
                {
                    for (int j = start - 1; j > stop; j--)
                    {
                        data = aWfm.getData()[j] * vertscale - vertoffset;
                        if (value > data)
                        {
                            hold = j;
                            break;
                        }
                    }

                }
                else if (data <= 0)
                {
                    for (int j = start - 1; j > stop; j--)
                    {
                        data = aWfm.getData()[j] * vertscale - vertoffset;
                        if (value < data)
                        {
                            hold = j;
                            break;
                        }
                    }
                }
                return hold;
            }
            else
                return start;
        }

        /// <summary>
        /// Walks left from start toward stop (exclusive) to the first sample past value. For a fall
        /// that starts at or below 0, that is the first sample above value; for a rise that starts
        /// at or above 0, the first sample below it. It returns start when stop is not below start,
        /// when the start sample's sign does not fit the slope, or when no crossing is found.
        /// findZeroCrossing passes stop 1 and reads the sample just before the returned index.
        /// </summary>
        private int findnearestzeroindex(beltara.api.tds.waveform.StaticAllocatedShortWaveform aWfm, double value, int start, int stop, double vertscale, double vertoffset, int slopestate)
        {
            if (stop < start)
            {
                //go left to see the median cross over
                double data = aWfm.getData()[start] * vertscale - vertoffset;
                int hold = start;

                if ((slopestate == (wamConstants.FALL_SLOPE)) & (data <= 0))
                {
                    for (int j = start - 1; j > stop; j--)
                    {
                        data = aWfm.getData()[j] * vertscale - vertoffset;
                        if (value < data)
                        {
                            hold = j;
                            break;
                        }
                    }
                }
                else if ((slopestate == (wamConstants.RISE_SLOPE)) & (data >= 0))
                {
                    for (int j = start - 1; j > stop; j--)
                    {
                        data = aWfm.getData()[j] * vertscale - vertoffset;
                        if (value > data)
                        {
                            hold = j;
                            break;
                        }
                    }
                }
                return hold;
            }
            else
                return start;
        }
        //	method to compute the start and stop indices for a part of the current

        private void  findStartStopIndicesForFall(int wfmCycleStartIndex, int wfmCycleStopIndex, int edgeIndex, double lowLevel, double highLevel)
        {
            // From the edge, start moves left while the current is below highLevel, and stop moves
            // right while it is above lowLevel, each bounded by the cycle. With levels 0.6 and 0.8
            // and a falling edge at 0.7, the span runs from the nearest earlier sample at or above
            // 0.8 to the first later sample at or below 0.6.
            int tempDiff = wfmCycleStopIndex - wfmCycleStartIndex + 1;
            int safeStart = edgeIndex;
            int safeStop = edgeIndex;

            double vertscale = aCurWfm.VerticalScale;
            double vertoffset = aCurWfm.VerticalOffset;

            if ((edgeIndex > wfmCycleStartIndex) || (edgeIndex < wfmCycleStopIndex))
            {
                while (((aCurWfm.data[safeStart] * vertscale) - vertoffset) < highLevel)
                {
                    if (safeStart <= wfmCycleStartIndex)
                    {
                        break;
                    }
                    safeStart--;
                }

                while (((aCurWfm.data[safeStop] * vertscale) - vertoffset) > lowLevel)
                {
                    if (safeStop >= wfmCycleStopIndex)
                    {
                        break;
                    }
                    safeStop++;
                }
                tempFallCurrentStartIndex = safeStart;
                tempFallCurrentStopIndex = safeStop;
            }
            else
            {

                tempFallCurrentStartIndex = wfmCycleStartIndex;
                tempFallCurrentStopIndex = wfmCycleStopIndex;
            }
        }

        //	method to compute the start and stop indices for a part of the current

        private void  findStartStopIndicesForRise(int wfmCycleStartIndex, int wfmCycleStopIndex, int edgeIndex, double lowLevel, double highLevel)
        {

            // Mirror of the fall case: stop moves right while the current is below highLevel, and
            // start moves left while it is above lowLevel. A rising edge therefore gets the span
            // from the nearest earlier sample at or below lowLevel to the first later sample at or
            // above highLevel.
            int tempDiff = wfmCycleStopIndex - wfmCycleStartIndex + 1;
            int safeStart = edgeIndex;
            int safeStop = edgeIndex;

            double vertscale = aCurWfm.VerticalScale;
            double vertoffset = aCurWfm.VerticalOffset;

            if ((edgeIndex > wfmCycleStartIndex) || (edgeIndex < wfmCycleStopIndex))
            {
                while (((aCurWfm.data[safeStop] * vertscale) - vertoffset) < highLevel)
                {
                    if (safeStop >= wfmCycleStopIndex)
                    {
                        break;
                    }
                    safeStop++;
                }

                while (((aCurWfm.data[safeStart] * vertscale) - vertoffset) > lowLevel)
                {
                    if (safeStart <= wfmCycleStartIndex)
                    {
                        break;
                    }
                    safeStart--;
                }
                tempRiseCurrentStartIndex = safeStart;
                tempRiseCurrentStopIndex = safeStop;
            }
            else
            {

                tempRiseCurrentStartIndex = wfmCycleStartIndex;
                tempRiseCurrentStopIndex = wfmCycleStopIndex;
            }
        }

        /// <summary>
        /// Chooses the cycle with the largest B and records its position and extremes. It then
        /// looks for remanence (B where H crosses zero) and coercive force (H where B crosses
        /// zero). Each search needs its quantity to take both signs and the cycle edge search to
        /// return exactly two edges; otherwise its flag stays false from resetValues.
        /// </summary>
        private void  findZeroCrossing()
        {
            string seldSource = aCommonInterface.CommonConfigCurrentSource;
            string refSource = aCommonInterface.CommonConfigVoltageSource;
            Zalrotor.Scope.Applications.PWR.meas.util.StatisticsCalculation statal = statisticsCalculation;
            double maxCycValue = statal.calculateMax(cycleBmaxValue);
            int maxIndex = statal.MaxIndex;
            startIndex = peakIndexArray[maxIndex] - peakIndexArray[0];
            stopIndex = peakIndexArray[maxIndex + 1] - peakIndexArray[0];
            statal.calculateAvg(aCurWfm, peakIndexArray[maxIndex], peakIndexArray[maxIndex + 1], hScaleOffset[maxIndex][0], hScaleOffset[maxIndex][1]);
            hMax = statal.MaxValue;
            hMin = statal.MinValue;
            
			statal.calculateAvg(aVolWfm, peakIndexArray[maxIndex], peakIndexArray[maxIndex + 1], bScaleOffset[maxIndex][0], bScaleOffset[maxIndex][1]);
            bMax = statal.MaxValue;
            bMin = statal.MinValue;

            peakSaturFluxDensity = bMax;
            maxCoerciveForce = hMax;

            double topLevel, midLevel;
            int controlWindowIndex, tempIndex;
            double firstValue = 0.0, secondValue = 0.0;
            int hystState = 0;

            // The edge hysteresis is 10% of the H range. If either side of zero is smaller than
            // that, half of that side is used instead. H from -0.4 to 5 gives 0.54, and because
            // 0.4 is smaller, the hysteresis becomes 0.2.
            if ((hMin < 0) && (hMax > 0))
            {
                midLevel = 0.0;
                topLevel = (hMax - hMin) * 0.1;
                firstValue = 0;
                secondValue = 0;
                hystState = 0;

                if (hMax < topLevel)
                {
                    topLevel = hMax / 2;
                }
                else if (System.Math.Abs(hMin) < topLevel)
                {
                    topLevel = System.Math.Abs(hMin) / 2;
                }

                findEdgesForCycle(aCurWfm, maxIndex, topLevel, midLevel, seldSource, true, (double) hScaleOffset[maxIndex][0], (double) hScaleOffset[maxIndex][1]);
                hystState = slopeStateFirst;
                // Each edge is moved back to where H itself crosses zero, the first edge with the
                // fall rule and the second with the rise rule, and B is read one sample earlier.
                // The larger magnitude becomes the remanence, and both signed values go to the Br
                // plus and minus strings.
                if (edgeBufSizeOne == 2)
                {
                    controlWindowIndex = edgeIndexBuf[0] + peakIndexArray[maxIndex];
                    tempIndex = edgeIndexBuf[1] + peakIndexArray[maxIndex];
                    firstValue = aVolWfm.getData()[controlWindowIndex];
                    double secondValue1 = aVolWfm.getData()[tempIndex];

                    bool remanceOk = true;
                    isremenanceFluxDensity = true;

                    controlWindowIndex = findnearestzeroindex(aCurWfm, 0, controlWindowIndex, 1, hScaleOffset[maxIndex][0], hScaleOffset[maxIndex][1], (int) (wamConstants.FALL_SLOPE));
                    tempIndex = findnearestzeroindex(aCurWfm, 0, tempIndex, 1, hScaleOffset[maxIndex][0], hScaleOffset[maxIndex][1], (int) (wamConstants.RISE_SLOPE));
                    firstValue = aVolWfm.getData()[controlWindowIndex - 1] * bScaleOffset[maxIndex][0] - bScaleOffset[maxIndex][1];
                    secondValue = aVolWfm.getData()[tempIndex - 1] * bScaleOffset[maxIndex][0] - bScaleOffset[maxIndex][1];
                    rgbibBrmax = firstValue;
                    rgbibBrmin = secondValue;
                    if (System.Math.Abs(secondValue) > System.Math.Abs(firstValue))
                    {
                        remenanceFluxDensity = secondValue;
                    }
                    else
                    {
                        remenanceFluxDensity = firstValue;
                    }




                }
            }
            else
            {
                isremenanceFluxDensity = false;
            }


            // The same edge-level rule is applied to the B range, searching the voltage waveform,
            // which now holds B codes.
            if ((bMin < 0) && (bMax > 0))
            {
                midLevel = 0.0;
                topLevel = (bMax - bMin) * 0.1;
                double potentialvalue = 0;

                firstValue = 0;
                secondValue = 0;

                if (bMax < topLevel)
                {
                    topLevel = bMax / 2;
                }
                else if (System.Math.Abs(bMin) < topLevel)
                {
                    topLevel = System.Math.Abs(bMin) / 2;
                }




                findEdgesForCycle(aVolWfm, maxIndex, topLevel, midLevel, refSource, true, (double) bScaleOffset[maxIndex][0], (double) bScaleOffset[maxIndex][1]);


                controlWindowIndex = 0;
                tempIndex = 0;
                if (edgeBufSizeOne == 2)
                {

                    // Of the two B edges, the one with the higher current code and the one with
                    // the lower current code are kept. With two edges the loop compares only once.
                    controlWindowIndex = edgeIndexBuf[0] + peakIndexArray[maxIndex];
                    tempIndex = controlWindowIndex;
                    firstValue = secondValue = aCurWfm.getData()[controlWindowIndex];
                    for (int x = 1; x < edgeBufSizeOne; x++)
                    {
                        if (aCurWfm.getData()[peakIndexArray[maxIndex] + edgeIndexBuf[x]] > firstValue)
                        {
                            firstValue = aCurWfm.getData()[peakIndexArray[maxIndex] + edgeIndexBuf[x]];
                            controlWindowIndex = edgeIndexBuf[x] + peakIndexArray[maxIndex];
                        }
                        if (aCurWfm.getData()[peakIndexArray[maxIndex] + edgeIndexBuf[x]] < secondValue)
                        {
                            secondValue = aCurWfm.getData()[peakIndexArray[maxIndex] + edgeIndexBuf[x]];
                            tempIndex = edgeIndexBuf[x] + peakIndexArray[maxIndex];
                        }
                    }
                    firstValue = firstValue * hScaleOffset[maxIndex][0] - hScaleOffset[maxIndex][1];
                    secondValue = secondValue * hScaleOffset[maxIndex][0] - hScaleOffset[maxIndex][1];
                }
                if (edgeBufSizeOne == 2)
                {

                    // Each kept edge is walked back to where B crosses zero, using the rise rule
                    // for the high-current edge and the fall rule for the low one, and H is read
                    // one sample earlier. The larger magnitude becomes the coercive force.
                    controlWindowIndex = findnearestzeroindex(aVolWfm, 0, controlWindowIndex, 1, bScaleOffset[maxIndex][0], bScaleOffset[maxIndex][1], (int) (wamConstants.RISE_SLOPE));
                    tempIndex = findnearestzeroindex(aVolWfm, 0, tempIndex, 1, bScaleOffset[maxIndex][0], bScaleOffset[maxIndex][1], (int) (wamConstants.FALL_SLOPE));
                    secondValue = aCurWfm.getData()[tempIndex - 1] * hScaleOffset[maxIndex][0] - hScaleOffset[maxIndex][1];
                    firstValue = aCurWfm.getData()[controlWindowIndex - 1] * hScaleOffset[maxIndex][0] - hScaleOffset[maxIndex][1];
                    rgbibHmin = secondValue;
                    rgbibHmax = firstValue;
                    if (System.Math.Abs(secondValue) > System.Math.Abs(firstValue))
                    {
                        potentialvalue = secondValue;
                    }
                    else
                    {
                        potentialvalue = firstValue;
                    }
                    iscoerciveForce = true;
                    coerciveForce = potentialvalue;


                }
                else
                {
                    iscoerciveForce = false;
                }
            }
            else
            {
                iscoerciveForce = false;
            }
        }

        /// <summary>
        /// Writes result slots 0-4 and the four remote plus/minus strings. Zero values print as 0.0
        /// with the unit, and an unavailable remanence or coercive force prints the not-available
        /// string. Flux values get the flux unit, field values the field unit, and ripple current
        /// gets A.
        /// </summary>
        public virtual void  formatresults()
        {
            string formatstring1 = " ";
            string formatstring2 = " ";
            if (coreInterface.CoreSaturationmagneticPropertyMagneticPropertyUnits.Equals(Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_CGS_UNITS))
            {
                formatstring1 = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_MAGNETICPROPERTY_CGS_UNIT_FLUX;
                formatstring2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_MAGNETICPROPERTY_CGS_AXIX_MMF;
            }
            else
            {
                formatstring1 = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_MAGNETICPROPERTY_SI_UNIT_FLUX;
                formatstring2 = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_MAGNETICPROPERTY_SI_UNIT_MMF;
            }

            resultStringArray[0] = (peakSaturFluxDensity!=0.0?nsf.stringForValue(peakSaturFluxDensity):"0.0") + formatstring1;

            if (isremenanceFluxDensity == true)
            {
                if (remenanceFluxDensity == 0)
                {
                    System.Console.Out.WriteLine("remenanceFluxDensity" + remenanceFluxDensity);
                }
                resultStringArray[1] = (remenanceFluxDensity!= 0.0?nsf.stringForValue(remenanceFluxDensity):"0.0") + formatstring1;
                rgpibBrminStr = (rgbibBrmin!=0.0?nsf.stringForValue(rgbibBrmin):"0.0") + formatstring1;
                rgpibBrmaxStr = (rgbibBrmax!=0.0?nsf.stringForValue(rgbibBrmax):"0.0") + formatstring1;

            }
            else
            {
                resultStringArray[1] = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_MAGNETICPROPERTY_RESULTS_NA;
                rgpibBrminStr = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_MAGNETICPROPERTY_RESULTS_NA;
                rgpibBrmaxStr = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_MAGNETICPROPERTY_RESULTS_NA;
            }


            if (iscoerciveForce == true)
            {
                if (coerciveForce == 0)
                {
                    System.Console.Out.WriteLine("coerciveForce" + coerciveForce);
                }
                resultStringArray[2] = (coerciveForce != 0.0?nsf.stringForValue(coerciveForce):"0.0") +formatstring2;
                rgpibHmaxStr = (rgbibHmax != 0.0?nsf.stringForValue(rgbibHmax):"0.0")+formatstring2;
                rgpibHminStr = (rgbibHmin!= 0.0?nsf.stringForValue(rgbibHmin):"0.0")+formatstring2;
            }
            else
            {
                resultStringArray[2] = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_MAGNETICPROPERTY_RESULTS_NA;
                rgpibHmaxStr = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_MAGNETICPROPERTY_RESULTS_NA;
                rgpibHminStr = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.MEAS_MAGNETICPROPERTY_RESULTS_NA;

            }
            resultStringArray[3] = (maxCoerciveForce != 0.0?nsf.stringForValue(maxCoerciveForce):"0.0") + formatstring2;
            resultStringArray[4] = (maxRippleCurrent != 0.0?nsf.stringForValue(maxRippleCurrent):"0.0") + "A";

        }


        /// <summary>
        /// Non-gated import of one waveform span, in the same order as the cursor-based import. A
        /// separate edge channel is imported and searched first, then the voltage goes into
        /// SourceOne and the current into SourceTwo. Import errors become E102.
        /// </summary>
        public virtual void importPrimaryandEdgeWaveforms(Object currentItem)
        {
            Zalrotor.Scope.Applications.PWR.wfm.WfmController aWfmController = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController;
            Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface aInput = PWR.PWR2App.Application.DataController.CommonInputsConfigInterface;
            Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface aWfmChunkingModuleInterface = PWR.PWR2App.Application.WfmChunkModule;
            Zalrotor.Scope.Applications.PWR.util.CommonControl aCommonControl = PWR.PWR2App.Application.CommonControl;
            coreInterface = PWR.PWR2App.Application.DataController.CoreSaturationConfigInterface;

            string voltsource = aInput.CommonConfigVoltageSource;
            string CurrentSource = aInput.CommonConfigCurrentSource;

            bool edgecalculationneeded = false;



            if (!(edgeSource.ToUpper().Equals(voltsource.ToUpper()) || edgeSource.ToUpper().Equals(CurrentSource.ToUpper())))
            {
                try
                {

                    aWfmController.SourceOne = edgeSource;
                    aWfmController.processSourceOneWaveform((WaveformSpan) currentItem);

                }
                catch (Zalrotor.Scope.Applications.PWR.util.ErrorException anErr)
                {
                    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E102");
                }
                edgeWfm = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.SourceOneWfm;
                edgecalculationneeded = true;
                edgeCalculationForCycles();
            }

            try
            {
                aWfmController.SourceOne = aInput.CommonConfigVoltageSource;
                aWfmController.SourceTwo = aInput.CommonConfigCurrentSource;

                aWfmController.processSourceOneWaveform((WaveformSpan) currentItem);
                aWfmController.processSourceTwoWaveform((WaveformSpan) currentItem);
            }
            catch (Zalrotor.Scope.Applications.PWR.util.ErrorException anErr)
            {
                //"ACQ_HISTORY_ACQUISITION_DATA_NOT_PRESENT"
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E102");
            }
            if (edgeSource.ToUpper().Equals(voltsource.ToUpper()))
            {
                edgeWfm = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.SourceOneWfm;
            }
            else
            {
                edgeWfm = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.SourceTwoWfm;
            }

            if (!edgecalculationneeded)
            {
                edgeCalculationForCycles();
            }

        }

        /// <summary>
        /// Adds one secondary winding to the primary current. The new range estimate adds the
        /// secondary extremes, times turns/Np, to the primary extremes: primary ±2, secondary ±1, 5
        /// turns and Np 10 give ±2.5, so scale 5/38400 and offset 0. The secondary is then imported
        /// chunk by chunk, and each chunk is merged at its absolute position.
        /// </summary>
        public virtual void importSecondaryWaveforms(string source, int turns)
        {
            double holdcurrentmax = primax;
            double holdcurrentmin = primin;
            double diffcurrentmax = 0;
            double diffcurrentmin = 0;
            //Now we are picking the vertical offset and currentscale from the our source.Then calculating the secondaryvertical offset and scale again and doing manipulations.
            m_objMeasProxy.ImmediateSource1 = source;
            m_objMeasProxy.ImmediateType = "MAXIMUM";
            diffcurrentmax = m_objMeasProxy.ImmediateValue;

            m_objMeasProxy.ImmediateType = "MINIMUM";
            diffcurrentmin = m_objMeasProxy.ImmediateValue;

            bool cursorenabled = coreInterface.CoreSaturationmagneticPropertyCursorGatingEnabled;


            // Each merged sample is primary plus ratio times secondary, so these summed extremes
            // bound every merged sample when the ratio is positive.
            double finalcurrentmax = holdcurrentmax + diffcurrentmax * ((double) turns / (double) (coreInterface.CoreSaturationmagneticPropertyNumberofTurns));
            double finalcurrentmin = holdcurrentmin + diffcurrentmin * ((double) turns / (double) (coreInterface.CoreSaturationmagneticPropertyNumberofTurns));
            primax = finalcurrentmax;
            primin = finalcurrentmin;



            MultipleMainVertscale = (finalcurrentmax - finalcurrentmin) / MAX_DLS;
            MultipleMainVertOffset = -(finalcurrentmax + finalcurrentmin) / 2;



            Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface aWfmChunkingModuleInterface = app.WfmChunkModule;
            Zalrotor.Scope.Applications.PWR.wfm.WfmController aWfmController = app.WfmController;


            // Chunking and import are forced on, and cursor gating follows the configuration.
            aWfmChunkingModuleInterface.ChunkingRequired = true;

            aWfmChunkingModuleInterface.setImportRequired(true);
            if (!cursorenabled)
            {
                aWfmChunkingModuleInterface.CursorGatingRequired = false;

            }
            else
            {
                aWfmChunkingModuleInterface.CursorGatingRequired = true;
            }
            aWfmChunkingModuleInterface.performChunkingOperation((source));
            System.Collections.ArrayList chunkVector = aWfmChunkingModuleInterface.ChuckVector;

            aWfmController.SourceChunking = source;
            int count = 0;
            int total = 0;
            int chunks = aWfmChunkingModuleInterface.NumberOfChunks;
            object[] currentItems = chunkVector.ToArray();
            //prepare the tekwaveform
            aNewWfm = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.SourceChunkingWfm;

            for (int chunksCount = 0; chunksCount < chunks; chunksCount++)
            {
                WaveformSpan aWfmSpan = (WaveformSpan) currentItems[chunksCount];


                try
                {
                    aWfmController.processSourceChunkingWaveform(aWfmSpan, aNewWfm);
                }
                catch (Zalrotor.Scope.Applications.PWR.util.ErrorException error)
                {
                    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E102");

                }
                // count to total is this chunk's absolute span. count advances by each chunk's
                // length, so the chunks are laid end to end.
                total = count + aNewWfm.Length;
                addwaveform(Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.SourceTwoWfm, aNewWfm, coreInterface.CoreSaturationmagneticPropertyNumberofTurns, turns, count, total);
                count = total;
            }

            // The new header is written only after all chunks, so every addwaveform call above
            // decoded the primary with the old header.
            Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.SourceTwoWfm.VerticalScale = MultipleMainVertscale;
            Zalrotor.Scope.Applications.PWR.PWR2App.Application.WfmController.SourceTwoWfm.VerticalOffset = MultipleMainVertOffset;

        }

        /// <summary>
        /// Hands the packed B/H record to the XY plot model: current as X, voltage as Y, decode
        /// headers from plotDataConversion, and axis limits from the across-cycle ranges. Any
        /// exception is printed to the error stream and not rethrown.
        /// </summary>
        private void  initializePlot()
        {

            try
            {
                Zalrotor.Scope.Applications.PWR.XYplots.XYPlotModel xyModel = xyController.XYPlotModel;
                xyModel.ResultsProvider = this;
                Zalrotor.Scope.Applications.PWR.XYplots.XYData xyData = xyModel.XYData;
                xyModel.resetAll();

                xyModel.NumberOfResults = NUM_RESULTS;
                xyModel.TwoCursorResultProvider = this;

                Zalrotor.Scope.Applications.PWR.PWR2App.Application.CommonConfigController.scopeGatingOff();


                int reclen;
                // The record length is the distance from the first peak to the last peak.
                reclen = peakIndexArray[numberOfCycles] - peakIndexArray[0];

                xyData.RecordLength = reclen;
                xyData.XOriginalData = aCurWfm.data;
                xyData.YOriginalData = aVolWfm.data;

                xyData.XdataMax = tempCurrMax;
                xyData.XdataMin = tempCurrMin;

                xyData.YdataMax = tempVolMax;
                xyData.YdataMin = tempVolMin;

                xyData.VertOffsetX = aCurWfm.VerticalOffset;
                xyData.VertScaleX = aCurWfm.VerticalScale;

                xyData.VertOffsetY = aVolWfm.VerticalOffset;
                xyData.VertScaleY = aVolWfm.VerticalScale;
                xyData.HorizOffset = aCurWfm.HorizontalOffset;
                xyData.HorizScale = aCurWfm.HorizontalScale;

                xyModel.XYConfigurations.SecondCursorReqd = true;

                xyController.validateUI();
                // The stop button is offered only in free-run sequencing.
                xyController.stopButtonRequired(Zalrotor.Scope.Applications.PWR.PWR2App.Application.Sequencer.getSequencingMode().ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.SequencerInterface_Fields.FREE_RUN.ToUpper()));
            }
            catch (System.Exception e)
            {
                SupportClass.WriteStackTrace(e, Console.Error);
            }
        }

        /// <summary>
        /// Fetches the WAM interfaces, requesting construction controller 9. A WAMException is
        /// printed, and the interfaces then stay null.
        /// </summary>
        protected internal virtual void  initializeWAM()
        {

            try
            {
                aConstInterface = beltara.apps.dso.algo.wam.WAMController.getConstructionWAMController(9);
                aResultInterface = beltara.apps.dso.algo.wam.WAMController.ResultWAMController;
                anExecInterface = beltara.apps.dso.algo.wam.WAMController.ExecuteWAMController;
            }
            catch (beltara.apps.dso.algo.wam.util.WAMException wamE)
            {
                SupportClass.WriteStackTrace(wamE, Console.Error);
            }
        }

        /// <summary>
        /// Binds the calculators and the shared WamController buffers. peakIndexArray comes from
        /// the second index buffer, while the edge searches are given the first. aCommonInterface
        /// is captured here once.
        /// </summary>
        public virtual void  intialize()
        {
            edgeBuf = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WamController.TimeEdgeBuffer1;
            edgeIndexBuf = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WamController.IndexEdgeBuffer1;
            peakIndexArray = Zalrotor.Scope.Applications.PWR.PWR2App.Application.WamController.IndexEdgeBuffer2;
            areaCalculation = new Zalrotor.Scope.Applications.PWR.meas.util.AreaCalculation();
            slopeCalculation = new Zalrotor.Scope.Applications.PWR.meas.util.SlopeCalculation();
            statisticsCalculation = new Zalrotor.Scope.Applications.PWR.meas.util.StatisticsCalculation();
            initializeWAM();
            resultsLabels[0] = Zalrotor.Scope.Applications.PWR.interfaces.results.MagneticPropertyResultsInterface_Fields.B_PEAK;
            resultsLabels[1] = Zalrotor.Scope.Applications.PWR.interfaces.results.MagneticPropertyResultsInterface_Fields.BR;
            resultsLabels[2] = Zalrotor.Scope.Applications.PWR.interfaces.results.MagneticPropertyResultsInterface_Fields.HC;
            resultsLabels[3] = Zalrotor.Scope.Applications.PWR.interfaces.results.MagneticPropertyResultsInterface_Fields.HC_MAX;
            aCommonInterface = PWR.PWR2App.Application.DataController.CommonInputsConfigInterface;
        }

        public virtual bool isodd(int value)
        {
            double temp = value % 2;
            if (temp == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Starts an acquisition, then uses checkTrigger to confirm the setup still matches the
        /// saved snapshot; a mismatch throws E550. For non-reference sources it runs one sequence
        /// (stop, single-sequence condition, run) and waits for the scope, and a failed wait throws
        /// E110.
        /// </summary>
        public virtual void  multitriggerSetup(string Secsource)
        {
            string sourceType = Zalrotor.Scope.Applications.PWR.PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
            Zalrotor.Scope.Applications.PWR.PWR2App.Application.CommonControl.commonAcquisition();
            if (checkTrigger(Secsource))
            {
                if (!(sourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_REF)))
                {
                    m_objAcqProxy.AcquisitionState = "STOP";
                    m_objAcqProxy.StopCondition = "SEQUENCE";
                    m_objAcqProxy.AcquisitionState = "RUN";
                    try
                    {
                        Zalrotor.Scope.Applications.PWR.PWR2App.Application.CommonControl.waitOnbusy();
                    }
                    catch (System.Exception error)
                    {
                        throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E110");
                    }

                }
            }
            else
            {
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E550");
            }

        }

        /// <summary>
        /// Re-centres the voltage over [sttindex, stpindex] on its mean and rescales it to MAX_DLS.
        /// The new scale and offset are written to the waveform header. A flat span or an empty
        /// range throws E553.
        /// </summary>
        private void  offsetRemoval(int sttindex, int stpindex)
        {
            // Example: mean 0.1, max 1.1 and min -0.9 give tempMax 1.0 and tempMin -1.0, so the
            // new step is 2/38400 and the offset is 0. A sample at 0.6 then becomes 0.5/(2/38400)
            // = 9600. The mean comes back as a code and is decoded with the header, while max and
            // min are used as returned.
            if (stpindex > sttindex)
            {
                statisticsCalculation.calculateAvg(aVolWfm, sttindex, stpindex);
                short avgval = statisticsCalculation.AvgData;
                double startdata = 0.0;
                double avgBMM = avgval * aVolWfm.VerticalScale - aVolWfm.VerticalOffset;
                double peakVal = statisticsCalculation.MaxValue;
                double minVal = statisticsCalculation.MinValue;
                double tempMax = peakVal - avgBMM;
                double tempMin = minVal - avgBMM;
                double volScale = aVolWfm.VerticalScale;
                double volOffset = aVolWfm.VerticalOffset;

                double newStep = (tempMax - tempMin) / MAX_DLS;
                if (newStep == 0)
                {
                    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E553");
                }
                double newOffset = -(tempMax + tempMin) / 2;
                for (int i = sttindex; i <= stpindex; i++)
                {
                    startdata = aVolWfm.data[i] * volScale - volOffset;
                    startdata = startdata - avgBMM;
                    aVolWfm.data[i] = (short) ((startdata + newOffset) / newStep);
                }
                aVolWfm.VerticalOffset = newOffset;
                aVolWfm.VerticalScale = newStep;
            }
            else
            {
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E553");
            }
        }

        /// <summary>
        /// Like offsetRemoval, but it returns the new (scale, offset) without touching the
        /// header, so the caller must carry them.
        /// </summary>
        private double[] offsetRemovalForSelectedData(beltara.api.tds.waveform.StaticAllocatedShortWaveform aWfm, int startIndex, int stopIndex, double scale, double offset)
        {
            // calculateBH calls this with the voltage waveform and the integration's scale and
            // offset. Those two values decode both the statistics and the samples here, and the
            // returned pair replaces them for the cycle.
            if (stopIndex > startIndex)
            {
                statisticsCalculation.calculateAvg(aWfm, startIndex, stopIndex, scale, offset);
                short avgval = statisticsCalculation.AvgData;

                double[] newMultifacs = new double[2];


                double startdata = 0.0;
                double sval = 0.0;

                double avgBMM = avgval * scale - offset;
                double peakVal = statisticsCalculation.MaxValue;
                double minVal = statisticsCalculation.MinValue;
                double tempMax = peakVal - avgBMM;
                double tempMin = minVal - avgBMM;
                double scaleValue = scale;
                double offsetVal = offset;
                double newStep = (tempMax - tempMin) / MAX_DLS;

                if (newStep == 0)
                {
                    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E553");
                }

                double newOffset = -(tempMax + tempMin) / 2;

                newMultifacs[0] = newStep;

                newMultifacs[1] = newOffset;

                for (int i = startIndex; i <= stopIndex; i++)
                {
                    startdata = aVolWfm.data[i] * scaleValue - offsetVal;
                    sval = startdata - avgBMM;
                    aWfm.data[i] = (short) ((sval + newOffset) / newStep);
                }

                return newMultifacs;
            }
            else
            {
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E553");
            }
        }



        /// <summary>
        /// Builds the packed plot record. A first pass decodes every cycle with its own scale and
        /// offset to find the overall B and H ranges. A second pass re-encodes all cycles with one
        /// shared scale and offset and moves them to the front of the arrays, and the headers are
        /// set to that pair.
        /// </summary>
        private void  plotDataConversion()
        {
            double startdata = 0.0;

            Zalrotor.Scope.Applications.PWR.PWR2App theApp = PWR.PWR2App.Application;
            coreInterface = theApp.DataController.CoreSaturationConfigInterface;

            tempVolMax = aVolWfm.data[peakIndexArray[0]] * bScaleOffset[0][0] - bScaleOffset[0][1];
            tempVolMin = tempVolMax;
            tempCurrMax = aCurWfm.data[peakIndexArray[0]] * hScaleOffset[0][0] - hScaleOffset[0][1];
            tempCurrMin = tempCurrMax;

            for (int i = 0; i < numberOfCycles; i++)
            {

                for (int j = peakIndexArray[i]; j <= peakIndexArray[i + 1]; j++)
                {
                    startdata = aVolWfm.data[j] * bScaleOffset[i][0] - bScaleOffset[i][1];
                    if (startdata > tempVolMax)
                    {
                        tempVolMax = startdata;
                    }
                    if (startdata < tempVolMin)
                    {
                        tempVolMin = startdata;
                    }
                    startdata = aCurWfm.data[j] * hScaleOffset[i][0] - hScaleOffset[i][1];
                    if (startdata > tempCurrMax)
                    {
                        tempCurrMax = startdata;
                    }
                    if (startdata < tempCurrMin)
                    {
                        tempCurrMin = startdata;
                    }

                }
            }


            // Packing example with peaks at 100, 200 and 300: samples 100 to 200 go to positions 0
            // to 100, then samples 201 to 300 go to 101 to 200. count becomes 1 after the first
            // sample, which skips each later cycle's shared first sample. The write position never
            // passes the read position, so unread samples are not overwritten.
            int count = 0, docounf = 0;
            for (int j = 0; j < numberOfCycles; j++)
            {
                // The shared pair depends only on the overall ranges, so it is the same on every
                // iteration.
                bMaxMinScaleOffset[0][0] = (tempVolMax - tempVolMin) / MAX_DLS;
                bMaxMinScaleOffset[0][1] = -((tempVolMax + tempVolMin) / 2);
                hMaxMinScaleOffset[0][0] = (tempCurrMax - tempCurrMin) / MAX_DLS;
                hMaxMinScaleOffset[0][1] = -((tempCurrMax + tempCurrMin) / 2);


                for (int i = count + peakIndexArray[j]; i <= peakIndexArray[j + 1]; i++, docounf++)
                {
                    count = 1;
                    startdata = aVolWfm.data[i] * bScaleOffset[j][0] - bScaleOffset[j][1];
                    aVolWfm.data[docounf] = (short) ((startdata + bMaxMinScaleOffset[0][1]) / bMaxMinScaleOffset[0][0]);

                    startdata = aCurWfm.data[i] * hScaleOffset[j][0] - hScaleOffset[j][1];
                    aCurWfm.data[docounf] = (short) ((startdata + hMaxMinScaleOffset[0][1]) / hMaxMinScaleOffset[0][0]);


                }


                aVolWfm.VerticalScale = bMaxMinScaleOffset[0][0];
                aVolWfm.VerticalOffset = bMaxMinScaleOffset[0][1];
                aCurWfm.VerticalOffset = hMaxMinScaleOffset[0][1];
                aCurWfm.VerticalScale = hMaxMinScaleOffset[0][0];

            }
            // A failed range check raises warning 806, but only while coreInterface.Warningshown
            // is true.
            if (!(Zalrotor.Scope.Applications.PWR.PWR2App.Application.CommonControl.isRangeCorrect(tempCurrMax, tempCurrMin)) || !(Zalrotor.Scope.Applications.PWR.PWR2App.Application.CommonControl.isRangeCorrect(tempVolMax, tempVolMin)))
            {
                if (coreInterface.Warningshown)
                {
                    Zalrotor.Scope.Applications.PWR.util.ErrorNotifier.Notifier.reportWarning(806);
                }
            }
        }

        /// <summary>
        /// Prepares the waveforms before execute, with PFC mode forcing the cursor-gated import.
        /// After the import, magnetizing-waveform mode adds secondary windings, either through a
        /// popup loop in prompt mode or from the one or two configured simultaneous sources.
        /// </summary>
        public override void  preExecute(System.Object currentItem)
        {
            Zalrotor.Scope.Applications.PWR.PWR2App theApp = PWR.PWR2App.Application;
            Zalrotor.Scope.Applications.PWR.wfm.WfmController aWfmController = theApp.WfmController;
            Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface configInterface = theApp.DataController.CommonInputsConfigInterface;
            Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface aWfmChunkingModuleInterface = theApp.WfmChunkModule;
            Zalrotor.Scope.Applications.PWR.util.CommonControl aCommonControl = theApp.CommonControl;

            coreInterface = theApp.DataController.CoreSaturationConfigInterface;

            string importSouceType = configInterface.CommonConfigSourceType;

            string voltsource = configInterface.CommonConfigVoltageSource;
            string CurrentSource = configInterface.CommonConfigCurrentSource;
            edgeSource = coreInterface.CoreSaturationmagneticPropertyEdgeSource;
            bool hasProbe = false;
            bool cursorenabled = coreInterface.CoreSaturationmagneticPropertyCursorGatingEnabled;
            bool waveformengineModeReq = coreInterface.CoreSaturationmagneticPropertyPFCReqd;
            if (waveformengineModeReq)
            {
                cursorenabled = true;
            }
            preImportChecks(importSouceType);
            checkIfSourceParamsEqual(importSouceType, configInterface.CommonConfigVoltageSource, edgeSource);
            importAction(currentItem, cursorenabled);
            // In prompt mode, the primary current extremes seed primax and primin, and the trigger
            // state is saved before the first popup. Choice 6 adds a winding and asks again, 7
            // adds one last winding, 2 aborts with E000, and any other value adds nothing more.
            if (coreInterface.CoreSaturationmagnecticPropertyMWEnabled && coreInterface.CoreSaturationmagnecticPropertyMWPromptEnabled)
            {
                m_objMeasProxy.ImmediateSource1 = CurrentSource;
                m_objMeasProxy.ImmediateType = "MAXIMUM";
                primax = m_objMeasProxy.ImmediateValue;
                m_objMeasProxy.ImmediateType = "MINIMUM";
                primin = m_objMeasProxy.ImmediateValue;
                savetriggerControls(voltsource);
                Zalrotor.Scope.Applications.PWR.PWR2App.Application.ShowMWPopup();
                int choice = coreInterface.CoreSaturationmagneticPropertyMWPopupYNCancel;
                while (choice == 6)
                {
                    multitriggerSetup(coreInterface.CoreSaturationmagneticPropertyMWPopupSrc);
                    importSecondaryWaveforms((coreInterface.CoreSaturationmagneticPropertyMWPopupSrc), coreInterface.CoreSaturationmagneticPropertyMWPopupTurns);

                    Zalrotor.Scope.Applications.PWR.PWR2App.Application.ShowMWPopup();
                    choice = coreInterface.CoreSaturationmagneticPropertyMWPopupYNCancel;
                }
                if (choice == 7)
                {
                    multitriggerSetup(coreInterface.CoreSaturationmagneticPropertyMWPopupSrc);
                    importSecondaryWaveforms((coreInterface.CoreSaturationmagneticPropertyMWPopupSrc), coreInterface.CoreSaturationmagneticPropertyMWPopupTurns);
                }
                else if (choice == 2)
                {
                    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E000");
                }
            }
            else if (coreInterface.CoreSaturationmagnecticPropertyMWEnabled && !coreInterface.CoreSaturationmagnecticPropertyMWPromptEnabled)
            {
                checkIfSourceParamsEqual(importSouceType, configInterface.CommonConfigVoltageSource, coreInterface.CoreSaturationmagneticPropertyMWSimSrc2);

                m_objMeasProxy.ImmediateSource1 = CurrentSource;
                m_objMeasProxy.ImmediateType = "MAXIMUM";
                primax = m_objMeasProxy.ImmediateValue;
                m_objMeasProxy.ImmediateType = "MINIMUM";
                primin = m_objMeasProxy.ImmediateValue;

                importSecondaryWaveforms((coreInterface.CoreSaturationmagneticPropertyMWSimSrc2), coreInterface.CoreSaturationmagneticPropertyMWSimTurns2);

                if (!coreInterface.CoreSaturationmagneticPropertyMWSimSrc3.Equals("Unused"))
                {
                    importSecondaryWaveforms((coreInterface.CoreSaturationmagneticPropertyMWSimSrc3), coreInterface.CoreSaturationmagneticPropertyMWSimTurns3);
                }
            }

        }


        private void  importAction(object currentItem, bool cursorenabled)
        {
            if (!cursorenabled)
            {
                importPrimaryandEdgeWaveforms(currentItem);
            }
            else
            {
                cursorBasedImportforVoltageandCurrent();
            }
        }

        /// <summary>
        /// Handles remote property changes. A plot name becomes filepath under the fixed prefix,
        /// and a plot-save value other than Save is answered by firing a change back to Save.
        /// Exceptions are printed to standard output and swallowed.
        /// </summary>
        public override void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
        {
            try
            {
                if (null == anEvt)
                {
                    return ;
                }
                System.String propName = anEvt.PropertyName;
                System.String strValue;


                if (propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_PLOTNAME))
                {
                    strValue = (System.String) anEvt.NewValue;
                    if (!((System.Object) null == strValue))
                    {
                        filepath = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.RGPIB_FILE_PATH + strValue;
                    }
                }
                else if (propName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_PLOTSAVE))
                {
                    strValue = (System.String) anEvt.NewValue;
                    if (!((System.Object) null == strValue))
                    {
                        if (strValue.Equals("Save"))
                        {
                        }
                        else
                            firePropertyChange(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_PLOTSAVE, null, "Save");
                    }
                }

            }
            catch (System.Exception exe)
            {
                SupportClass.WriteStackTrace(exe, System.Console.Out);
            }
        }

        /// <summary>
        /// Binds the XY controller, marks this measurement as selected in its model, and
        /// initialises the plot. resultsReady later uses the same controller.
        /// </summary>
        public override void  pwrExecute()
        {

            xyController = Zalrotor.Scope.Applications.PWR.PWR2App.Application.XYPlotController;

            xyController.XYPlotModel.UpdateMeasurementSelection = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.MAGNETIC_PROP;

            initializePlot();
        }
        /// <summary> This method resets the computed results</summary>
        private void  resetValues()
        {
            // Clears counts, scalars, flags and remote readings, and sets every result string to
            // --. It is called at the start of each record-wide edge search.
            numberOfCycles = 0;
            numberOfedges = 0;

            peakSaturFluxDensity = 0;
            remenanceFluxDensity = 0;
            isremenanceFluxDensity = false;
            coerciveForce = 0;
            iscoerciveForce = false;
            permeability = 0;
            maxCoerciveForce = 0;
            hystLoss = 0;
            rgbibBrmin = 0;
            rgbibBrmax = 0;
            rgbibHmax = 0;
            rgbibHmin = 0;
            for (int i = 0; i < NUM_RESULTS; i++)
            {
                resultStringArray[i] = "--";
            }
        }

        /// <summary>
        /// Publishes a finished run: formats slots 0-4, highlights the chosen cycle, fills slots
        /// 5-7 through calculate over that cycle, refreshes the plot and raises the results
        /// property change. It then sends nine remote variables, the five results and the four
        /// plus/minus readings, each only when remote dispatch is enabled.
        /// </summary>
        public override void  resultsReady()
        {
            isFirstTime = false;
            coreInterface = PWR.PWR2App.Application.DataController.CoreSaturationConfigInterface;
            // Warning is cleared here and set again in setupInit.
            coreInterface.Warning = false;
            formatresults();
            bool freerunstatus = Zalrotor.Scope.Applications.PWR.PWR2App.Application.Sequencer.getSequencingMode().ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.SequencerInterface_Fields.FREE_RUN.ToUpper());
            xyController.XYPlotModel.XYConfigurations.HighlightStart = startIndex;
            xyController.XYPlotModel.XYConfigurations.HighlightStop = stopIndex;
            calculate(startIndex, stopIndex);
            xyController.updatePlot(false, true, false);

            PWRPropertyChangedEventArgs aResultChangedEvent = new PWRPropertyChangedEventArgs(Zalrotor.Scope.Applications.PWR.interfaces.constants.PropertyNameConstants.MAGNETIC_PROPERTY_RESULTS);
            OnPropertyChange(aResultChangedEvent);
            
            //triger rgpib
            sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_BPEAK, (string) null, resultStringArray[0]);
            sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_BR, (string) null, resultStringArray[1]);
            sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_HC, (string) null, resultStringArray[2]);
            sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_HCMAX, (string) null, resultStringArray[3]);
            sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_IRIPPLE, (string) null, resultStringArray[4]);

            sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_BR_PLUS, (string) null, rgpibBrmaxStr);
            sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_BR_MINUS, (string) null, rgpibBrminStr);

            sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_HC_PLUS, (string) null, rgpibHmaxStr);
            sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_HC_MINUS, (string) null, rgpibHminStr);



        }
        /// <summary>
        /// Takes the snapshot that checkTrigger compares against. For non-reference sources it
        /// stores the trigger source, the horizontal position, the trigger level parsed with the
        /// invariant culture, and the voltage source's record length. With cursor gating on, it
        /// also stores the current import percentages.
        /// </summary>
        public virtual void  savetriggerControls(string Volsource)
        {
            string sourceType = Zalrotor.Scope.Applications.PWR.PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
            bool cursorenabled = coreInterface.CoreSaturationmagneticPropertyCursorGatingEnabled;
            Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface aWfmChunkingModuleInterface = PWR.PWR2App.Application.WfmChunkModule;

            if (!(sourceType.ToUpper().Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_REF.ToUpper())))
            {
                BeltaraGpibInstrSystem aDevice = beltara.apps.dso.proxies.ScopeProxyRegistry.Registry.getGpibDevice();

                triggersource = TriggerSource;

                triggerPosition = m_objHorizProxy.Position;

                string tempholdTriggerLevel = aDevice.getReplyForQuery("TRIGGER:MAIN:LEVEL?");
                triggerLevel = System.Double.Parse(tempholdTriggerLevel, System.Globalization.CultureInfo.InvariantCulture);

                recordlength = aWfmChunkingModuleInterface.getRecordLength(Volsource);
            }
            if (cursorenabled)
            {
                cursorstart = aWfmChunkingModuleInterface.getCURSOR_WFM_IMPORT_START_PERCENTAGE();
                cursorstop = aWfmChunkingModuleInterface.getCURSOR_WFM_IMPORT_STOP_PERCENTAGE();
            }

        }

        public virtual void  setcursor(string Source)
        {

            Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface aWfmChunkingModuleInterface = PWR.PWR2App.Application.WfmChunkModule;
            aWfmChunkingModuleInterface.invokeCursorforimport(Source);
            if (!PWR.PWR2App.Application.InStressMode)
            {
            }
            aWfmChunkingModuleInterface.setCursorRangeforWfmImport();

        }

        public virtual void  settriggersource()
        {

        }

        /// <summary>
        /// Validates the sources and prepares the scope. The edge source may not be the math
        /// destination (E306). In simultaneous magnetizing mode the two extra sources must differ
        /// from each other and from voltage and current (E301), and they are switched on. It then
        /// runs the common setup with current, voltage and edge sources, a non-chunked import of
        /// the current source, and redefines the math destination as the integral of the voltage
        /// source.
        /// </summary>
        public override void  setupInit()
        {
            ValidateSources();
            isFirstTime = true;
            Zalrotor.Scope.Applications.PWR.wfm.CommonConfiguration aCommonConfig = PWR.PWR2App.Application.CommonConfigController;
            coreInterface = PWR.PWR2App.Application.DataController.CoreSaturationConfigInterface;
            coreInterface.Warning = true;

            string MathDestination = coreInterface.CoreSaturationMathDestination;

            edgeSource = coreInterface.CoreSaturationmagneticPropertyEdgeSource;
            if (edgeSource.ToUpper().Equals(MathDestination.ToUpper()))
            {
                throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E306");
            }

            if (coreInterface.CoreSaturationmagnecticPropertyMWEnabled & !coreInterface.CoreSaturationmagnecticPropertyMWPromptEnabled)
            {

                string source1;
                string source2;
                source1 = coreInterface.CoreSaturationmagneticPropertyMWSimSrc2;
                source2 = coreInterface.CoreSaturationmagneticPropertyMWSimSrc3;

                if (source1.Equals(source2) || (source1.Equals(aInput.CommonConfigCurrentSource)) || (source1.Equals(aInput.CommonConfigVoltageSource)) || (source2.Equals(aInput.CommonConfigCurrentSource))
                    || (source2.Equals(aInput.CommonConfigVoltageSource)))
                {
                    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E301");
                }
                m_objVerProxy.setSelectedStateForWaveform(source1, Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.ON);
                if (!source2.Equals("Unused"))
                {
                    m_objVerProxy.setSelectedStateForWaveform(source2, Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.ON);
                }
            }




            aCommonConfig.scopeGatingOff();

            aCommonConfig.setSourceCommonConfigReq(true);
            aCommonConfig.CurrentSourceReq = true;
            aCommonConfig.VoltageSourceReq = true;
            aCommonConfig.EdgeSourceReq = true;
            aCommonConfig.setEdgeSource(edgeSource);
            aCommonConfig.performSetup();
            Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface aNewInput = PWR.PWR2App.Application.DataController.CommonInputsConfigInterface;
            Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface aWfmChunkingModuleInterface = PWR.PWR2App.Application.WfmChunkModule;

            string currSource = aNewInput.CommonConfigCurrentSource;
            aWfmChunkingModuleInterface.ChunkingRequired = false;
            aWfmChunkingModuleInterface.setImportRequired(true);
            aWfmChunkingModuleInterface.CursorGatingRequired = false;
            aWfmChunkingModuleInterface.performChunkingOperation((currSource));

            m_objVerProxy.setSelectedStateForWaveform(MathDestination, Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.OFF);

            // The math definition is cleared and then set, for example to INTG( CH1 ) for voltage
            // source CH1, while the waveform is hidden.
            m_objVerProxy.setDefinitionForMath(MathDestination, Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.EMPTY_STRING);
            m_objVerProxy.setDefinitionForMath(MathDestination, "INTG( " + aNewInput.CommonConfigVoltageSource + " )");
            m_objVerProxy.setSelectedStateForWaveform(MathDestination, Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.ON);


        }

        /// <summary>
        /// Lists the eleven remote variable names. The list is synchronized and starts with
        /// capacity 10.
        /// </summary>
        public override System.Collections.ArrayList submitPropertyNames()
        {
            System.Collections.ArrayList v = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList(10));

            v.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_BPEAK);
            v.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_BR);
            v.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_HC);
            v.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_HCMAX);
            v.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_IRIPPLE);
            v.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_PLOTNAME);
            v.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_PLOTSAVE);
            v.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_BR_PLUS);
            v.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_BR_MINUS);
            v.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_HC_PLUS);
            v.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_HC_MINUS);
            return v;
        }

        /// <summary>
        /// A live source runs one single-sequence acquisition and waits for the scope, throwing
        /// E110 on failure. For any non-reference source, the single-acquisition check is shown
        /// only while the box is not yet marked as shown, and it is marked afterwards.
        /// </summary>
        public override void  triggerSetup()
        {
            string sourceType = Zalrotor.Scope.Applications.PWR.PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
            Zalrotor.Scope.Applications.PWR.PWR2App.Application.CommonControl.commonAcquisition();

            if (sourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE))
            {
                m_objAcqProxy.AcquisitionState = "STOP";
                m_objAcqProxy.StopCondition = "SEQUENCE";
                m_objAcqProxy.AcquisitionState = "RUN";
                try
                {
                    Zalrotor.Scope.Applications.PWR.PWR2App.Application.CommonControl.waitOnbusy();
                }
                catch (System.Exception error)
                {
                    throw new Zalrotor.Scope.Applications.PWR.util.PWRException("E110");
                }
            }
            if (!(sourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_REF)))
            {
                if (!Zalrotor.Scope.Applications.PWR.PWR2App.Application.PWRAlgorithm.isBoxShown())
                {
                    Zalrotor.Scope.Applications.PWR.PWR2App.Application.CommonControl.singleAcquisitionCheck();
                    Zalrotor.Scope.Applications.PWR.PWR2App.Application.MMToSequencerMessageInterface.setBoxShown(true);
                }


            }

        }
        /// <summary>
        /// False in magnetizing-waveform prompt mode, and otherwise true only for live sources.
        /// SingleNoAcq returns the same value.
        /// </summary>
        public override bool FreeRun
        {
            get
            {
                if (Zalrotor.Scope.Applications.PWR.PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWEnabled && Zalrotor.Scope.Applications.PWR.PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagnecticPropertyMWPromptEnabled)
                {
                    return false;
                }
                else if (Zalrotor.Scope.Applications.PWR.PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants_Fields.SOURCE_TYPE_LIVE))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
         public override bool SingleNoAcq
         {
             get
             {
                 return (FreeRun);
             }
         }
        /// <summary>
        /// Dispatches only when remote control is enabled for the application; otherwise the call
        /// does nothing.
        /// </summary>
        protected void sendRGPIBCommand(String VariableName, String OldValue, String NewValue)
        {
            if (Zalrotor.Scope.Applications.PWR.PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
            }
        }



        protected void sendRGPIBCommand(String VariableName, double OldValue, double NewValue)
        {
            if (Zalrotor.Scope.Applications.PWR.PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, System.Convert.ToString(OldValue), System.Convert.ToString(NewValue));
            }
        }

        /// <summary>
        /// Booleans are sent as the lowercase strings true and false.
        /// </summary>
        protected void sendRGPIBCommand(String VariableName, bool OldValue, bool NewValue)
        {
            String rgpibstr1 = (OldValue) ? "true" : "false";
            String rgpibstr2 = (NewValue) ? "true" : "false";

            if (Zalrotor.Scope.Applications.PWR.PWR2App.EnableRGPIB)
            {
                remoteDispatcher.DispatchEventToScope(VariableName, rgpibstr1, rgpibstr2);
            }
        }

    }
}
