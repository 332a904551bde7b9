/*
 * Computes power-quality results from a voltage waveform and a current waveform: RMS voltage and
 * current, true and apparent power, power factor, both crest factors and the cycle frequency.
 * setupInit reads the sources from the common configuration and checks the two math destinations.
 * It then defines one destination as current times voltage and the other as the integral of that
 * product. preExecute loads voltage as source one and current as source two of the waveform
 * controller, and execute reads them back through VoltageWfm and CurrentWfm. execute picks a cycle
 * frequency, trims the sample count to whole cycles and calls calculateResults, which fills the
 * ResultRecords that resultsReady publishes. Status and CycleFrequency are shared state between
 * execute and the frequency search, and the two destinations are saved and recalled in text and
 * XML forms.
 */
using System;
using System.Collections;
using System.Text;

using System.IO;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;
using SaveRecallDispatcher = beltara.util.SaveRecallDispatcher;
using beltara.tds.proxies;

using Zalrotor.Scope.Applications.PWR.interfaces;
using Zalrotor.Scope.Applications.PWR.interfaces.config;
using Zalrotor.Scope.Applications.PWR.interfaces.results;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.util;
using beltara.api.tds.waveform;
using beltara.dso.meas;
using beltara.util;

using Zalrotor.Scope.Applications.PWR.data;
using Zalrotor.Scope.Applications.PWR.wfm;
using Zalrotor.Scope.Applications.Util;

namespace Zalrotor.Scope.Applications.PWR.meas
{
/*
 * implements PowerQualityAlgo for PWR ver2.
 * 
 * @version ver1.2 09/20/2002 
 */
public class PWRQualityAlgo:PWRAlgorithm , PowerQualityConfigInterface, PowerQualityResultsInterface, SaveRecallObject, ISaveRecall
{

	//rgpib objects
    private AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;
	
	/// <summary>
	/// Minimum samples per cycle that execute requires of the timebase. The fixed frequency types
	/// overwrite it, but the custom and auto paths keep whatever value an earlier run left (160 at
	/// start).
	/// </summary>
	private int reqSampPerCycle = 160;
	
	/// <summary>
	/// Name of the selected frequency type; the PowerQualityFrequencyType setter keeps it in step
	/// with frequencyTypeAsInt, which is what execute switches on.
	/// </summary>
	private String frequencyType = DefaultValues_Fields.DEFAULT_POWER_QUALITY_FREQUENCY;
	/// <summary>
	/// Tolerance held in percent: execute divides it by 100, so 5 becomes a fractional tolerance of
	/// 0.05.
	/// </summary>
	private double toleranceValue = DefaultValues_Fields.DEFAULT_POWER_QUALITY_CUSTOM_TOLERANCE_VALUE;
	private double customFrequencyValue = DefaultValues_Fields.DEFAULT_POWER_QUALITY_CUSTOM_FREQUENCY_VALUE;
    /// <summary>
    /// Starts at the 50 Hz type and changes only through setFrequencyType; a name it does not
    /// recognise leaves the previous value in place.
    /// </summary>
    private int frequencyTypeAsInt = (int) VoltageFrequencyImportance.FREQ50HZ;

    /// <summary>
    /// Math channels that setupInit defines as the power (current times voltage) and energy
    /// (integral of power) waveforms; setupInit rejects a voltage source equal to either and
    /// rejects the two being equal.
    /// </summary>
    private String powerWaveformDestination = DefaultValues_Fields.DEFAULT_POWER_QUALITY_POWER_WAVEFORM_DESTINATION;
    private String energyWaveformDestination = DefaultValues_Fields.DEFAULT_POWER_QUALITY_ENERGY_WAVEFORM_DESTINATION;
    
    /// <summary>
    /// Each result record has a write-only property further down that stores the raw double and the
    /// record's RealValue together, so the record and the field are always updated in one step.
    /// </summary>
    private ResultRecord truePower = new ResultRecord();
    private ResultRecord apparentPower = new ResultRecord();
    private ResultRecord rmsCurrent = new ResultRecord();
    private ResultRecord rmsVoltage = new ResultRecord();
    private ResultRecord powerFactor = new ResultRecord();
    private ResultRecord crestFactorV = new ResultRecord();
    private ResultRecord crestFactorA = new ResultRecord();
    private ResultRecord resultCycleFreq = new ResultRecord();
    
    /// <summary>
    /// Status codes written by findCycleFrequency1 through Status and tested by execute after the
    /// tolerance search; ERR_NONE is also what execute resets Status to at the start of each run.
    /// </summary>
    private int  ERR_NONE = 0;
    private int  ERR_2CYC = 1;
    private int  ERR_TOLERANCE = 2;
    private int  ERR_EST_FREQ = 3;
    
    //Private data fields moved from WFMPQQualityMath
	private double rmsVol;
	private double rmsAmp;
	private double truePwr;
	private double apparPwr;
	private double factPwr;
	private double factCrtV;
	private double factCrtA;
	private double freqCycle;
    
    /// <summary>
    /// True makes execute read the frequency from the scope's immediate measurement; false makes it
    /// use the configured frequency type.
    /// </summary>
    protected internal bool isAutoFreq = true;
    private VerticalSystemProxy aVerticalProxy;
    private AcquisitionSystemProxy acqProxy;
    private int samplesInMeas;
    
    private MeasurementSystemProxy aMeasProxy;
    /// <summary>
    /// Backing field for Status; cleared at the start of execute and set only by
    /// findCycleFrequency1 when a search fails.
    /// </summary>
    private int status;
    /// <summary>
    /// Backing field for CycleFrequency; execute zeroes it first and stores the final frequency
    /// just before counting cycles.
    /// </summary>
    private double cycleFrequency;
    private String currSource = Constants_Fields.CH2;
    private String voltSource = Constants_Fields.CH1;
    private String sourceType	= Constants_Fields.SOURCE_TYPE_LIVE;
    
    /// <summary>
    /// Setters from here to ResultCycleFreq have no getters; results are read back through the
    /// PowerQuality* ResultRecord properties.
    /// </summary>
    public virtual double TruePower
    {
        set
        {
            truePwr = value;
            truePower.RealValue = truePwr;
        }
    }
    public virtual double ApparentPower
    {
        set
        {
            apparPwr = value;
            apparentPower.RealValue = apparPwr;
        }
    }
    public virtual double RmsA
    {
        set
        {
            rmsAmp = value;
            rmsCurrent.RealValue = rmsAmp;
        }
    }
    public virtual double RmsV
    {
        set
        {
            rmsVol = value;
            rmsVoltage.RealValue = rmsVol;
        }
    }
    public virtual double PowerFactor
    {
        set
        {
            factPwr = value;
            powerFactor.RealValue = factPwr;
        }
    }
    public virtual double CrestFactorV
    {
        set
        {
            factCrtV = value;
            crestFactorV.RealValue = factCrtV;
        }
    }
    public virtual double CrestFactorA
    {
        set
        {
            factCrtA = value;
            crestFactorA.RealValue = factCrtA;
        }
    }
    public virtual double ResultCycleFreq
    {
        set
        {
            freqCycle = value;
            resultCycleFreq.RealValue = value;
        }
    }

    
    /*
     * initializes PQAlgorithm
     * 
     * @param aParent the parent measurement object
     */
    public  PWRQualityAlgo(AbstractMeasurement aParent)
        : base(aParent)
    {

        // Registration with the remote dispatcher and seeding of the default destinations happen
        // only when the "beltaraProgrammable" property exists. initialize runs in every case,
        // because later methods depend on the proxies it obtains.
        if (null != SupportClass.GetProperties().Get("beltaraProgrammable"))
        {
            RemoteVariableDispatcher.Dispatcher.addProgrammable(this); //Register Back to scope
            intializeRGPIBCommands();
        }
        initialize();
    } // end ctor PQAlgorithm1

    /// <summary>
    /// Uses only the first SamplesInMeas samples of both waveforms, which execute trims to a whole
    /// number of cycles; both waveforms must hold at least that many samples.
    /// </summary>
    public virtual void  calculateResults(StaticAllocatedShortWaveform leVltsWfm, StaticAllocatedShortWaveform leAmpsWfm)
    {
        int leNum = SamplesInMeas;

        double leRmsV,leRmsA,leTrpwr,leAppwr,leFactPwr,leCrtV,leCrtA,freqCyc;

        // Converts each vertical offset into raw sample counts (offset divided by scale, rounded)
        // so it can be subtracted from the integer data before squaring.
        int leOffV = (short) System.Math.Round(leVltsWfm.VerticalOffset / leVltsWfm.VerticalScale);
        int leOffA = (short) System.Math.Round(leAmpsWfm.VerticalOffset / leAmpsWfm.VerticalScale);

        // The sums of squares and the cross product are accumulated in raw counts and scaled to
        // physical units only after averaging, which saves a multiply per sample.
        long sumdata2 = 0;
        long sumdata3 = 0;
        long crosstrm = 0;

        int tempv;
        int tempa;
        double maxValV;
        double maxValA;

        // Peaks start from sample zero and track the largest signed value, not the largest
        // magnitude; an all-negative waveform yields its least negative value.
        maxValV = leVltsWfm.data[0] - leOffV;
        maxValA = leAmpsWfm.data[0] - leOffA;

        for (int i = 0; i < leNum; i++)
        {

            tempv = leVltsWfm.data[i] - leOffV;
            tempa = leAmpsWfm.data[i] - leOffA;

            sumdata2 += (long) (tempv * tempv);
            sumdata3 += (long) (tempa * tempa);
            crosstrm += (long) (tempv * tempa);

            if (tempv > maxValV)
            {
                maxValV = tempv;
            }
            if (tempa > maxValA)
            {
                maxValA = tempa;
            }

        }

        // RMS is sqrt(mean of squares) and true power is the mean of the sample-wise product.
        // Example: voltage counts 2,-2,2,-2 at scale 0.5 and current counts 1,-1,1,-1 at scale 1
        // give Vrms 1.0, Irms 1.0 and true power 8/4*0.5 = 1.0 W.
        leRmsV = (double) System.Math.Sqrt((double) sumdata2 / leNum);
        leRmsA = (double) System.Math.Sqrt((double) sumdata3 / leNum);
        leTrpwr = (double) ((double) crosstrm / leNum);

        double leVerticalScaleV, leVerticalScaleA;

        leVerticalScaleV = leVltsWfm.VerticalScale;
        leVerticalScaleA = leAmpsWfm.VerticalScale;

        maxValV = maxValV * leVerticalScaleV;
        maxValA = maxValA * leVerticalScaleA;
        leRmsV = leRmsV * leVerticalScaleV;
        leRmsA = leRmsA * leVerticalScaleA;
        leTrpwr = leTrpwr * (leVerticalScaleV * leVerticalScaleA);

        // Apparent power is Vrms*Irms, power factor is true over apparent, and each crest factor
        // is peak over RMS. In the example above, apparent power is 1.0 VA, the power factor is
        // 1.0 and the voltage crest factor is (2*0.5)/1.0 = 1.0.
        leAppwr = leRmsV * leRmsA;
        leFactPwr = leTrpwr / leAppwr;
        leCrtV = maxValV / leRmsV;
        leCrtA = maxValA / leRmsA;
        freqCyc = CycleFrequency;

        //set data to the fields

        this.RmsV =  leRmsV;
        this.RmsA =  leRmsA;
        this.TruePower =  leTrpwr;
        this.ApparentPower =  leAppwr;
        this.PowerFactor =  leFactPwr;
        this.CrestFactorV =  leCrtV;
        this.CrestFactorA =  leCrtA;
        // The frequency is not measured here; it is the CycleFrequency that execute settled on
        // before calling this method.
        this.ResultCycleFreq = freqCyc;

    }

    /*
     * returns default setting string
     * 
     * @return default setting string
     */
    public virtual String defaultSettingString()
    {
        // Builds a section in the same header / key=value / blank-line layout that saveToStream
        // writes, holding the default destinations. As a side effect it also resets the custom
        // frequency and the tolerance to their defaults, firing a property change for each.
        StringBuilder buffer = new StringBuilder();

        buffer.Append("[").
                Append("PWRQualityAlgorithm").
                Append("]").
                Append(Constants_Fields.CRLF);

        buffer.Append("Power Waveform Destination").
                Append("=").
                Append(DefaultValues_Fields.DEFAULT_POWER_QUALITY_POWER_WAVEFORM_DESTINATION).
                Append(Constants_Fields.CRLF);

        buffer.Append("Energy Waveform Destination").
                Append("=").
                Append(DefaultValues_Fields.DEFAULT_POWER_QUALITY_ENERGY_WAVEFORM_DESTINATION).
                Append(Constants_Fields.CRLF).
                Append(Constants_Fields.CRLF);

        PowerQualityCustomFrequencyValue = DefaultValues_Fields.DEFAULT_POWER_QUALITY_CUSTOM_FREQUENCY_VALUE;
        PowerQualityToleranceValue = DefaultValues_Fields.DEFAULT_POWER_QUALITY_CUSTOM_TOLERANCE_VALUE;

        return buffer.ToString();

    }
    
    /*
     * Executes PowerQuality measurement. It processes the waveforms from the
     * acquisition system, then runs the power quality algorithm.
     * 
     * @exception PWRException if waveform calculation fail.
     */

    public override void execute() //throws PWRException
    {
        // Checks that the two waveforms match, chooses a frequency, checks the timebase,
        // optionally refines the frequency by a lag search, trims the sample count to whole cycles
        // and then computes the results.
        int sampInWfm;
        double horInterval;
        double minTime;
        double freq = 0.0;
        double tol = 0.0;
        // Both values are reset so that a Status or frequency from an earlier run cannot leak into
        // this one; the custom tolerance path below reads CycleFrequency after this reset.
        Status = ERR_NONE;
        CycleFrequency = 0.0;
        // The voltage and current samples are paired index by index in calculateResults, so they
        // need the same horizontal scale (E201) and the same record length (E202).
        if (CurrentWfm.HorizontalScale != VoltageWfm.HorizontalScale)
        {
            throw new PWRException("E201");
            
        }
        
        if (CurrentWfm.Length != VoltageWfm.Length)
        {
            throw new PWRException("E202");  //Both waveform do not have the same record length.
            
        }
        
        if (isAutoFreq)
        {
            freq = findCycleFrequency();
        }
        else
        {
            /*
             * get custom cycle requency
             */
            tol = Constants_Fields.DOUBLE_ZERO;   //normally using auto frequency 
            
            // An unmatched type reaches the default case with freq still 0.0. minTime then becomes
            // infinity, so the timebase check passes, but cyclesInWfm is zero and E204 is thrown.
            // The custom case leaves reqSampPerCycle at its previous value.
            switch (getFrequencyType())
            {
                
                case (int) VoltageFrequencyImportance.FREQ60HZ: 
                    freq = 60.0; 
                    reqSampPerCycle = 160; 
                    break;
                
                case (int) VoltageFrequencyImportance.FREQ50HZ: 
                    freq = 50.0; 
                    reqSampPerCycle = 160; 
                    break;
                
                case (int) CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_AMD14_60HZ_FREQUENCY_IMPORTANCE: 
                    freq = 60.0; 
                    reqSampPerCycle = 160; 
                    break;
                
                case (int) CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_AMD14_50HZ_FREQUENCY_IMPORTANCE: 
                    freq = 50.0; 
                    reqSampPerCycle = 160; 
                    break;
                
                /* For slider control frequency */
                case (int) VoltageFrequencyImportance.CUSTOMFREQ: 
                    tol = PowerQualityToleranceValue; 
                    freq = PowerQualityCustomFrequencyValue; 
                    break;
                
                case (int) CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_400HZ_FREQUENCY_IMPORTANCE: 
                    freq = 400.0; 
                    reqSampPerCycle = 100; 
                    break;
                
                case (int) CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_60HZ_FREQUENCY_IMPORTANCE: 
                    freq = 60.0; 
                    reqSampPerCycle = 125; 
                    break;
                
                default: 
					System.Console.Out.WriteLine(" Unknown error condition!");
                    break;
                
            } // end of switch
            // Converts the percent tolerance into a fraction.
            tol = tol / 100;
        }
        sampInWfm = VoltageWfm.Length;
        horInterval = VoltageWfm.HorizontalScale;
        // minTime is the largest sample interval that still gives ReqSampPerCycle samples per
        // cycle. At 60 Hz with 160 samples it is 1/9600, about 104 microseconds, so a coarser
        // HorizontalScale throws E203.
        minTime = 1.0 / (ReqSampPerCycle * freq);
        
        if (horInterval > minTime)
        {
            throw new PWRException("E203");  //Timebase is not fast enough to meet requested harmonics.
            
        }
        
        if (!isAutoFreq)
        {
            // The search runs only for the custom type, and only when the fractional tolerance is
            // at least Constants_Fields.DOUBLE_DELTA; otherwise the nominal custom frequency is
            // used unchanged.
            if (0.0 <= tol - Constants_Fields.DOUBLE_DELTA)
            {
                
                // User Specified Custom frequency with tolerance 
                double cycleFreq = CycleFrequency;
                // CycleFrequency is zero here because of the reset at the top, so the clamp always
                // lands on the lower bound. For example, 60 Hz with a tolerance of 0.1 gives 55.5
                // Hz, which is then searched with a tolerance of 0.025.
                cycleFreq = System.Math.Max(freq * (1.0 - tol * 0.75), cycleFreq);
                cycleFreq = System.Math.Min(freq * (1.0 + tol * 0.75), cycleFreq);   
                // The narrow quarter-tolerance search runs first. If its best lag falls on the
                // edge of its range (ERR_TOLERANCE), the search is repeated around the nominal
                // custom frequency with the full tolerance.
                freq = findCycleFrequency1(VoltageWfm, cycleFreq, (tol / 4.0));
                if (ERR_TOLERANCE == Status)
                {
                    Status = ERR_NONE;
                    freq = findCycleFrequency1(VoltageWfm, PowerQualityCustomFrequencyValue, tol);
                }
                
                // Every remaining failure code, and any unexpected one, ends in the same E204.
                if (ERR_NONE != Status)
                {
                    if (ERR_2CYC == Status)
                    {
                        throw new PWRException("E204");
                    }
                    else if (ERR_EST_FREQ == Status)
                    {
                        throw new PWRException("E204");
                    }
                    else if (ERR_TOLERANCE == Status)
                    {
                        throw new PWRException("E204");
                    }
                    else
                    {
                        throw new PWRException("E204");
                    }
                }
            }
        }
        CycleFrequency = freq;


        // Counts the cycles in the record as frequency times samples times seconds per sample;
        // fewer than one full cycle throws E204.
        double cyclesInWfm = (CycleFrequency * sampInWfm * VoltageWfm.HorizontalScale);

        // SamplesInMeas keeps just the whole cycles. For example, 60 Hz, 10000 samples and 2
        // microseconds per sample give 1.2 cycles, so round(1/1.2*10000) = 8333 samples are used.
        if (cyclesInWfm < 1)
        {
            throw new PWRException("E204");
            
        }

        /*
         * Set the amount of cycles required
         */
        SamplesInMeas = (int)System.Math.Round(System.Math.Floor(cyclesInWfm) / cyclesInWfm * sampInWfm);
        /*
         * Calculate the algorithmic result
         */
        calculateResults(VoltageWfm, CurrentWfm);
    }
    
    /**
     * finalizes execution
     */
    public override void finalize()
    {
        
        // Resets the shared math channel after each run. In stress mode it fires a change with an
        // empty new value for each result property name.
        CommonConfiguration commonController = PWR2App.Application.CommonConfigController;

        commonController.resetMathChannel();

        if (PWR2App.Application.InStressMode)
        {
            firePropertyChange("pwrQualityIRMS", null, "");
            firePropertyChange("pwrQualityIRMS", null, "");
            firePropertyChange("pwrQualityVRMS", null, "");
            firePropertyChange("pwrQualityTruePwr", null, "");
            firePropertyChange("pwrQualityAppPwr", null, "");
            firePropertyChange("pwrQualityVoltCrustFactor",null,"");
            firePropertyChange("pwrQualityCurrCrustFactor",null,""); 
            firePropertyChange("pwrQualityFreq",null,"");
            firePropertyChange("pwrQualityPwrFactor",null,"");

        }
    }
    
    /*
     * Finds the cycle frequency
     */
    public virtual double findCycleFrequency() 
    {
        // The immediate measurement source and type must be set before ImmediateValue is read. Any
        // failure along the way is rethrown as PWRException "206".
        String source = VoltSource;
        double returnValue = 0.0D;
        try
        {
            aMeasProxy.ImmediateSource1 = source;
            aMeasProxy.ImmediateType = "FREQUENCY";
            returnValue = aMeasProxy.ImmediateValue;
            return returnValue;
        }
        catch (System.Exception )
        {
            throw new PWRException("206");
        }
    }
    
    /*
     * Finds the cycle frequency
     */
    public virtual double findCycleFrequency1(StaticAllocatedShortWaveform myWfm, double freq, double tol)
    {
        // timeStep is the sample rate, the reciprocal of the seconds per sample. min is the number
        // of whole cycles the record holds at the lowest allowed frequency; fewer than two leaves
        // no lag to search, so ERR_2CYC is set and 0.0 is returned.
        int length = myWfm.Length;
        double timeStep = 1.0 / myWfm.HorizontalScale;
        int min = (int) System.Math.Floor(length * (freq * (1.0 - tol)) / timeStep);
        
        if (min < 2.0)
        {
            Status = ERR_2CYC;
            return (0.0);
        }
        
        // oneCyc is the length in samples of one nominal cycle. best and max bound the lag
        // spanning min-1 cycles at the highest and lowest allowed frequency. Capping max at
        // length-oneCyc keeps n+i inside the array in both loops.
        int oneCyc = (int) System.Math.Floor(timeStep / freq);
        
        int best = (int) System.Math.Floor(((timeStep / (freq * (1.0 + tol))) * (min - 1)));
        
        int max = (int) System.Math.Ceiling(((timeStep / (freq * (1.0 - tol))) * (min - 1)));
        
        max = System.Math.Min(max, (length - oneCyc));
        
        int temp, n, i;
        long err, sum, errMin;
        // The first loop records the energy of the first cycle in sum and uses the error at lag
        // best as the starting minimum. The scan then keeps the lag k whose shifted copy differs
        // least from that first cycle.
        int k = best;
        i = best;
        errMin = 0;
        sum = 0;
        for (n = 0; n < oneCyc; n++)
        {
            sum = sum + (myWfm.data[n] * myWfm.data[n]);
            temp = myWfm.data[n] - myWfm.data[n + i];
            errMin = errMin + (temp * temp);
        }
        
        i = best + 1;
        for (; i < max; i++)
        {
            err = 0;
            for (n = 0; n < oneCyc; n++)
            {
                temp = myWfm.data[n] - myWfm.data[n + i];
                err = err + (temp * temp);
            }
            if (err < errMin)
            {
                errMin = err;
                k = i;
            }
        }
        // Math.Min caps the edge margin at one sample, so n is 0 or 1. A best lag on or next to
        // the ends of the range is treated as outside the tolerance.
        n = (int)System.Math.Floor((timeStep / freq) * tol / 4.0);
        n = System.Math.Min(1, n);
        if ((k <= (best + n)) || (k >= (max - n)))
        {
            Status = ERR_TOLERANCE;
            return (0.0);
        }
        else if (errMin > (sum / 20))
        {
            Status = ERR_EST_FREQ;
            return (0.0);
        }
        // min-1 cycles span k samples. Example: rate 10000, 1000 samples, 50 Hz, tol 0.025 gives
        // min 4, oneCyc 200 and lags 585 to 615; k = 600 returns 3*10000/600 = 50 Hz.
        return ((min - 1) * timeStep / k);
    }
    /*
     * Finds the cycles in a waveform.
     *
     * @return Returns the number of cycles in the waveform.
     */
    public virtual double findCyclesInWfm(int recLength, double horScale)
    {
        double cyclesInWfm;
        // Uses the same formula as execute with the current CycleFrequency. For example, 50 Hz,
        // 2000 samples and 1e-4 seconds per sample give 10 cycles.
        cyclesInWfm = (CycleFrequency * recLength * horScale);
        return cyclesInWfm;
    }
    /*
     * Gives the frequency type.
     * @return Returns the frequency type as an integer.
     */
    public virtual int getFrequencyType()
    {
        return(frequencyTypeAsInt);
    }
    
    private void  handleException(System.Exception exception)
    {
        // Errors here are only printed to standard output and never rethrown.
        SupportClass.WriteStackTrace(exception, System.Console.Out);
    }
    /*
     * initializes Power Quality Algo
     */
    public virtual void  initialize()
    {

        // Crest factors and power factor are ratios, so they carry no units.
        rmsCurrent.Units = "A";
        rmsVoltage.Units = "V";
        apparentPower.Units = "VA";
        crestFactorA.Units = Constants_Fields.EMPTY_STRING; //"";
        crestFactorV.Units = Constants_Fields.EMPTY_STRING; //"";
        powerFactor.Units = Constants_Fields.EMPTY_STRING; //"";
        truePower.Units = "W";
        resultCycleFreq.Units = "Hz";

        // The proxies are obtained once here. setupInit, switchOffMath, triggerSetup and
        // findCycleFrequency all use them, which is why the constructor calls this method on every
        // path.
        aVerticalProxy = VerticalSystemProxy.GetVerticalSystemProxy();
        acqProxy = AcquisitionSystemProxy.GetAcquisitionSystemProxy();
        aMeasProxy = MeasurementSystemProxy.GetMeasurementSystemProxy();
        
    }
    /*
     * Prepares the measament for execution.
     */
    public override void  preExecute(Object currentItem) //throws PWRException
    {
        PWR2App App = PWR2App.Application;
        WfmController wfmController = App.WfmController;
        CommonInputsConfigInterface commonConfig = App.DataController.CommonInputsConfigInterface;
        // The waveform controller is loaded with voltage as source one and current as source two;
        // VoltageWfm and CurrentWfm read them back in that order, so swapping these assignments
        // would swap the two in every result.
        preImportChecks(SourceType);
        try
        {
            WaveformSpan span = new WaveformSpan(0,100);
            wfmController.SourceOne = VoltSource;    
            
            wfmController.SourceTwo = CurrSource;    
            wfmController.processSourceOneWaveform(span);
            wfmController.processSourceTwoWaveform(span);
        }
        catch (ErrorException )
        {
                // Any ErrorException while loading either waveform becomes E102.
                throw new PWRException("E102");
        }
    }
    
    /*
     * listens for events happening in the system
     */
    public override void  propertyChange(System.Object event_sender, SupportClass.PropertyChangingEventArgs anEvt)
    {
        // Handles remote sets of the two destinations. A null value is ignored, Math1 to Math4 are
        // accepted on a four-channel unit and Math1 or Math2 on a two-channel unit. Any other
        // value fires a change back carrying the default (Math1 for power, Math2 for energy)
        // instead of being stored.
        ResultController resultController = PWR2App.Application.ResultController;
        int noOfChan = PWR2App.Application.ApplicationInpts.getNOOFChannel();
        try
        {
            if (null == anEvt)
            {
                return ;
            }
            String sPropertyName = anEvt.PropertyName;
            String destination;
            if (sPropertyName.Equals(RGPIBPropertyNames_Fields.RGPIB_PQ_POWER_WAVEFORM_DESTINATION))
            {
                
                destination =(String) anEvt.NewValue;
                if (null == (System.Object) destination)
                {
                }
                else if ((noOfChan == 4 
                    && (destination.Equals(Constants_Fields.MATH1)
                    || destination.Equals(Constants_Fields.MATH2)
                    || destination.Equals(Constants_Fields.MATH3)
                    || destination.Equals(Constants_Fields.MATH4))))
                {
                    this.PowerQualityPowerWaveformDestination = destination;
                }

                else if (noOfChan == 2 && (destination.Equals(Constants_Fields.MATH1) || destination.Equals(Constants_Fields.MATH2)))
                {
                    this.PowerQualityPowerWaveformDestination = destination;
                }
                else
                {
                    firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_PQ_POWER_WAVEFORM_DESTINATION, null, "Math1");
                }
            }
            else if (sPropertyName.Equals(RGPIBPropertyNames_Fields.RGPIB_PQ_ENERGY_WAVEFORM_DESTINATION))
            {
                destination = (String) anEvt.NewValue;
                
                if (null == (System.Object) destination)
                {
                }
                else if ((noOfChan == 4 && (destination.Equals(Constants_Fields.MATH1) || destination.Equals(Constants_Fields.MATH2) || destination.Equals(Constants_Fields.MATH3) || destination.Equals(Constants_Fields.MATH4))))
                {
                    this.PowerQualityEnergyWaveformDestination = destination;
                }

                else if (noOfChan == 2 && (destination.Equals(Constants_Fields.MATH1) || destination.Equals(Constants_Fields.MATH2)))
                {
                    this.PowerQualityEnergyWaveformDestination = destination;
                }
                else
                {
                    firePropertyChange(RGPIBPropertyNames_Fields.RGPIB_PQ_ENERGY_WAVEFORM_DESTINATION, null, "Math2");

                }
            }
        }
        catch (System.Exception e)
        {
            // Exceptions are printed and swallowed so that a bad remote value cannot stop event
            // delivery.
            SupportClass.WriteStackTrace(e, System.Console.Out);
        }
    }

    /// <summary>
    /// Intentionally empty; the work happens in execute.
    /// </summary>
    public override void pwrExecute()
    {
    }
    /*
     * Recall Session.
     */
    public virtual void  recallFromReader(System.IO.StreamReader aReader)
    {
        String aString;
        double powerDouble;  //defined at class
        int aStatus = 0;
        Pwr2SaveRecallDispatcher dispatcher = PWR2App.Application.SaveRecallDispatcher;
        try
        {
        }
        catch (System.IO.IOException ex)
        {
            SupportClass.WriteStackTrace(ex, System.Console.Error);
            return;
        }

        try
        {
            // A failed read leaves an empty string, which fails the header test below and leaves
            // the settings untouched.
            aString = aReader.ReadLine() ?? "";
        }
        catch (System.IO.IOException ex)
        {
            aString = "";
        }

        // IndexOf accepts the header anywhere in the line. Without the header nothing more is read
        // and no setting changes.
        aStatus = aString.IndexOf("[" + "PWRQualityAlgorithm" + "]");
        if (aStatus == -1)
        {
            try
            {
            }
            catch (System.IO.IOException exception)
            {
                SupportClass.WriteStackTrace(exception, System.Console.Error);
            }
        }
        else
        {
            // The next two entries are the power and then the energy destination, in the order
            // saveToStream writes them; "invalid" is replaced by the matching default.
            aString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (aString.Equals("invalid"))
            {
                aString = DefaultValues_Fields.DEFAULT_POWER_QUALITY_POWER_WAVEFORM_DESTINATION;
            }
            PowerQualityPowerWaveformDestination = aString;

            aString = SaveRecallDispatcher.getDispatcher().getStringFromReader(aReader);
            if (aString.Equals("invalid"))
            {
                aString = DefaultValues_Fields.DEFAULT_POWER_QUALITY_ENERGY_WAVEFORM_DESTINATION;
            }
            PowerQualityEnergyWaveformDestination = aString;


            try
            {
                // Consumes the blank line that ends the section, so the next section's reader
                // starts on its own header.
                aReader.ReadLine(); //bypass the blank line
            }
            catch (System.IO.IOException ex)
            {
                SupportClass.WriteStackTrace(ex, System.Console.Error);
            }
            catch (System.Exception ex)
            {
                handleException(ex);
            }
        }
    }
    /*
     * resets the pqalgorithm
     */
    public override void reset()
    {
        // Nothing beyond the base reset; the result records keep their last values.
        base.reset();
    }
    /*
     * This method is called when result is ready.
     */
    public override void resultsReady()
    {
        // Fires one event for all results at once and then sends each result to the remote side as
        // its engineering value followed by its units; the sends do nothing unless RGPIB is
        // enabled.
        PWRPropertyChangedEventArgs pQEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.POWER_QUALITY_RESULTS);
        OnPropertyChange(pQEvent);

        sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PQ_VRMS, (String)null, PowerQualityVRms.getEnggValue() + PowerQualityVRms.Units);
				sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PQ_IRMS, (String)null, PowerQualityIRms.getEnggValue() + PowerQualityIRms.Units);
				sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PQ_TRUE_POWER, (String)null, PowerQualityTruePower.getEnggValue() + PowerQualityTruePower.Units);
				sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PQ_APP_POWER, (String)null, PowerQualityApparentPower.getEnggValue() + PowerQualityApparentPower.Units);
				sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PQ_V_CREST_FACTOR, (String)null, PowerQualityVoltageCrestFactor.getEnggValue() + PowerQualityVoltageCrestFactor.Units);
				sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PQ_I_CREST_FACTOR, (String)null, PowerQualityCurrentCrestFactor.getEnggValue() + PowerQualityCurrentCrestFactor.Units);
				sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PQ_FREQUENCY, (String)null,PowerQualityCycleFrequency.getEnggValue()+PowerQualityCycleFrequency.Units);
				sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PQ_POWER_FACTOR, (String)null,PowerQualityPowerFactor.getEnggValue()+PowerQualityPowerFactor.Units);

    }
    /**
	* Sets properties for SaveRecall manager.
	*/
	public void SetProperties(XmlDocument srXmlDocument) 
  	{
  		
  		// Stores the current destinations under the same keys as the text format, so both formats
  		// describe the same two settings.
  		XmlElement section = SaveRecallXmlUtility.CreateSection(srXmlDocument, "PWRQualityAlgorithm");
		if (null != section) 
		{
		    bool validValue = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Power Waveform Destination", PowerQualityPowerWaveformDestination.ToString());
			validValue = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Energy Waveform Destination", PowerQualityEnergyWaveformDestination.ToString());
		}
  	
  	}

	/**
	* Set Default values for SaveRecall manager.
	*/
	public void SetDefaultProperties(XmlDocument srXmlDocument) 
  	{
  		// Writes the default destinations and, only when the section exists, also resets the
  		// custom frequency and tolerance, firing their property changes.
  		XmlElement section = SaveRecallXmlUtility.CreateSection(srXmlDocument, "PWRQualityAlgorithm");
		if (null != section) 
		{
		    bool validValue = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Power Waveform Destination", DefaultValues_Fields.DEFAULT_POWER_QUALITY_POWER_WAVEFORM_DESTINATION.ToString());
			validValue = SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Energy Waveform Destination", DefaultValues_Fields.DEFAULT_POWER_QUALITY_ENERGY_WAVEFORM_DESTINATION.ToString());
            PowerQualityCustomFrequencyValue = DefaultValues_Fields.DEFAULT_POWER_QUALITY_CUSTOM_FREQUENCY_VALUE;
            PowerQualityToleranceValue = DefaultValues_Fields.DEFAULT_POWER_QUALITY_CUSTOM_TOLERANCE_VALUE;
		}
  	}

	/**
	* Returns the properties from SaveRecall manager.
	*/
	public void LoadProperties(XmlDocument srXmlDocument) 
  	{
		// Values are assigned as returned, without the "invalid" substitution that
		// recallFromReader applies.
		XmlElement section = SaveRecallXmlUtility.GetSection(srXmlDocument, "PWRQualityAlgorithm");
		if (null != section) {
			String value = SaveRecallXmlUtility.GetValue(section, "Power Waveform Destination");
		    PowerQualityPowerWaveformDestination = value;

		    value = SaveRecallXmlUtility.GetValue(section, "Energy Waveform Destination");
		    PowerQualityEnergyWaveformDestination = value;
		}
  	}
    /*
     * Saves Power Quality Algorithm Setup to file.
     * @param aStream the stream to be saved to
     */
    public virtual void saveToStream(System.IO.BinaryWriter aStream)
    {
        // Writes a header line, the power and energy destination lines and a closing blank line,
        // in the same layout recallFromReader expects. Write errors are logged and not thrown.
        StringBuilder aSB = new StringBuilder();
        aSB.Append("[" + "PWRQualityAlgorithm" + "]"); //Power Quality Algorithm
        aSB.Append(Constants_Fields.CRLF);
        aSB.Append("Power Waveform Destination" + "=");
        aSB.Append(PowerQualityPowerWaveformDestination);
        aSB.Append(Constants_Fields.CRLF);
        aSB.Append("Energy Waveform Destination" + "=");
        aSB.Append(PowerQualityEnergyWaveformDestination);
        aSB.Append(Constants_Fields.CRLF);
        aSB.Append(Constants_Fields.CRLF);
        try
        {
            // The save dispatcher's writer puts the text in the file as plain lines.
            aStream.Write(aSB.ToString());
        }
        catch (System.IO.IOException )
        {
            System.Console.Error.WriteLine("IOException in saveToStream(): Failed to write bytes");
        }
        catch (System.Exception ex)
        {
            System.Console.Out.WriteLine(this.GetType().FullName + ".propertyChange:");
            handleException(ex);
        }
    }
    /*
     * help method on frequency type
     */
    public virtual void  setFrequencyType(String newFrequencyType)
    {
			// Several names map to the same code: the power-quality, current-harmonics and AMD14
			// names for 50 Hz all give FREQ50HZ, and likewise for 60 Hz. The two MIL names keep
			// their own codes.
			String s = newFrequencyType;
			if (s.Equals("PowerQuality50HzFrequency") ||
            s.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_50HZ_FREQUENCY) ||
            s.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_AMD14_50HZ_FREQUENCY))
				frequencyTypeAsInt = (int)VoltageFrequencyImportance.FREQ50HZ;
			else if (s.Equals("PowerQuality60HzFrequency") ||
            s.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_60HZ_FREQUENCY) ||
            s.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_AMD14_60HZ_FREQUENCY))
				frequencyTypeAsInt = (int)VoltageFrequencyImportance.FREQ60HZ;
			else 
                if (s.Equals("PowerQualityCustomFrequency"))
				frequencyTypeAsInt = (int)VoltageFrequencyImportance.CUSTOMFREQ;
			else if (s.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_60HZ_FREQUENCY))
				frequencyTypeAsInt = (int)CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_60HZ_FREQUENCY_IMPORTANCE;
			else if (s.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_400HZ_FREQUENCY))
				frequencyTypeAsInt = (int)CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_400HZ_FREQUENCY_IMPORTANCE;
    }
    /* 
	 * Initializes the setups for the measurement.
	 */
	public override void  setupInit()
	{
        // Sources are copied from the common configuration into this object first, because the
        // checks and channel setup below read the local copies.
        base.setupInit();
        //Obtain Source Type
		SourceType = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType;
		//Obtain Current Source
		CurrSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource;
		//Obtain Voltage Source
		VoltSource = PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource;
        
        //Obtain values
        String leCurrent = CurrSource;
        String leVoltage = VoltSource;
        String lePower = PowerQualityPowerWaveformDestination;
        String leEnergy = PowerQualityEnergyWaveformDestination;
        // The voltage-source clash (E304) is checked before any scope state changes, while the
        // equal-destinations check (E302) runs only after math has been switched off and the
        // common setup has been performed.
        if ( leVoltage.Equals(lePower) || leVoltage.Equals(leEnergy))
        {
            		throw new PWRException("E304");
        }
		switchOffMath();
		PWR2App.Application.CommonConfigController.scopeGatingOff();
        PWR2App.Application.CommonConfigController.setSourceCommonConfigReq(true);
        PWR2App.Application.CommonConfigController.performSetup();
        
        if (lePower.Equals(leEnergy))
        {
            		throw new PWRException("E302");
        }
        
        
        // Chunking is turned off with import required, so the current source is brought in whole.
        WaveformChunkingModuleInterface wfmChunkingModule = PWR2App.Application.WfmChunkModule;
        wfmChunkingModule.ChunkingRequired = false;
        wfmChunkingModule.setImportRequired(true);
        wfmChunkingModule.CursorGatingRequired = false;
        wfmChunkingModule.performChunkingOperation((PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource));

        CommonInputsConfigInterface commonConfig = PWR2App.Application.DataController.CommonInputsConfigInterface;
        
        leEnergy = PowerQualityEnergyWaveformDestination;
        lePower = PowerQualityPowerWaveformDestination;
        
		//set that respective channel are switch on
        aVerticalProxy.setSelectedStateForWaveform(voltSource, Constants_Fields.ON);
        aVerticalProxy.setSelectedStateForWaveform(currSource, Constants_Fields.ON);
        
		//close the both math channel, in prepration for reassign
		aVerticalProxy.setSelectedStateForWaveform( lePower, Constants_Fields.OFF );
		aVerticalProxy.setSelectedStateForWaveform( leEnergy, Constants_Fields.OFF );
		
		//blank up the defintion of the math
		aVerticalProxy.setDefinitionForMath( powerWaveformDestination, Constants_Fields.EMPTY_STRING );
		aVerticalProxy.setDefinitionForMath( energyWaveformDestination, Constants_Fields.EMPTY_STRING );
		
		//Assign the math definition
		aVerticalProxy.setDefinitionForMath( lePower, currSource + " * " + voltSource );
		aVerticalProxy.setDefinitionForMath( leEnergy, "INTG( " + lePower + " )" );
 
        //Now turnOn the Math
        aVerticalProxy.setSelectedStateForWaveform(lePower, Constants_Fields.ON);
        aVerticalProxy.setSelectedStateForWaveform(leEnergy, Constants_Fields.ON);


	}
	/* 
     * This method return the list of properties the algorithm listen for.
     */
	public override ArrayList       submitPropertyNames()
	{
		// The first two names are the settable destinations; the remaining eight are the result
		// values that can be queried.
		ArrayList  valueToReturn = ArrayList.Synchronized(new ArrayList(10));
		//value to set
		valueToReturn.Add(RGPIBPropertyNames_Fields.RGPIB_PQ_POWER_WAVEFORM_DESTINATION);
		valueToReturn.Add(RGPIBPropertyNames_Fields.RGPIB_PQ_ENERGY_WAVEFORM_DESTINATION);
		//value to get
		valueToReturn.Add(RGPIBPropertyNames_Fields.RGPIB_PQ_IRMS);
		valueToReturn.Add(RGPIBPropertyNames_Fields.RGPIB_PQ_VRMS);
		valueToReturn.Add(RGPIBPropertyNames_Fields.RGPIB_PQ_TRUE_POWER);
		valueToReturn.Add(RGPIBPropertyNames_Fields.RGPIB_PQ_APP_POWER);
		valueToReturn.Add(RGPIBPropertyNames_Fields.RGPIB_PQ_I_CREST_FACTOR); 
		valueToReturn.Add(RGPIBPropertyNames_Fields.RGPIB_PQ_V_CREST_FACTOR); 
		valueToReturn.Add(RGPIBPropertyNames_Fields.RGPIB_PQ_FREQUENCY);
		valueToReturn.Add(RGPIBPropertyNames_Fields.RGPIB_PQ_POWER_FACTOR);
		
		return valueToReturn;
	}
    
	/*
	 * Switches off math selection. 
	 */
    public virtual void  switchOffMath()
    {
        // Only math channels reported as "1" are switched off, and a math channel used as the
        // voltage source is kept. Four math channels means Math1 to Math4 are checked, two means
        // Math1 and Math2; any other count touches nothing.
        String on = "1";
        int iNOOFmathChannel = PWR2App.Application.ApplicationInpts.NOOFmathChannel;
        
        if (iNOOFmathChannel == 4)
        {
            //Turn off all unused math channels                                     
            if (on.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants_Fields.MATH4)) && (!voltSource.Equals(Constants_Fields.MATH4)))
            {
                aVerticalProxy.setSelectedStateForWaveform(Constants_Fields.MATH4, Constants_Fields.OFF);
            }
            
            if (on.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants_Fields.MATH3)) && (!voltSource.Equals(Constants_Fields.MATH3)))
            {
                aVerticalProxy.setSelectedStateForWaveform(Constants_Fields.MATH3, Constants_Fields.OFF);
            }
        }

        if (iNOOFmathChannel == 4 || iNOOFmathChannel == 2)
        {
            if (on.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants_Fields.MATH2)) && (!voltSource.Equals(Constants_Fields.MATH2)))
            {
                aVerticalProxy.setSelectedStateForWaveform(Constants_Fields.MATH2, Constants_Fields.OFF);
            }

            if (on.Equals(aVerticalProxy.getSelectedStateForWaveform(Constants_Fields.MATH1)) && (!voltSource.Equals(Constants_Fields.MATH1)))
            {
                aVerticalProxy.setSelectedStateForWaveform(Constants_Fields.MATH1, Constants_Fields.OFF);
            }
        }

    }
	/*
	 * Configures the pre trigger system for live or ref source type.
	 *
	 * @exception PWRException if the communication to the scope has error
	 */
	public override void triggerSetup()
	{
		// For a live source the acquisition is stopped, set to stop after one sequence and
		// restarted, and a failure while waiting for the scope becomes E110. Every source type
		// other than reference also gets the single-acquisition check, but only while the box is
		// not yet marked as shown.
		PWR2App.Application.CommonControl.commonAcquisition();
		
		if (sourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
		{
			acqProxy.AcquisitionState = "STOP";
			acqProxy.StopCondition = "SEQUENCE";
			acqProxy.AcquisitionState = "RUN";
			try
			{
				PWR2App.Application.CommonControl.waitOnbusy();
			}
            catch (Exception )
			{
                throw new PWRException("E110");
			}
		}
		if (!sourceType.Equals(Constants_Fields.SOURCE_TYPE_REF))
		{
			if (!PWR2App.Application.PWRAlgorithm.isBoxShown())
			{
				PWR2App.Application.CommonControl.singleAcquisitionCheck();
                PWR2App.Application.MMToSequencerMessageInterface.setBoxShown(true);
			}
		}
	}
    /*
     * Initialise the required RGPIB commands on PWR2 start
     */
    public void intializeRGPIBCommands()
    {
        // Seeds the remote side with Math1 for power and Math2 for energy; the constructor calls
        // this only in programmable mode.
        sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PQ_POWER_WAVEFORM_DESTINATION, (String)null, "Math1");
        sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PQ_ENERGY_WAVEFORM_DESTINATION, (String)null, "Math2");
    }
    
    /*
     * List set/query rgpib commands
     */

    protected void sendRGPIBCommand(System.String VariableName, String OldValue, String NewValue)
    {
        // Each overload does nothing unless RGPIB is enabled. The double form converts with
        // ToString, and the bool form sends lowercase "true" or "false".
        if (PWR2App.EnableRGPIB)
        {
            remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
        }
    }
    protected void sendRGPIBCommand(System.String VariableName, double OldValue, double NewValue)
    {
        if (PWR2App.EnableRGPIB)
        {
            remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
        }
    }
    protected void sendRGPIBCommand(System.String VariableName, System.Boolean OldValue, System.Boolean NewValue)
    {
        String oldState = OldValue ? "true" : "false";
        String newState = NewValue ? "true" : "false";
        if (PWR2App.EnableRGPIB)
        {
            remoteDispatcher.DispatchEventToScope(VariableName, oldState, newState);
        }
    }
    /*
     * return True
     */

    public override bool FreeRun
    {
        get
        {

            // Reads the source type from the common configuration at call time, not the copy that
            // setupInit stores in sourceType.
            if (PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }

    } 

    /**
     * changes Measured Cycle Frequency
     * @param aString Measured Cycle Frequency
     */

    public virtual double CycleFrequency
    {
        get
        {
            return (cycleFrequency);
        }
        set
        {
            cycleFrequency = value;
        }
    }


    /**
     * changes Request Samples per cycle
     * @param someNum Request Samples per cycle
     */
    public virtual int ReqSampPerCycle
    {
        get
        {
            return reqSampPerCycle; 
        }
        set
        {
            reqSampPerCycle = value; 
        }
    }

    /**
     * changes Samples in Measurement
     * @param someNum Samples in Measurement
     */
    public virtual int SamplesInMeas
    {
        // Set by execute just before calculateResults and used there as the sample count.
        get
        {
            return samplesInMeas;
        }
        set
        {
            samplesInMeas = value;
        }
    }

    /**
     * returns Source Type
     */
    public virtual String SourceType
    {
        get
        {
            return sourceType;
        }
        set
        {
            sourceType = value;
        }
    }

    /**
     * returns Status
     */
    public virtual int Status
    {
        get
        {
            return status;
        }
        set
        {
            status = value;
        }
    }

    //Returns and Sets the current source waveform.
    public virtual String CurrSource
    {
        get
        {
            return currSource;
        }
        set
        {
            currSource = value;
        }
    }

    protected internal virtual StaticAllocatedShortWaveform VoltageWfm
    {
        get
        {
            // Returns whatever preExecute loaded as source one, which is the voltage waveform.
            return PWR2App.Application.WfmController.SourceOneWfm;
        }
    }

    //Returns the voltage source
    public virtual String VoltSource
    {
        get
        {
            return voltSource;
        }
        set
        {
            voltSource = value;
        }
    }

    public virtual StaticAllocatedShortWaveform CurrentWfm
    {
        get
        {
            // Source two of the waveform controller, loaded by preExecute from CurrSource.
            return PWR2App.Application.WfmController.SourceTwoWfm;
        }
    }

    /**
     * name of PowerQualityAlgo
     */
    public override String Name
    {
        get
        {
            return Constants_Fields.MEAS_POWER_QUALITY;
        }
    } // end get Name

    /**
     * single no acq
     */
    public override bool SingleNoAcq
    {
        get
        {
            // Always true.
            return (true);
        }
    }

    /**
     * returns Apparent Power
     */
    public virtual ResultRecord PowerQualityApparentPower
    {
        get
        {
            // The PowerQuality* record getters return the live records that calculateResults
            // updates, not copies made by this class.
            return (apparentPower);
        }
    }

    /**
     * returns Current CrestFactor
     */
    public virtual ResultRecord PowerQualityCurrentCrestFactor
    {
        get
        {
            return (crestFactorA);
        }
    }

    public virtual double PowerQualityCustomFrequencyValue
    {
        get
        {
            return customFrequencyValue;
        }
        set
        {
            // Fires a property change on every set, even when the value does not change.
            double leOldValue = customFrequencyValue;
            this.customFrequencyValue = value;
            firePropertyChange(PropertyNameConstants.POWER_QUALITY_CUSTOM_FREQUENCY_VALUE, (double)leOldValue, (double)value);
        }
    }

    /**
     * returns MeasuredCycle
     */
    public virtual ResultRecord PowerQualityCycleFrequency
    {
        get
        {
            return (resultCycleFreq);
        }
    }

    /**
     * returns energy destination waveform
     */
    public virtual String PowerQualityEnergyWaveformDestination
    {
        get
        {
            return (energyWaveformDestination);
        }
        set
        {

            // String comparison here is by value, so setting the same destination again fires no
            // local event and no remote command.
            String oldValue = energyWaveformDestination;
            if (oldValue != value)
            {
                energyWaveformDestination = value;
                //propertyChangeEvent
                PWRPropertyChangedEventArgs pQEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.POWER_QUALITY_ENERGY_WAVEFORM_DESTINATION, oldValue, value);
                OnPropertyChange(pQEvent);
                sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PQ_ENERGY_WAVEFORM_DESTINATION, oldValue, value);
            }                        
        }            
    }

    /**
     * returns Frequency Type
     */
    public virtual String PowerQualityFrequencyType
    {
        get
        {
            return (this.frequencyType);
        }
        set
        {
            // The integer code is updated before the string, so execute sees the new type even if
            // a listener acts on the change event.
            setFrequencyType(value); //update the integer value for frequencyType
            String oldValue = this.frequencyType;
            this.frequencyType = value;
            firePropertyChange(PropertyNameConstants.POWER_QUALITY_FREQUENCY_TYPE, oldValue, value);
        }
    }

    /**
     * returns Rms Current
     */
    public virtual ResultRecord PowerQualityIRms
    {
        get
        {
            return (rmsCurrent);
        }
    }

    /**
     * returns Power Factor
     */
    public virtual ResultRecord PowerQualityPowerFactor
    {
        get
        {
            return (powerFactor);
        }
    }

    /**
     * returns power destination waveform
     */
    public virtual String PowerQualityPowerWaveformDestination
    {
        get
        {
            return (powerWaveformDestination);
        }
        set
        {
            // Same change-only rule as the energy destination: the new value is stored, local
            // listeners are told and the remote side is updated.
            String oldValue = powerWaveformDestination;
            if (oldValue != value)
            {
                powerWaveformDestination = value;
                //propertyChangeEvent
                PWRPropertyChangedEventArgs pQEvent = new PWRPropertyChangedEventArgs(PropertyNameConstants.POWER_QUALITY_POWER_WAVEFORM_DESTINATION, oldValue, value);
                OnPropertyChange(pQEvent);
                sendRGPIBCommand(RGPIBPropertyNames_Fields.RGPIB_PQ_POWER_WAVEFORM_DESTINATION, oldValue, value);
            }            
        }            
    }

    /**
     * returns Tolerance Value
     */
    public virtual double PowerQualityToleranceValue
    {
        get
        {
            return (toleranceValue);
        }
        set
        {
            // Stored in percent, like toleranceValue; execute divides it by 100. A change is fired
            // on every set.
            double leOldValue = toleranceValue;
            this.toleranceValue = value;
            firePropertyChange(PropertyNameConstants.POWER_QUALITY_CUSTOM_TOLERANCE_VALUE, (double)leOldValue, (double)value);
        }
    }

    /**
     * returns TruePower
     */
    public virtual ResultRecord PowerQualityTruePower
    {
        get
        {
            return (truePower);
        }
    }
    /**
     * returns Voltage CrestFactor
     */
    public virtual ResultRecord PowerQualityVoltageCrestFactor
    {
        get
        {
            return (crestFactorV);
        }
    }
    /**
     * returns Rms Voltage
     */
    public virtual ResultRecord PowerQualityVRms
    {
        get
        {
            return (rmsVoltage);
        }
    }
}

}
