using System;
using beltara.apps.dso.algo.wam;
using beltara.apps.dso.algo.wam.interfaces;
using beltara.api.tds.waveform;
using beltara.util;
using beltara.tds.proxies;
using Zalrotor.Scope.Applications.PWR;
using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.PWR.util;
using Zalrotor.Scope.Applications.PWR.XYplots;
using Zalrotor.Scope.Applications.PWR.wfm;
namespace Zalrotor.Scope.Applications.PWR.meas
{
    /// <summary> This calss is to compute avaerge plot signals which can used to calculate all the user inputs required value 
    /// usese classes  Abstract Measurement, PWRApplication, XYPlotController, WfmController, ResultController classes to 
    /// compute the indcutance value and displaying the respectively on screen</summary>
    public class CoreSaturationAveragePlotAlgorithm:CoreSaturationAlgo, CoreSaturationResultsInterface
    {
        /// <summary> To set total results for inductance</summary>
        private int NUM_RESULTS = 1;
        /// <summary> To dispaly  inductance values </summary>
        private System.String INDUCTANCE = " Inductance   :";
        /// <summary> To store results labels</summary>
        private System.String[] labels;
        /// <summary> To store results values </summary>
        private System.String[] resultValues;
        /// <summary> IAD WAM to store construction values required for calcualtion of inductance and core loss</summary>
        public static beltara.apps.dso.algo.wam.interfaces.ConstructionWAMInterface cwi;
        /// <summary> IAD WAM to store execution values required for calcualtion of inductance and core loss</summary>
        public static beltara.apps.dso.algo.wam.interfaces.ExecuteWAMInterface ewi;
        /// <summary> IAD WAM to store result values required for calcualtion of inductance and core loss</summary>
        public static beltara.apps.dso.algo.wam.interfaces.ResultWAMInterface rwi;
        /// <summary> To access XY plot controller methods like setXplottingsignals etc to set X and Y axis values</summary>
        private XYPlotController xyController;
        
        /// <summary> To access current source waveform required for plotting</summary>
        private StaticAllocatedShortWaveform curWfm;
        /// <summary> To access voltage source waveform required for plotting</summary> 
        private StaticAllocatedShortWaveform volWfm;
        
        /// <summary> To store waveformLength</summary>
        private int waveformLength;
        /// <summary> To store results values</summary> 
        private ResultRecord results;
        /// <summary> To compute core values</summary>
        protected internal StaticAllocatedShortWaveform coreAverageVoltageWaveform;
        /// <summary> To accumulate core values</summary>
        protected internal StaticAllocatedShortWaveform coreAverageCurrentWaveform;
        /// <summary> PWR Application Object varaible to access all the utility classes like PWR controllers,app etc</summary>
        internal PWRMeasurement aMeasurement;
        /// <summary> PWR TotalLossCompositeAlgorithm Object varaible to access components total loss algo</summary>
        internal TotalLossCompositeAlgorithm aTotalLossAlgorithm;
        /// <summary> Vertical system proxy is to access vertical controls</summary>
        internal VerticalSystemProxy m_objVerticalProxy;
        /// <summary> Measurement system proxy is to access measuremnet specific controls</summary>
        internal MeasurementSystemProxy m_objMeasProxy;
        /// <summary> Horizontal system proxy is to access horizontl controls</summary>
        internal HorizontalSystemProxy m_objHorizProxy;
        internal AcquisitionSystemProxy m_objAcqProxy;
        /// <summary> To hold the common arrays used for the average plot</summary>
        private CoreLossAveragePlotDataHolder aDataHolder;
        /// <summary> Constructor to initializes the class PWRAppinits,plot arrays and algortihm plotting parameters</summary>
        /// <reference>PWRAppinits</reference> PWRAPpinits varaible storing the PWR application object
        /// <reference>plotArrays</reference> results labels and results value arrays are initialized
        /// <reference>algorithmPlottingParameters</reference> all the plotting contants are set in here
        public CoreSaturationAveragePlotAlgorithm(beltara.dso.meas.AbstractMeasurement aParent):base(aParent)
        {
            // InitBlock must run first, because initPlotArrays writes into the labels and results
            // arrays that it allocates.
            this.InitBlock();
            initialize();
            initPlotArrays();
        }
        /// <summary> To set plotting contants in here</summary>
        private void  initPlotArrays()
        {
            labels[0] = INDUCTANCE;
            clearResults();
        }
        /// <summary> To store values with units in scientific format(eg;e+000,e-009,etc)</summary>
        protected internal NumberToScientificFormatter aFormatter = new NumberToScientificFormatter(5);
        /// <summary> To store edge indexes values</summary>
        public int[] edgeBuffer = null;
        /// <summary> To store edge values</summary>
        public double[] edgeBufferValue = null;
        
        /// <summary> To store average current values(output of coreloss)</summary>
        private short[] averageCurrentBuffer = null;
        /// <summary> To store average Voltage values(output of coreloss)</summary>
        private short[] averageVoltageBuffer = null;
        /// <summary> To store maximum average values</summary>
        private int[] maxEdgeIndexBuffer = null;
        /// <summary> To store  total number of edges</summary>
        private int edgeCounter = 0;
        /// <summary> To store edge values in case backward compatibilty</summary>
        private double lastEdgeValue = 0;
        /// <summary> To store number of cycles edges</summary>
        private int numberOfCycles = 0;
        /// <summary> To store current waveform vertical scale to get real current values</summary>
        private double currVertScale = 0.0;
        /// <summary> To store current waveform vertical offset to get real current values</summary>
        private double currVertOffset = 0.0;
        /// <summary> To store voltage waveform vertical scale to get real Voltage values</summary>
        private double volVertScale = 0.0;
        /// <summary> To store voltage waveform vertical offset to get real Voltage values</summary>
        private double volVertOffset = 0.0;
        /// <summary> To store start index of the waveform</summary>
        private int startIndex = 0;
        
        /// <summary> To store minimum number of points between two edges </summary>
        private double minNumberofDataPoints = 0.0;
        /// <summary> To store maximum number of points between two edges </summary>
        private double maxNumberofDataPoints = 0.0;
        /// <summary> To store current waveform maximum wavefrom point(vertical scale)</summary>
        private double maxCurrentValue = 0.0;
        /// <summary> To store Voltage waveform maximum wavefrom point(vertical scale) </summary>
        private double maxVoltageValue = 0.0;
        /// <summary> To store current waveform minimum wavefrom point(vertical scale)</summary>
        private double minCurrentValue = 0.0;
        /// <summary> To valtage waveform minimum wavefrom point(vertical scale)</summary>
        private double minVoltageValue = 0.0;
        /// <summary> To store maximum value of avergae current waveform</summary>
        private double peakMinAvgCurrentValue = 0.0;
        /// <summary> To store index of the maximum value of avergae current waveform</summary>
        private int peakMinAvgCurrentIndex = 0;
        /// <summary> To store average current in case of falling slope edge</summary>
        private double avgCurrentFallingValue = 0.0;
        /// <summary> To store average voltage in case of falling slope edge</summary>
        private double avgVoltageFallingValue = 0.0;
        /// <summary> To store average current in case of rising slope edge</summary>
        private double avgCurrentRisingValue = 0.0;
        /// <summary> To store average voltage in case of rising slope edge</summary>
        private double avgVoltageRisingValue = 0.0;
        /// <summary> To store average real Voltage wa eforms points multiplied with Real current wavefroms in case falling edge</summary>
        private double sumProductOfXY = 0.0;
        /// <summary> To store real current wavefroms points multiplied themselves in case falling edge</summary>
        private double sumProductOfXX = 0.0;
        /// <summary> To store average real Voltage wa eforms points multiplied with Real current wavefroms in case rising edge</summary>
        private double sumProductOfXYRising = 0.0;
        /// <summary> To store real Voltage wa eforms points multiplied themselves in case rising edge</summary>
        private double sumProductOfXXRising = 0.0;
        /// <summary> flag object variable used to debug the stored index values and values </summary>
        bool debug = false;
        /// <summary> To store caluclated inductance in case of falling edge</summary>
        private double fallingInductance = 0.0;
        /// <summary> To store caluclated inductance in case of rising edge</summary>
        private double risingInductance = 0.0;
        /// <summary> flag to find out whether edge is rising or falling</summary>
        bool rise_slope=false;
        
        public string[] coreLossResults = null;
        
        private double hyserisisBandLevel = 0.0;
        private short[] shortAverageCurrentValues = null;
        private short[] shortAverageVoltageValues = null;
        internal string Inductance = null;
        internal string CoreLoss = null;
        internal double finalInductance = 0.0;
        internal double finalPowerloss = 0.0;

        private CoreSaturationConfigInterface coreInterface = null;

        public int validLength = 0;
        public double[] powerSignal = null;
        
        internal NumberToScientificFormatter nsf = new NumberToScientificFormatter();
        /// <summary> To store the previously selected voltage source</summary>
        internal string previousVoltageSource = "";
        
        
        /// <summary> To get vertical scale of the b-h math waevform</summary>
        private double BHMathVerScale = 0.0;
        /// <summary> To get vertical offset of the b-h math waevform</summary>
        private double BHMathVerOffset = 0.0;
        /// <summary> To get horizontal scale of the b-h math waevform</summary>
        private double BHMathHorScale = 0.0;
        /// <summary> To get horizontal offset of the b-h math waevform</summary>
        private double BHMathHorOffset = 0.0;
        /// <summary> To get  units of the b-h math waevform</summary>
        private string BHMathUnit = null;
        // volt(v)* time(s) is divided by this scale to make h value 
        // are used to caluculate real H values from the higher precision waveforms
        private double mathScale = 0.0;
        private double mathOffset = 0.0;
        
        
        /// <summary> To calculate average plot values for current and voltage for number of edges points by accumulating each values and finding
        /// each values divded by number of cycle edges same procedure applied in case of each points </summary>
        /// <reference> currWfm is curent source waveform and corrsponding operations made on voltage waveform also volWfm</reference>
        public virtual void calcualteaverageplotdata()
        {
            int j = 0;
            int j1 = 0;
            int raw_c = 0; //raw current value. no vertical scale
            int raw_v = 0; //raw voltage
            int raw_cSum = 0; //raw current value sum
            int raw_vSum = 0; //raw current value sum
            double c = 0.0;
            double v = 0.0;
            int rw_c = 0;
            int rw_v = 0;
            int numCycles = NumberOfCycles;
            
            
            // For each sample position j, this averages that sample across all cycles, with each
            // cycle starting at its entry in maxEdgeIndexBuffer. Every start index plus
            // minNumberofDataPoints must stay inside the record.
            for (j = 0; j < minNumberofDataPoints; j++)
            {
                for (j1 = 0; j1 < numCycles; j1++)
                {
                    raw_c = curWfm.data[maxEdgeIndexBuffer[j1] + j];
                    raw_v = volWfm.data[maxEdgeIndexBuffer[j1] + j];
                    // Values are averaged in real units and then converted back to counts using
                    // the same scale and offset. This is the inverse of real = raw * scale -
                    // offset.
                    c += ((raw_c * currVertScale) - currVertOffset);
                    v += ((raw_v * volVertScale) - volVertOffset);
                }
                // NumberOfCycles must be at least 1 here; with 0 the average becomes NaN or
                // infinity.
                double cAvg=c/numCycles;
                double vAvg=v/numCycles;
                
                // The cast to short truncates toward zero. An average outside the short range
                // wraps instead of clamping.
                rw_c = (short) ((cAvg + currVertOffset) / currVertScale); //reconstruct raw current with vertical scale
                rw_v = (short) ((vAvg + volVertOffset) / volVertScale); //reconstruct raw voltage with vertical scale
                
                // The average cycle overwrites the first minNumberofDataPoints samples of both
                // records. waveformStatistics and initializePlot then read the averaged cycle
                // starting at index 0, so this has to run before them.
                curWfm.data[j] = (short) rw_c; //modify raw signal for average
                volWfm.data[j] = (short) rw_v; //modify raw signal for average
                
                c = 0.0;
                rw_c = 0;
                rw_v = 0;
                v = 0.0;
            }
        }
        
        /// <summary> To calculate average current plot values by accumulating each values and finding
        /// each values divded by number of cycle edges same procedure applied in case of each points </summary>
        public virtual void  averagingCurrentValues()
        {
            int j = 0;
            int j1 = 0;
            int raw_c = 0; //raw current value. no vertical scale
            double c = 0.0;
            int rw_c = 0;
            int numCycles = NumberOfCycles;
            
            for (j = 0; j < minNumberofDataPoints; j++)
            {
                for (j1 = 0; j1 < numCycles; j1++)
                {
                    raw_c = curWfm.data[maxEdgeIndexBuffer[j1] + j];
                    c += ((raw_c * currVertScale) - currVertOffset);
                }
                double cAvg=c/numCycles;
                rw_c = (short) ((cAvg + currVertOffset) / currVertScale); //reconstruct raw current with vertical scale
                averageCurrentBuffer[j] = (short) rw_c;
                c = 0.0;
                rw_c = 0;
            }
        }
        
        /// <summary> To get the high and low values of the current and voltage to check in checkLevels </summary>
        public virtual void  checkLevels()
        {
            CoreSaturationConfigInterface coreinterface = (CoreSaturationConfigInterface) PWR2App.Application.DataController
                .CoreSaturationConfigInterface;
            System.String inductanceUnits = coreinterface.CoreSaturationInductanceUnits;
            System.String edgesource = coreinterface.CoreSaturationInductanceedgeSource;
            m_objMeasProxy.ImmediateSource1 = edgesource;
            // Setting the immediate type selects which statistic ImmediateValue returns, so each
            // value must be read right after its own type is set.
            m_objMeasProxy.ImmediateType = "MINIMUM";
            double min = m_objMeasProxy.ImmediateValue;
            m_objMeasProxy.ImmediateType = "MAXIMUM";
            double max = m_objMeasProxy.ImmediateValue;
            double low = 0.0, high = 0.0;
            int tflag = 0;
            double refLevel = coreinterface.CoreSaturationInductanceAbsoluteRefLevel;
            double hysterisisLevel = coreinterface.CoreSaturationInductanceAbsoluteHysterisis;
            if (inductanceUnits.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_INDUCTANCE_LEVEL_ABSOLUTE))
            {
                // In absolute mode the hysteresis band is centred on the reference level. Example:
                // a reference of 1.0 and a hysteresis of 0.4 give a band from 0.8 to 1.2.
                low = (refLevel - (hysterisisLevel / 2));
                high = (refLevel + (hysterisisLevel / 2));
                // E252 is raised unless the edge source passes through the whole band. That
                // happens when the signal stays entirely below it or entirely above it, or when
                // either its minimum or its maximum falls inside it.
                if (max < low)
                {
                    tflag = 1;
                }
                else
                {
                    if (min > high)
                    {
                        tflag = 1;
                    }
                }
                if (max > high)
                {
                    if (min < high)
                    {
                        if (min > low)
                        {
                            tflag = 1;
                        }
                    }
                }
                else
                {
                    if (max > low)
                    {
                        if (max < high)
                        {
                            if (min < low)
                            {
                                tflag = 1;
                            }
                            else
                            {
                                if (min < high)
                                {
                                    if (min > low)
                                    {
                                        tflag = 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // In percentage mode the upper hysteresis limit must not exceed 100. Example: a
                // reference of 90 with a hysteresis of 30 gives 105 and raises E488.
                double tempRefLevel = coreinterface.CoreSaturationInductanceRefLevel + (coreinterface.CoreSaturationInductanceHysterisi / 2);
                if (tempRefLevel > 100)
                    throw new PWRException("E488");
            }

            if (1 == tflag)
            {
                throw new PWRException("E252");
            }
        }
        
        /// <summary> To calculate average  voltage plot values by accumulating each values and finding
        /// each values divded by number of cycle edges </summary>
        public virtual void  averagingVoltageValues()
        {
            int j = 0;
            int j1 = 0;
            int raw_v = 0; //raw current value. no vertical scale
            double v = 0.0;
            int rw_v = 0;
            int numCycles = NumberOfCycles;
            for (j = 0; j < minNumberofDataPoints; j++)
            {
                for (j1 = 0; j1 < numCycles; j1++)
                {
                    raw_v = volWfm.data[maxEdgeIndexBuffer[j1] + j];
                    v += ((raw_v * mathScale) - mathOffset);
                }
                double vAvg=v/numCycles;
                rw_v = (short) ((vAvg + mathOffset) / mathScale); //reconstruct raw current with vertical scale
                v = 0.0;
                rw_v = 0;
            }
            int ii = 0;
        }
        
        /// <summary> To calculate average falling slope  plot values for voltage and current by accumulating each values and finding
        /// each values divded by number of cycle edges </summary>
        public virtual void  calculateAverageFallingSlopeForCurrentAndVoltage()
        {
            avgCurrentFallingValue = 0.0;
            avgVoltageFallingValue = 0.0;
            int j = 0;
            
            for (j = peakMinAvgCurrentIndex; j <= minNumberofDataPoints; j++)
            {
                avgCurrentFallingValue = avgCurrentFallingValue + averageCurrentBuffer[j];
            }
            
            avgCurrentFallingValue = avgCurrentFallingValue / (minNumberofDataPoints - peakMinAvgCurrentIndex);
            avgVoltageFallingValue = avgVoltageFallingValue / (minNumberofDataPoints - peakMinAvgCurrentIndex);
        }
        
        /// <summary> To calculate average rising slope  plot values for voltage and current by accumulating each values and finding
        /// each values divded by number of cycle edges </summary>
        public virtual void  calculateAverageRisingSlopeForCurrentAndVoltage()
        {
            avgCurrentRisingValue = 0.0;
            avgVoltageRisingValue = 0.0;
            int j = 0;
            for (j = 0; j < peakMinAvgCurrentIndex; j++)
            {
                avgCurrentRisingValue = avgCurrentRisingValue + averageCurrentBuffer[j];
            }
            avgCurrentRisingValue = (double) ((double) avgCurrentRisingValue / (double) j);
            avgVoltageRisingValue = (double) ((double) avgVoltageRisingValue / (double) j);
        }

        public virtual void calculateShortAverageValues()
        {
            int size = this.MinimumNumberOfDataPoints;
            coreAverageVoltageWaveform = new StaticAllocatedShortWaveform(size);
            
            coreAverageVoltageWaveform.VerticalScale = BHMathVerScale;
            coreAverageVoltageWaveform.VerticalOffset = BHMathVerOffset;
            coreAverageVoltageWaveform.HorizontalScale = BHMathHorScale;
            coreAverageVoltageWaveform.HorizontalOffset = BHMathHorOffset;
            coreAverageVoltageWaveform.VerticalUnits = BHMathUnit;
            
            coreAverageCurrentWaveform = new StaticAllocatedShortWaveform(this.MinimumNumberOfDataPoints);
            coreAverageCurrentWaveform.VerticalScale = this.currVertScale;
            coreAverageCurrentWaveform.VerticalOffset = this.currVertOffset;
            coreAverageCurrentWaveform.HorizontalScale = curWfm.HorizontalScale;
            coreAverageCurrentWaveform.HorizontalOffset = curWfm.HorizontalOffset;
            coreAverageCurrentWaveform.VerticalUnits = curWfm.VerticalUnits;

            shortAverageCurrentValues = new short[size];
            shortAverageVoltageValues = new short[size];
        }
        
        /// <summary> To calculate minimum number of dta points in two edges  </summary>
        public virtual void  calculatingNumberofDataPointsinaCycle()
        {
            int i = 0;
            int j = -1;
            int numCycles = 0;
            int zeroCrossList = 0;

            try
            {
                waveformLength = this.WfmLength;
            }
            catch (System.Exception e)
            {
                throw new PWRException("E110");
            }

            convertShortToDoubleValues();
            
            // The returned value is 0 or 1 and shifts which edge begins each pair in
            // findPeakMinValue.
            startIndex = findfirstRiseOrFallSlopeFromTheWam();
            
            try
            {
                findPeakMinValue();

            }
            catch (System.Exception e)
            {
                throw new PWRException("E801");
            }

            
            // This loop keeps the smallest spacing between consecutive cycle starts, so every
            // cycle holds that many samples. The first spacing only seeds the comparison.
            minNumberofDataPoints = maxEdgeIndexBuffer[1] - maxEdgeIndexBuffer[0];
            j = 0;
            
            // The walk stops at an unused slot, which findPeakMinValue leaves as zero, or when a
            // start index comes within 2 samples of the last edge. Each step counts one cycle.
            while ((maxEdgeIndexBuffer[j] < lastEdgeValue - 2) && (maxEdgeIndexBuffer[j + 1] != 0))
            {
                if (minNumberofDataPoints > (maxEdgeIndexBuffer[j + 1] - maxEdgeIndexBuffer[j]))
                    minNumberofDataPoints = maxEdgeIndexBuffer[j + 1] - maxEdgeIndexBuffer[j];
                numCycles++;
                zeroCrossList += 2;
                j = j + 1;
            }
            
            NumberOfCycles = numCycles;
        }
        
        /// <summary> To calculate inductance taking into  account entire number of points of the edge waveform </summary>
        public virtual void  consideringAllDataPointfForInductanceCalculation()
        {
            int k = 0;
            int raw_c = 0; //raw current value. no vertical scale
            int raw_v = 0; //raw volatege value. no vertical scale
            double c = 0.0;
            double v = 0.0;
            double cAvg = 0.0;
            double vAvg = 0;
            double ratioBH = 0.0;
            

            double tempsumProductOfXYRising = 0.0;
            double tempsumProductOfXXRising = 0.0;
            double tempsumProductOfXYFalling = 0.0;
            double tempsumProductOfXXFalling= 0.0;
            
            int waveLength = WfmLength;
            double horizScale = volWfm.HorizontalScale;
            double horizOffset = volWfm.HorizontalOffset;
            double volVerScale = volWfm.VerticalScale;
            double volVerOffset = volWfm.VerticalOffset;
            double mathscale, mathoffset;
            double mathMax, mathMin;
            double tSum, tAvg, tAvgCurrent, vtp;
            double current, volt, previousSum;
            
            int j, k2;
            int numFallingEdges, numCycles, totalNumberPoints;

            // start at the first sample of the record
            int startIndex = 0;
            // stop one sample before the end of the record
            int endIndex = waveLength - 1;
            
            // calc Voltage: first multiply each voltage by time(dpj2) 
            // = sum; prime the loop with 3 elements.
            //
            // j is the pointer to with waveform sample in that direction (waveform min to waveform max) 
            // i find the range necessary for the H values (min/mix) we start with a few points
            // to prime the list.
            
            // (taking the average of starting and next voltage sample) * horizScale, (removing voltage offset and scaling it up)
            previousSum = ((((volWfm.data[startIndex] * volVerScale) - volVerOffset) + ((volWfm.data[startIndex + 1] * volVerScale) - volVerOffset)) / 2) * horizScale;
            
            // pre add the ending since we will promise next		
            tAvg =
                previousSum +
                ((((volWfm.data[startIndex + 1] * volVerScale) - volVerOffset) + ((volWfm.data[startIndex] * volVerScale) - volVerOffset)) / 2) * horizScale;
            
            tAvgCurrent = tAvg;
            
            // Trapezoid rule: each step adds the mean of two neighbouring samples times the sample
            // interval. Example: 1 V and 3 V with a 1e-6 s interval add 2e-6 Vs. The loop keeps
            // the largest running sum in tAvg and the smallest in tAvgCurrent.
            for (j = startIndex; j < endIndex; j++)
            {
                // This reads data[j + 1], so the loop has to stop one sample before the end of the
                // record.
                tSum = previousSum + (((volWfm.data[j + 1] * volVerScale) - volVerOffset) + ((volWfm.data[j] * volVerScale) - volVerOffset)) / 2 * horizScale;
                previousSum = tSum;
                if (tSum > tAvg)
                    tAvg = tSum;
                if (tSum < tAvgCurrent)
                    tAvgCurrent = tSum;
                tSum = 0;
            }
            // make all the voltages a 16-bit number, Vs(voltage seconds) * scale does
            // the real magnetic h values are used to caluculate real H values from the higher precision waveforms
            // scale and offset are calculated here. 
            // user scale/offset have no direct connection.
            
            mathscale = (tAvg - tAvgCurrent) / 38400;
            // A flat voltage record gives a zero range, and the division in the next loop would
            // have no meaningful scale, so E553 is raised first.
            if (mathscale == 0)
            {
                throw new PWRException("E553");
            }
            // The offset is the negative midpoint of the highest and lowest running sums.
            mathoffset = -(tAvg + tAvgCurrent) / 2;
            // reset calc var
            tSum = 0;
            previousSum = 0;
            
            k2 = 0;
            
            // This second pass repeats the same trapezoid sum and writes each running sum back
            // into the voltage record as counts. From here on, volWfm.data holds integrated
            // volt-seconds and no longer holds raw volts.
            for (j = startIndex; j < endIndex; j++)
            {
                tSum = previousSum + (((volWfm.data[j + 1] * volVerScale) - volVerOffset) + ((volWfm.data[j] * volVerScale) - volVerOffset)) / 2 * horizScale;
                previousSum = tSum;
                volWfm.data[j] = (short) ((tSum + mathoffset) / mathscale);
                tSum = 0;
            }

            double i_Scale = mathscale;
            double i_Offset = mathoffset;

            // reset calc var
            int dpjstart = 0;
            int dpjstop = WfmLength - 1;
            int dpj_range = dpjstop - dpjstart;
            
            // These are the means of current and integrated voltage over the whole record. They
            // are taken first so the next pass can work on deviations from them.
            for (j = dpjstart; j < dpjstop; j++)
            {
                current = (curWfm.data[j] * currVertScale) - currVertOffset; //to get real values 
                volt = (volWfm.data[j] * i_Scale) - i_Offset; //to get real values 
                cAvg = cAvg + current;
                vAvg = vAvg + volt;
            }
            cAvg = cAvg / dpj_range;
            vAvg = vAvg / dpj_range;

            //Calculating Difference from Mean Value
            
            for (j = dpjstart; j < dpjstop; j++)
            {
                current = (curWfm.data[j] * currVertScale) - currVertOffset; //to get real values 
                volt = (volWfm.data[j] * i_Scale) - i_Offset; //to get real values 

                // These are least-squares sums on centred data. The slope of volt-seconds against
                // current is Sxy/Sxx, which is the inductance in henries.
                sumProductOfXY = sumProductOfXY + (current - cAvg) * (volt - vAvg);
                sumProductOfXX = sumProductOfXX + (current - cAvg) * (current - cAvg);
            }

           
            // Worked example: currents of 0, 1 and 2 A with 0, 2e-3 and 4e-3 Vs give Sxy = 4e-3
            // and Sxx = 2, so the inductance is 2e-3 H. If the current is constant, Sxx is 0 and
            // the double division gives infinity or NaN with no exception.
            finalInductance = (double)sumProductOfXY / sumProductOfXX;

            results.RealValue = (double)((double)sumProductOfXY / sumProductOfXX);
            results.Units = "H";
            // Slot 0 of coreLossResults holds the engineering-formatted value and slot 1 holds its
            // units. InductanceResult and updateResults read the result from these two slots.
            this.coreLossResults[0] = results.getEnggValue();
            this.coreLossResults[1] = results.Units;
        }
        
        public virtual void convertShortToDoubleValues()
        {
            curWfm = PWR2App.Application.WfmController.SourceOneWfm;
            volWfm = PWR2App.Application.WfmController.SourceTwoWfm;

            volVertOffset = volWfm.VerticalOffset;
            volVertScale = volWfm.VerticalScale;

            currVertOffset = curWfm.VerticalOffset;
            currVertScale = curWfm.VerticalScale;

            this.BHMathVerScale = volWfm.VerticalScale;
            this.BHMathVerOffset = volWfm.VerticalOffset;
            this.BHMathHorScale = volWfm.HorizontalScale;
            this.BHMathHorOffset = volWfm.HorizontalOffset;
            this.BHMathUnit = volWfm.VerticalUnits;
        }
        public virtual void coreLoss()
        {
            int k = 0;
            int raw_c = 0; //raw current value. no vertical scale
            int raw_v = 0; //raw volatege value. no vertical scale
            double c = 0.0;
            double v = 0.0;
            double cAvg = 0;
            double vAvg = 0;
            
            
            // update the waveforms (this implementation does all the processing)
            app.WfmController.SourceTwo = VoltageSource;
            WfmController objWfmCtlr = PWR2App.Application.WfmController;
            try
            {
                // The span 0 to 100 passes the whole record to waveform processing. Any failure is
                // reported as E102.
                WaveformSpan span = new WaveformSpan(0, 100);
                objWfmCtlr.processSourceTwoWaveform(span);
            }
            catch (System.Exception) // swallow it.. throw PWR
            {
                throw new PWRException("E102");
                
            }
            
            double volVerScale = volWfm.VerticalScale; //plot it, not raw volts
            volVerScale = volWfm.VerticalScale; //plot it, not raw volts
            double volHorzScale = volWfm.HorizontalScale;
        }
        public virtual void  countNumberOfEdgesFromWam()
        {
            lastEdgeValue = edgeBuffer[edgeCounter - 1];
        }

        /// <summary> To caluclate indcutance and coreLoss and display the results on the screen after execution of the algors</summary>
        /// <reference>results</reference> To store inductance and core loss values(results values)
        /// <reference>aMeasurement</reference> To access measurment object to access measurement specific algorithms etc
        /// <reference>Inductance</reference> To store values for display
        public virtual void  displayResults()
        {
            System.String[] results = CoreLossResults;
            System.String Inductance = new System.Text.StringBuilder().ToString();
            if (PWR2App.Application.Measurement.getAlgorithmName().Equals(Constants_Fields.MEAS_TOTAL_LOSS))
            {
                Inductance = nsf.stringForValue(PWR2App.Application.ResultController.TotalLossMagneticLossResultsInterface.PowerLossInDouble) + "W";
            }
        }
        
        /// <summary> To caluclate indcutance and coreLoss(execution) and update the results on the screen i.e.results </summary>
        /// <reference>coreInterface</reference> To get coreInterface outputs
        /// <reference>edgeCounter</reference> To store number of edges
        /// <reference>Sequencer</reference> To get сequencing mode
        /// <reference>xyController</reference> To update results in oscscope screen
        /// <reference>warningflag</reference> To cehck warnign preference
        /// <exception cref="PWRException">To throw all the errors reported in algorithms</exception>
        /// <seealso cref="PWRException"/>
        public override void  execute()
        {
            coreInterface = (CoreSaturationConfigInterface) PWR2App.Application.DataController.CoreSaturationConfigInterface;
            try
            {
                // countNumberOfEdgesFromWam reads edgeBuffer[edgeCounter - 1], so an edge count of
                // zero throws here and is reported as E801.
                countNumberOfEdgesFromWam();
            }
            //In case of number of edges is less than 2(i.e.1) then throw an error messsage
            catch (System.Exception e)
            {
                throw new PWRException("E801");
            }

             //In case of number of edges is less than 2(i.e.1) then throw an error messsage
            if ((edgeBuffer[1] - edgeBuffer[0]) > 2 && (edgeCounter > 2))
            {
                //Getting Current Waveform and Voltage Waveform Record Length
                waveformLength = WfmLength;

                try
                {
                    //calculate mininum number of datapoints required
                    calculatingNumberofDataPointsinaCycle();
                }
                catch (System.Exception e)
                {
                    throw new PWRException("E801");
                }
            
                // checking minimum number of data points
                if (minNumberofDataPoints > 10)
                {
                    try
                    {
                     
                            // The order matters. Integration rewrites the voltage record as
                            // volt-seconds before it is averaged, averaging writes the mean cycle
                            // to index 0, and statistics and plot limits then read that mean
                            // cycle.
                            consideringAllDataPointfForInductanceCalculation(); //calcualtion of eninductance
                            coreLoss();  //calculation of coreloss
                            integration();
                            calcualteaverageplotdata();
                            waveformStatistics();
                            setCorePlotAvgData();
                     }
                    catch (System.Exception e)
                    {
                        throw new PWRException("E801");
                    }
                   
                    initializePlot();
                    bool isSingleMode = !PWR2App.Application.Sequencer.getSequencingMode().ToUpper().Equals(SequencerInterface_Fields.FREE_RUN.ToUpper());
                    xyController.XYPlotModel.UpdateMeasurementSelection = Zalrotor.Scope.Applications.PWR.interfaces.constants.Constants.INDUCTANCE;
                    xyController.updatePlot(false, true, false);
                    updateResults(null, 0);

                   
                }
                else
                {
                    //If number of dta poinst is less than 10 points then throw an error 
                    throw new PWRException("E801");
                }

                // The warning fires when any plotted extreme lies outside 1e-15 to 1e15 in
                // magnitude, which includes an exact zero. It is reported only when the
                // Warningshown flag is set.
                if (Math.Abs(maxVoltageValue) > 1e+15 || Math.Abs(maxVoltageValue) < 1e-15 ||
                    Math.Abs(minVoltageValue) > 1e+15 || Math.Abs(minVoltageValue) < 1e-15 ||
                    Math.Abs(maxCurrentValue) > 1e+15 || Math.Abs(maxCurrentValue) < 1e-15 ||
                    Math.Abs(minCurrentValue) > 1e+15 || Math.Abs(minCurrentValue) < 1e-15)
                {
                    if (coreInterface.Warningshown)
                    {
                        ErrorNotifier.Notifier.reportWarning(806);
                    }
                }

                
                try
                {
                    setValuesForAvgPlot();
                }
                catch (System.Exception e)
                {
                    throw new PWRException("E102");
                }
            }
            else
            {
                //If only one edge is available then throw an error message
                throw new PWRException("E801");
            }
        }
        
        /// <summary> To clean up all the varaibles and reset the scope parameters reset coupling,gating etc
        /// </summary>
        public override void  finalize()
        {
            // On finalize, the voltage channel is returned to DC coupling, and zoom, cursors and
            // the math channel are turned off.
            m_objVerticalProxy.setCouplingForChannel(VoltageSource, "DC");
            Zalrotor.Scope.Applications.PWR.wfm.CommonConfiguration commonConfig = PWR2App.Application.CommonConfigController;
            commonConfig.zoomModeOff();
            commonConfig.cursorModeOff();
            commonConfig.resetMathChannel();
        }
        /// <summary>To clear all the remaning class varaibles when oscscop measuremnts are removed</summary>
        public override void  finalizeSequencer()
        {
            PWR2App.Application.Measurement.fireInformationMessage(PropertyNameConstants.INFORMATION_MESSAGE_DISPOSE, null);
        }

        public virtual int findfirstRiseOrFallSlopeFromTheWam()
        {
            double pathway = rwi.FirstEdgeOneType;
            int k = 0;
            
            // reassign pathway  to rise_slope if it is rise slope
            if (pathway == 1)
            {
                rise_slope = true;
            }
            else if (pathway == 2)
            {
                rise_slope = false;
            }
            
            // A first edge of type 1 (rising) skips one edge, so edge pairs start one edge later.
            // Any type other than 1 or 2 keeps the previous rise_slope, which resetall sets to
            // false.
            if (rise_slope)
            {
                k++;
            }
            return k;
        }
        /// <summary>To compute the maximum average value index from the start index  </summary>
        public virtual void  findPeakMaxValue()
        {
            int r_start;
            int r_end;
            int raw_i = 0;
            
            // The buffer is reallocated at twice the edge count. Only the debug path fills it
            // beyond zeroing.
            maxEdgeIndexBuffer = new int[edgeCounter * 2];
            
            int maxvalueindex = 0;
            int j = 0;
            int k = 0;
            int i = 0;
            int max_int = 0;
            int cur_i = 0;

            int raw_i_massaged = 0;
            double maxValue = 0.0;
            double it = 0.0;
            double tempMax = 0.0;
            
            for (i = 0; i < edgeCounter * 2; i++)
            {
                maxEdgeIndexBuffer[i] = 0;
            }
            
            if (debug)
            {
                max_int = 0;
                i = 0;
                
                for (i = 0; !(i > edgeCounter);)
                {
                    r_start = edgeBuffer[startIndex + j];
                    r_end = edgeBuffer[startIndex + 1 + j];
                    raw_i = r_start + 1;
                    cur_i = maxvalueindex;
                    
                    it = curWfm.data[r_start] * currVertScale - currVertOffset;
                    maxValue = it;
                    k = r_start;
                    for (k = r_start; k < r_end; k++)
                    {
                        it = curWfm.data[raw_i] * currVertScale - currVertOffset;
                        if (it > maxValue)
                        {
                            maxValue = it;
                            maxvalueindex = raw_i;
                        }
                        raw_i = raw_i + 1;
                    }
                    
                    if (maxvalueindex == cur_i)
                        maxvalueindex = (r_start + r_end) / 2; //if for any reason max value cant be found make it the average 
                    
                    if (r_end != 0)
                    {
                        maxEdgeIndexBuffer[max_int] = maxvalueindex; //write the maxvlaue index if there is a double crossing
                    }
                    i += 2;
                    max_int += 1;
                    j += 2;
                }
            }
        }

        public virtual void findPeakMinValue()
        {
            int rw_start = 0;
            int rw_end = 0;
            int raw_i = 0;
            int i2 = 0;
            int minvalueindex = 0;
            int j = 0;
            int k = 0;
            int j2 = 0;
            int max_int = 0;
            int cur_i = 0;
            int raw_i_massaged = 0;
            short minValue = 0;
            double tminValue = 0.0;
            short t1 = 0;

            // The buffer is zeroed first so the cycle walk in
            // calculatingNumberofDataPointsinaCycle can treat a zero entry as the end of the valid
            // starts.
            for (j2 = 0; j2 < maxEdgeIndexBuffer.Length; j2++)
            {
                maxEdgeIndexBuffer[j2] = 0;
            }

            max_int = 0;
            k = 0;
            // Edges are taken two at a time. Each pair (start, end) yields the index of the
            // smallest raw current sample between them, and that index becomes one cycle start.
            while ((k + startIndex) < edgeCounter)
            {
                rw_start = edgeBuffer[startIndex + j];
                rw_end = edgeBuffer[startIndex + 1 + j];
                raw_i = rw_start + 1;
                cur_i = minvalueindex;
                
                minValue = curWfm.data[rw_start];
                i2 = rw_start;
                for (i2 = rw_start; i2 < rw_end; i2++)
                {

                    t1 = curWfm.data[raw_i];

                    if (t1 < minValue)
                    {
                        minValue = t1;
                        minvalueindex = raw_i;
                    }
                    raw_i += 1;
                }
                
                // If no lower sample is found after the first one, the index would repeat the
                // previous pair's result, so the midpoint of the pair is used instead.
                if (minvalueindex == cur_i)
                    minvalueindex = (rw_start + rw_end) / 2; //if for any reason max value cant be found make it the average 
                
                // A zero end index marks an unused edge slot, so nothing is written for it.
                if (rw_end != 0)
                {
                    maxEdgeIndexBuffer[max_int] = minvalueindex; //write the maxvlaue index if there is a double crossing
                }

                j += 2;
                max_int += 1;
                k += 2;
            }
        }
        /// <summary> Initialize function used to initializes buffers(edge) required for the algorithm
        /// <reference>edgeBuffer</reference> global variable for edge indexes
        /// <reference>edgeBufferValue</reference> global variable for edge values
        ///WAMException is connection failed exception
        /// </summary>
        /// <seealso cref="WAMException"/>
        public virtual void  initialize()
        {
            try
            {
                // A failed WAM lookup is ignored here and leaves the static reference unchanged.
                // Later calls would then use the earlier or null interface.
                cwi = (ConstructionWAMInterface) WAMController.getConstructionWAMController(9);
            }
            catch (beltara.apps.dso.algo.wam.util.WAMException we)
            {
            }
            
            
            
            try
            {
                ewi = (ExecuteWAMInterface) WAMController.ExecuteWAMController;
            }
            catch (beltara.apps.dso.algo.wam.util.WAMException we_0)
            {
            }
            
            
            
            try
            {
                rwi = (ResultWAMInterface) WAMController.ResultWAMController;
            }
            catch (beltara.apps.dso.algo.wam.util.WAMException we_1)
            {
            }
            
            
            results = new ResultRecord();
            // There are ten result slots. Slots 0 and 1 carry the inductance value and units, and
            // CoreResult reads slots 2 and 3.
            coreLossResults = new string[10];
            
            int maxrecordlength = PWR2App.Application.ApplicationInpts.getMaxRecordlength();


            // These buffers are shared with the WAM controller, so edge finding fills them in
            // place for this class to read.
            edgeBuffer = PWR2App.Application.WamController.IndexEdgeBuffer1;
            edgeBufferValue = PWR2App.Application.WamController.TimeEdgeBuffer1;
            maxEdgeIndexBuffer = PWR2App.Application.WamController.IndexEdgeBuffer2;
        }
        /// <summary> Iniliazes WAM (Wave Arthematic module  Called before executeWam)</summary>
        /// <reference>cwi</reference> To accesss construction WAM
        /// <reference>ewi</reference> To accesss execution WAM
        /// <reference>rwi</reference> To accesss result WAM
        /// <exception cref="PWRException">To check algortihm connection and execution</exception>
        /// <seealso cref="PWRException"/>
        protected internal virtual void  initializeforWAMForAveragePlot()
        {

            System.String currSource = CurrentSource;
            System.String volSource = VoltageSource;
            CoreSaturationConfigInterface coreinterface = PWR2App.Application.DataController.CoreSaturationConfigInterface;
            checkLevels();
            sbyte ch1 = PWR2App.Application.WamController.getWamChannelSourcebyte(volSource);
            sbyte ch2 = PWR2App.Application.WamController.getWamChannelSourcebyte(currSource);
            System.String edgesrc = coreinterface.CoreSaturationInductanceedgeSource;
            sbyte ch3 = PWR2App.Application.WamController.getWamChannelSourcebyte(edgesrc);
            // The carryover flags of all three channels are cleared before resetAll and edge
            // finding.
            beltara.apps.dso.algo.wam.util.WfmChunkInfo.getWfmChunkInfo(ch1).CarryoverFlag = false;
            beltara.apps.dso.algo.wam.util.WfmChunkInfo.getWfmChunkInfo(ch2).CarryoverFlag = false;
            beltara.apps.dso.algo.wam.util.WfmChunkInfo.getWfmChunkInfo(ch3).CarryoverFlag = false;
            System.String inductanceUnits = coreinterface.CoreSaturationInductanceUnits;
            beltara.apps.dso.algo.wam.WAMController.resetAll();
            
            // Percentage and absolute modes feed different reference and hysteresis settings, and
            // the hysteresis-in-volt flag must match the mode chosen.
            if (inductanceUnits.Equals(CoreSaturationConfigInterface_Fields.CORE_SATURATION_INDUCTANCE_LEVEL_PERCENTAGE))
            {
                cwi.isHysteresisInVolt(false);
                cwi.setRefLevel(coreinterface.CoreSaturationInductanceRefLevel);
                cwi.Hysteresis = coreinterface.CoreSaturationInductanceHysterisi;
            }
            else
            {
                cwi.isHysteresisInVolt(true);
                cwi.setRefLevel(coreinterface.CoreSaturationInductanceAbsoluteRefLevel);
                cwi.Hysteresis = coreinterface.CoreSaturationInductanceAbsoluteHysterisis;
            }
            
            // buffer one
            int buffer_no = 0;
            cwi.EdgeIndexBuffer = edgeBuffer;
            cwi.setSlope((sbyte) 3); // set slope
            cwi.setChannel(ch3);
            cwi.isEdgeIndexrequired(true);
            cwi.setEdgeBuffer(edgeBufferValue);
            // Edges are found on whichever of the voltage or current waveforms matches the
            // configured edge source. Any other source falls to the current waveform object, which
            // preExecute has loaded with the edge source in that case.
            if (edgesrc.Equals(volSource))
            {
                cwi.Waveform = VoltageWfm;
            }
            else
            {
                cwi.Waveform = CurrentWfm;
            }
            try
            {
                ewi.executeEdgeFinding();
                PWR2App.Application.WamController.EdgeBufferLength1 = rwi.NumEdgesInBufferOne;
            }
            catch (System.Exception e)
            {
                throw new PWRException("E801");
            }
            
            // The number of usable edges is one less than the reported buffer length. Zero or
            // fewer raises E801 before any later step indexes the buffers.
            edgeCounter = PWR2App.Application.WamController.TimeEdgeBufferLength1 - 1;
            if (!(edgeCounter > 0))
            {
                throw new PWRException("E801");
            }
        }
        
        /// <summary> To initialzie references to array varaibles </summary>
        protected internal virtual void  initializeReferenceBuffers()
        {
            aDataHolder = PWR2App.Application.CoreLossAveragePlotDataHolder;

            averageVoltageBuffer = aDataHolder.CommonXArray;
            averageCurrentBuffer = aDataHolder.CommonYArray;
        }
        
        /// <summary> To calculate B/H math plot for external tracking </summary>
        public virtual void  integration()
        {
            double VoltageAtminustOne;
            double horizScale = 0, horizOffset = 0, volVerScale = 0, volVerOffset = 0;
            double mathMax = 0.0, mathMin = 0.0;
            double tSum = 0.0, tAvg = 0.0, tAvgCurrent =0.0, ratioHB=0.0, vtp = 0, voltage = 0, previousSum = 0;
            
            int j = 0; 
            int waveLength;
            
            waveLength = WfmLength;

            horizScale = volWfm.HorizontalScale;
            horizOffset = volWfm.HorizontalOffset;
            volVerScale = volWfm.VerticalScale;
            volVerOffset = volWfm.VerticalOffset;
            
            int numCycles = NumberOfCycles;
            // get index to first falling edge
            int startIndex = maxEdgeIndexBuffer[0];
            // get index to middle of last rising edge
            int endIndex = maxEdgeIndexBuffer[numCycles] + 1;
            
            // calc Voltage: first multiply each voltage by time(dpj2) 
            // = sum; prime the loop with 3 elements.
            //
            // j is the pointer to with waveform sample in that direction (waveform min to waveform max) 
            // i find the range necessary for the H values (min/mix) we start with a few points
            // to prime the list.
            
            // (taking the average of starting and next voltage sample) * horizScale, (removing voltage offset and scaling it up)
            previousSum = ((((volWfm.data[startIndex] * volVerScale) - volVerOffset) + ((volWfm.data[startIndex + 1] * volVerScale) - volVerOffset)) / 2) * horizScale;
            
            // pre add the ending since we will promise next
            tAvg = previousSum + ((((volWfm.data[startIndex + 1] * volVerScale) - volVerOffset) + ((volWfm.data[startIndex] * volVerScale) - volVerOffset)) / 2) * horizScale;
            
            tAvgCurrent = tAvg;
            
            for (j = startIndex; j < endIndex; j++)
            {
                tSum = previousSum + ((((volWfm.data[j + 1] * volVerScale) - volVerOffset) + ((volWfm.data[j] * volVerScale) - volVerOffset)) / 2) * horizScale;
                previousSum = tSum;
                if (tSum > tAvg)
                    tAvg = tSum;
                if (tSum < tAvgCurrent)
                    tAvgCurrent = tSum;
                tSum = 0;
            }
            // make all the voltages a 16-bit number, Vs(voltage seconds) * scale does
            // the real magnetic h values are used to caluculate real H values from the higher precision waveforms

            // scale and offset are calculated here. 
            // user scale/offset have no direct connection.
            
            mathScale = (tAvg - tAvgCurrent) / 38400;
            if (mathScale == 0)
            {
                throw new PWRException("E553");
            }
            mathOffset = -(tAvg + tAvgCurrent) / 2;
            // reset calc var

            tSum = 0;
            previousSum = 0;
            
            int k2 = 0;
            
            // The voltage record is overwritten in place with integrated counts between startIndex
            // and endIndex. Samples outside that span keep their old contents.
            for (j = startIndex; j < endIndex; j++)
            {
                tSum = previousSum + (((volWfm.data[j + 1] * volVerScale) - volVerOffset) + ((volWfm.data[j] * volVerScale) - volVerOffset)) / 2 * horizScale;
                previousSum = tSum;
                volWfm.data[j] = (short) ((tSum + mathOffset) / mathScale);
                tSum = 0;
            }

            // The averaged plot and calcualteaverageplotdata read the voltage through these new
            // scale and offset values. For that reason this method must run before averaging, and
            // later reads treat voltage as volt-seconds ("Vs").
            BHMathVerScale = mathScale;
            BHMathVerOffset = mathOffset;
            BHMathHorScale = this.curWfm.HorizontalScale;
            BHMathHorOffset = this.curWfm.HorizontalOffset;
            BHMathUnit = "Vs";

            // The waveform's own vertical settings are replaced as well. Any later reader of
            // volWfm scale and offset sees the integrated units, not the acquired ones.
            volWfm.VerticalScale = mathScale;
            volWfm.VerticalOffset = mathOffset;

            volVertScale = mathScale;
            volVertOffset = mathOffset;

        }
        
        /// <summary> To set measurements settup used in plotAlgorithm</summary>
        public virtual void  plotSetupConfig()
        {
        }
        
        /// <summary> To set all the initialization values in preExecute method</summary>
        /// <reference>sourceType</reference> to init source type
        /// <reference>tracking</reference> set when the edge source is neither the current nor the voltage source
        /// <exception cref="PWRException">To check connection errors</exception>
        /// <seealso cref="PWRException"/>
        public override void preExecute(System.Object currentItem)
        {
            System.String sourceType = getSourceType();
            bool tracking = false;

            coreInterface = PWR2App.Application.DataController.CoreSaturationConfigInterface;
            System.String edgeSource = coreInterface.CoreSaturationInductanceedgeSource;
            preImportChecks(sourceType);
            
            System.String TempVoltageSource = app.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
            
            checkIfSourceParamsEqual(sourceType, TempVoltageSource, edgeSource);
            // The fields are cleared before processing begins, including the least-squares sums
            // that the inductance fit adds to.
            resetall();

            // check required length 
            minRecLengthMessage(app.WfmChunkModule.getRecordLength(VoltageSource));
            
            Zalrotor.Scope.Applications.PWR.wfm.WfmController wfmController = app.WfmController;
            // When the edge source is neither the current nor the voltage source, source one is
            // loaded with the edge source so edges are found on it.
            if (edgeSource.Equals(CurrentSource) || edgeSource.Equals(VoltageSource))
            {
                wfmController.SourceOne = CurrentSource;
                wfmController.SourceTwo = VoltageSource;
            }
            else
            {
                tracking = true;
                wfmController.SourceOne = edgeSource;
                wfmController.SourceTwo = VoltageSource;
            }

            // update the waveforms (this implementation does all the processing)
            WaveformSpan span = new WaveformSpan(0, 100);
            try
            {
                wfmController.processSourceOneWaveform(span);
                wfmController.processSourceTwoWaveform(span);
            }
            catch (System.Exception e) // swallow it.. throw PWR
            {
                throw new PWRException("E102");
            }
            
            initializeforWAMForAveragePlot();
            // After edge finding, source one is switched back to the current source and
            // reprocessed, so later calculations use current data. This must come after
            // initializeforWAMForAveragePlot.
            if (tracking)
            {
                try
                {
                    app.WfmController.SourceOne = CurrentSource;
                    wfmController.processSourceOneWaveform(span);
                }
                catch (System.Exception e) // swallow it.. throw PWR
                {
                    throw new PWRException("E102");
                }
            }
        }
        
        public override void  pwrExecute()
        {
        }
        /// <summary>To clear all the global varaibles initialized in this class</summary>
        public virtual void  resetall()
        {
            edgeCounter = 0;
            lastEdgeValue = 0.0;
            numberOfCycles = 0;
            currVertScale = 0.0;
            currVertOffset = 0.0;
            volVertScale = 0.0;
            volVertOffset = 0.0;
            startIndex = 0;
            minNumberofDataPoints = 0.0;
            maxNumberofDataPoints = 0.0;
            maxCurrentValue = 0.0;
            maxVoltageValue = 0.0;
            minCurrentValue = 0.0;
            minVoltageValue = 0.0;
            peakMinAvgCurrentValue = 0.0;
            peakMinAvgCurrentIndex = 0;
            avgCurrentFallingValue = 0.0;
            avgVoltageFallingValue = 0.0;
            avgCurrentRisingValue = 0.0;
            avgVoltageRisingValue = 0.0;
            sumProductOfXY = 0.0;
            sumProductOfXX = 0.0;
            sumProductOfXYRising = 0.0;
            sumProductOfXXRising = 0.0;
            waveformLength = 0;
            fallingInductance = 0.0;
            risingInductance = 0.0;
            rise_slope = false;
            // Ten slots are cleared to match the array created in initialize.
            for (int p = 0; p < 10; p++)
            {
                coreLossResults[p] = "";
            }
        }
        /// <summary>To update the results on the screen and send them as remote results</summary>
        /// <reference>coreInterface</reference> To get coreInterface outputs
        /// <exception cref="PWRException">To throw all the errors reported in algorithms</exception>
        /// <exception cref="System.Exception">To throw all the errors reported in algorithms</exception>
        /// <seealso cref="PWRException"/>
        public override void  resultsReady()
        {
            coreInterface = PWR2App.Application.DataController.CoreSaturationConfigInterface;
            coreInterface.Warning = false;
            PWRPropertyChangedEventArgs e = new PWRPropertyChangedEventArgs(PropertyNameConstants.CORE_SATURATION_AVG_PLOT_RESULTS);
            OnPropertyChange(e);
            
            sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_INDUCTANCE_VALUE, null,InductanceResult);
        }
        
        /// <summary> To set oscope plot parameters like x axis and y axis etc </summary>
        public virtual void  setCorePlotAvgData()
        {

            xyController = PWR2App.Application.XYPlotController;
            xyController.XYPlotModel.XYData.YdataMin = minCurrentValue;
            xyController.XYPlotModel.XYData.YdataMax = maxCurrentValue;
            xyController.XYPlotModel.XYData.XdataMin = minVoltageValue;
            xyController.XYPlotModel.XYData.XdataMax = maxVoltageValue;
        }
        /// <summary> To set source setup and check parameters equality </summary>
        /// <reference>edgeSource</reference> To get edge source from intface(getter)
        /// <reference>mathSource</reference> To get mathdestination from intface(getter)
        /// <reference>tempVoltageSource</reference> To get temporary voltage source
        /// <exception cref="PWRException">To check core sens settings</exception>
        /// <seealso cref="PWRException"/>
        public override void  setupInit()
        {

            ValidateSources();
            CoreSaturationConfigInterface coreinterface = PWR2App.Application.DataController.CoreSaturationConfigInterface;
            System.String edgeSource = coreinterface.CoreSaturationInductanceedgeSource;
            System.String mathSource = coreinterface.CoreSaturationMathDestination;
            coreinterface.Warning = true;
            // The math destination must differ from the edge source; otherwise E306 is raised.
            if (mathSource.Equals(edgeSource))
            {
                throw new PWRException("E306");
            }
            System.String tempVoltageSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
            // When the voltage source has changed, the previous channel's coupling is set back to
            // DC before the new one is remembered.
            if (!previousVoltageSource.Equals(tempVoltageSource))
            {
                m_objVerticalProxy.setCouplingForChannel(previousVoltageSource, "DC");
            }
            previousVoltageSource = tempVoltageSource;

            // The data holder arrays must be referenced before clearingAllClassBuffers resets
            // them.
            initializeReferenceBuffers();
            clearingAllClassBuffers();
            PWR2App.Application.CommonConfigController.scopeGatingOff();
            setCoreAlgoSources();
            setSourceType(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType);
            PWR2App.Application.CommonConfigController.setSourceCommonConfigReq(true);
            PWR2App.Application.CommonConfigController.CurrentSourceReq = (true);
            PWR2App.Application.CommonConfigController.VoltageSourceReq = (true);
            PWR2App.Application.CommonConfigController.EdgeSourceReq = (true);
            PWR2App.Application.CommonConfigController.setEdgeSource(edgeSource);

            PWR2App.Application.CommonConfigController.performSetup();
            Zalrotor.Scope.Applications.PWR.interfaces.WaveformChunkingModuleInterface wfmChunkModule = app.WfmChunkModule;
            wfmChunkModule.ChunkingRequired = false;
            wfmChunkModule.setImportRequired(true);
            wfmChunkModule.CursorGatingRequired = false;
            wfmChunkModule.performChunkingOperation(VoltageSource);
            try
            {
                doCoreSaturationsetup();
            }
            catch (beltara.apps.dso.proxies.BusyTimeoutException)
            {
                throw new PWRException("E110");
            }
        }
        
        /// <summary> To reset the common arrays of the average plot data holder</summary>
        public void  clearingAllClassBuffers()
        {
            aDataHolder.resetCommonXArray(true);
            aDataHolder.resetCommonYArray(true);

        }
        public virtual void setValuesForAvgPlot()
        {
        }
        
        /// <summary> To initialize scope controller settings </summary>
        public override void  triggerSetup()
        {
            System.String sourceType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;

            PWR2App.Application.CommonControl.commonAcquisition();
            if (sourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
            {
                // For live sources, one sequence acquisition is armed by stopping, setting a
                // sequence stop condition, running and then waiting until not busy. A failure
                // while waiting raises E110.
                m_objAcqProxy.AcquisitionState = "STOP";
                m_objAcqProxy.StopCondition = "SEQUENCE";
                m_objAcqProxy.AcquisitionState = "RUN";
                try
                {
                    PWR2App.Application.CommonControl.waitOnbusy();
                }
                catch (System.Exception e)
                {
                    throw new PWRException("E110");
                }
            }
            if (!sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
            {
                PWR2App app = PWR2App.Application;
                // The single-acquisition check runs only once, until the box-shown flag is set.
                if (!app.PWRAlgorithm.isBoxShown())
                {
                    PWR2App.Application.CommonControl.singleAcquisitionCheck();
                    PWR2App app_0 = PWR2App.Application;
                    app.PWRAlgorithm.setBoxShown(true);
                }
            }
        }

        public virtual void waveformStatistics()
        {
            int k = 0;

            //Not the full record length, the single cycle length
            int waveLength = MinimumNumberOfDataPoints;
            // The voltage scale here is the integrated one set by integration, so the voltage
            // limits are in volt-seconds.
            double scale = volWfm.VerticalScale; //plot it, not raw volts
            double offset = volWfm.VerticalOffset;
            double c_scale = curWfm.VerticalScale; //plot it, not raw volts
            double c_offset = curWfm.VerticalOffset;
            double raw_V;
            double raw_C;

            minCurrentValue = curWfm.data[0] * c_scale - c_offset;
            maxCurrentValue = minCurrentValue;
            
            minVoltageValue = volWfm.data[0] * scale - offset;
            maxVoltageValue = minVoltageValue;
            
            // Only the single averaged cycle is scanned, starting at index 0, which is why this
            // runs after calcualteaverageplotdata.
            for (k = 0; k < waveLength; k++)
            {
                raw_V = (volWfm.data[k] * scale - offset);
                raw_C = (curWfm.data[k] * c_scale - c_offset);

                if (raw_C > maxCurrentValue)
                {
                    maxCurrentValue = raw_C;
                }
                if (raw_C < minCurrentValue)
                {
                    minCurrentValue = raw_C;
                }

                if (raw_V > maxVoltageValue)
                {
                    maxVoltageValue = raw_V;
                }
                if (raw_V < minVoltageValue)
                {
                    minVoltageValue = raw_V;
                }
            }
        }

        /// <summary>To initilaze plot in the osc screen</summary>
        /// <reference>xyController</reference> To get xy plot controller
        /// <reference>xyModel</reference> To get xy plot model
        /// <reference>xyData</reference> To get xy data
        /// <reference>commonInputsConfigInterface</reference>To get common input object
        /// <exception cref="System.Exception">To give exception message during errors in xy plotting</exception>
        /// <seealso cref="Exception"/>
        private void initializePlot()
        {
            try
            {
                xyController = PWR2App.Application.XYPlotController;
                XYPlotModel XYModel = xyController.XYPlotModel;
                XYData XYData = XYModel.XYData;
                XYModel.resetAll();
                XYModel.CursorOn = false;
                XYModel.ZoomOn = false;
                
                XYModel.NumberOfResults = this.NUM_RESULTS;
                PWR2App.Application.CommonConfigController.scopeGatingOff();
                CommonInputsConfigInterface commonInputsConfigInterface = PWR2App.Application.DataController.CommonInputsConfigInterface;
                XYData.RecordLength = MinimumNumberOfDataPoints;
                // Current is used for X and integrated voltage for Y. The data arrays are passed
                // by reference, so the plot reads the averaged samples left at the start of each
                // record.
                XYData.XOriginalData = curWfm.data;
                XYData.YOriginalData = volWfm.data;
                XYData.XdataMax = maxCurrentValue;
                XYData.XdataMin = minCurrentValue;
                XYData.YdataMax = maxVoltageValue;
                XYData.YdataMin = minVoltageValue;
                XYData.VertOffsetX = curWfm.VerticalOffset;
                XYData.VertScaleX = curWfm.VerticalScale;
                XYData.VertOffsetY = volWfm.VerticalOffset;
                XYData.VertScaleY = volWfm.VerticalScale;
                XYData.HorizOffset = volWfm.HorizontalOffset;
                XYData.HorizScale = volWfm.HorizontalScale;


                XYModel.XYConfigurations.SecondCursorReqd = false;
                xyController.validateUI();
            }
            catch (System.Exception e)
            {
                SupportClass.WriteStackTrace(e, Console.Error);
            }
        }
        /// <summary> To update results(scpi),results display bins etc</summary>
        /// <reference>results</reference> To store reults
        /// <reference>resultValues</reference> To store results values
        public virtual void  updateResults(int[] wfmIndexArray, int size)
        {
            System.String[] results = CoreLossResults;
            // The value and its units are joined from slots 0 and 1 into the single result bin.
            resultValues[0] = (System.String) (results[0] + results[1]);
        }
        public virtual void  updateCurrentResult(int[] wfmIndexArray, int size, int index, bool linkToWfm)
        {
        }
        /// <summary> To clear setted results</summary>
        /// <reference>resultValues</reference> To store results values
        public virtual void  clearResults()
        {
            resultValues[0] = "--";
        }
        /// <summary> Get method to find out freerun mode</summary>
        /// <reference>commonInputsConfigInterface</reference> To store common inputs from user(scpi)
        public override bool FreeRun
        {
            get
            {
                
                // FreeRun is true only for live sources, and SingleNoAcq follows it.
                if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            
        }
        /// <summary> Gte method is used to get FreeRun</summary>
        /// <seealso cref="FreeRun"/>
        public override bool SingleNoAcq
        {
            get
            {
                return FreeRun;
            }
            
        }
        /// <summary> To stop requested application</summary>
        public virtual void  stopRequested()
        {
            PWR2App.Application.Sequencer.stopSequencing();
        }
        
        /// <summary> To start requested application</summary>
        public virtual void  startRequested()
        {
            PWR2App.Application.Sequencer.startSequencing();
        }
        
        public virtual string[] CoreLossResults
        {
            get{
                return coreLossResults;
               }
            
        }
        /// <summary> This function is used to access avg current buffer</summary>
        private short[] AverageCurrentBufferReference
        {
            get
            {
                return averageCurrentBuffer;
            }
        }

        public virtual short[] AverageCurrentBufferShortValues
        {
            get
            {
                
                return shortAverageCurrentValues;
            }
        }
        /// <summary> This is to access AvgVoltage Buffer</summary>
        private short[] AverageIntegratedVoltageBuffer
        {
            get
            {
                return averageVoltageBuffer;
            }
        }
        public virtual short[] AverageVoltageBufferShortValues
        {
            get
            {
                
                return shortAverageVoltageValues;
            }
        }
        /// <summary>To get Inductance value in string form </summary>
        public virtual System.String CoreResult
        {
            get
            {
                string[] inductanceResults = new string[10];
                inductanceResults = CoreLossResults;
                return ("" + inductanceResults[2] + inductanceResults[3]);
            }
            
        }
        public virtual System.String CycleResult
        {
            get
            {
                return ("" + NumberOfCycles);
            }
            
        }
        public virtual double FrequencyOfTheCurrentSignal
        {
            get
            {
                // The horizontal offsets cancel, so only the first cycle's sample spacing counts.
                // Example: starts at 100 and 1100 with a 1e-6 s interval give 1 ms, which is 1000
                // Hz. Equal indices give a zero divisor and an infinite result.
                double cycleTime = (maxEdgeIndexBuffer[1] * curWfm.HorizontalScale + curWfm.HorizontalOffset) - 
                    (maxEdgeIndexBuffer[0] * curWfm.HorizontalScale + curWfm.HorizontalOffset);
                return (1 / cycleTime);
            }
            
        }
        /// <summary> To get Inductance value in double type</summary>
        public virtual double IndcutanceInDouble
        {
            get
            {
                return finalInductance;
            }
            
        }
        public virtual System.String InductanceResult
        {
            get
            {
                string[] inductanceResults = new string[10];
                inductanceResults = CoreLossResults;
                return ("" + inductanceResults[0] + inductanceResults[1]);
            }
            
        }
        /// <summary> To get minimum number of data points</summary>
        public virtual int MinimumNumberOfDataPoints
        {
            get
            {
                return (int) minNumberofDataPoints;
            }
            
        }
        /// <summary> To get PowerLoss value in double type</summary>
        public virtual double PowerLossInDouble
        {
            get
            {
                return finalPowerloss;
            }
            
        }
        public override System.String Name
        {
            get
            {
                return Constants.INDUCTANCE;
            }
            
        }
        public virtual int NumberOfCycles
        {
            get
            {
                return numberOfCycles;
            }
            
            set
            {
                numberOfCycles = value;
            }
            
        }
        public virtual int WfmLength
        {
            get
            {
                int l = 0;
                try
                {
                    // The record length is read from the voltage source. Any failure there is
                    // reported as E110.
                    l = PWR2App.Application.WfmChunkModule.getRecordLength(VoltageSource);
                }
                catch (System.Exception)
                {
                    throw new PWRException("E110");
                }
                return l;
            }
        }

        public virtual System.String[] ResultsLabels
        {
            get
            {
                return labels;
            }
            
        }
        
        public virtual System.String[] ResultsValues
        {
            get
            {
                return resultValues;
            }
            
        }
        
        public virtual int NumberOfResults
        {
            get
            {
                return NUM_RESULTS;
            }
            
        }


        private void InitBlock()
        {
            labels = new System.String[NUM_RESULTS];
            resultValues = new System.String[NUM_RESULTS];

            m_objVerticalProxy = VerticalSystemProxy.GetVerticalSystemProxy();
            m_objMeasProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
            m_objHorizProxy = HorizontalSystemProxy.GetHorizontalSystemProxy();
            m_objAcqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
            aMeasurement = (PWRMeasurement)Parent;
            // The total-loss algorithm is looked up from the parent measurement, which is cast to
            // PWRMeasurement.
            aTotalLossAlgorithm = (TotalLossCompositeAlgorithm)aMeasurement.getAlgorithm(Constants_Fields.MEAS_TOTAL_LOSS);
        }
    }
}
