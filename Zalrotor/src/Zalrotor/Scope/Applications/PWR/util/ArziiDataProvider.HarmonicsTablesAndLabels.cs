/*
 * Builds the text rows of two harmonics result tables, fills a lookup from configuration option
 * constants to report constants, and raises the save-image notification. The two table builders
 * follow the same steps. Each reads the chosen standard and the amendment-14 filter flag from the
 * data controller and writes a header into index 0. It then writes one row per harmonic into index
 * 1 onward, using value, limit, margin and pass/fail arrays fetched from the result controller.
 * When the filter is on under AMD14, both the header and the rows switch to an eight-part form,
 * with three more value columns from the IEC A14 results interface. RaisePlotEvent wraps a string
 * in RGSaveImageEventArgs and invokes the delegate returned by bc.
 */
using System; 

using System.Windows.Forms; 
using Zalrotor.Scope.Applications.PWR.interfaces; 
using Zalrotor.Scope.Applications.PWR.interfaces.config; 
using Zalrotor.Scope.Applications.PWR.interfaces.constants; 
using Zalrotor.Scope.Applications.PWR.interfaces.results; 
using beltara.util; 

namespace Zalrotor.Scope.Applications.PWR.util 
{   
    public partial class ArziiDataProvider 
    {   
        #region Data
        public static ArziiDataProvider fieldArziiDataProvider = null;
        #endregion
        #region Methods and Constructors
        /// <summary>
        /// Handlers receive only the event arguments and no sender, so a handler reads the string
        /// from e.Name.
        /// </summary>
        public delegate void RGSaveImageChanged(RGSaveImageEventArgs e);

        /// <summary>The raisers of OnRGSaveImageChanged (null while nobody listens).</summary>
        private RGSaveImageChanged bc { get { return OnRGSaveImageChanged; } }
        /// <summary>
        /// Returns the same delegate as bc, so the two properties are interchangeable.
        /// </summary>
        private RGSaveImageChanged onRGSaveImageHandler { get { return OnRGSaveImageChanged; } }

        /// <summary>
        /// Rebuilds CHResultsArray from the current-harmonics results. Index 0 is the header and
        /// index n holds harmonic n, so the array needs at least 51 slots. The branch decides how
        /// many rows get measured data: 40 for AMD14 and IEC, and 50 for any other standard. Every
        /// index from 1 to 50 is written on each branch; AMD14 and IEC fill 41 to 50 with a fixed
        /// Not Available line.
        /// </summary>
        public virtual  void  initialiseCHResultsTable()
        {
            chIntrf = PWR2App.Application.ResultController.CurrentHarmonicsResultsInterface;
            // Set before any stringForValue call below, so every number in the table is formatted
            // with this setting.
            nsf.NumberOfDigits = 8;
            string currentStandard = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;
            bool filterStatus = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14FilterEnabled;
            
            // The eight-part header, with s2, s3 and s4 appearing twice, is used only when the
            // filter is on and the standard is AMD14. That matches the eight-part rows built under
            // the same test below; otherwise the five-part header matches the plain rows.
            // filterStatus is tested first, so the standard string is not touched here when the
            // filter is off.
            if (filterStatus == true && currentStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
            {
                CHResultsArray[0] = appendSpaces(s1, 11) + appendSpaces(s2, 13) + appendSpaces(s3, 16) + appendSpaces(s4, 15) + appendSpaces(s2, 15) + appendSpaces(s3, 15) + appendSpaces(s4, 15) + appendSpaces(s5, 1);
            }
            else
            {
                CHResultsArray[0] = appendSpaces(s1, 15) + appendSpaces(s2, 17) + appendSpaces(s3, 22) + appendSpaces(s4, 27) + appendSpaces(s5, 15);
            }
            // These arrays are taken for every standard. The loops below index them from 0, with
            // element i giving harmonic i+1, so each must hold at least 40 entries, or 50 when the
            // standard is neither AMD14 nor IEC.
            localValueArray = chIntrf.CurrentHarmonicsMeasuredValuesAsArray;
            localLimitArray = chIntrf.CurrentHarmonicsLimitValuesAsArray;
            localMarginArray = chIntrf.CurrentHarmonicsMarginValuesAsArray;
            localStatusArray = chIntrf.CurrentHarmonicsPASSFAILStatusArray;

            // The filtered A14 arrays are fetched only under this condition, and they are read
            // only in the matching filtered branch below. Otherwise this method neither assigns
            // nor reads them.
            if (filterStatus == true && currentStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
            {
                localAmdValueArray = PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsA14FilValuesAsArray;
                localAmdLimitValueArray = PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsA14FilLimitValuesAsArray;
                localAmdMarginValueArray = PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsA14FilMarginValuesAsArray;
            }

            string s = PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard;

            // s reads the same property as currentStandard. A null standard throws
            // NullReferenceException at this Equals call, so the config must hold a standard.
            if (s.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
            {
                if (filterStatus == true)
                {
                    // Row i+1 holds harmonic i+1: i = 0 writes index 1 starting with "1", and i =
                    // 39 writes index 40 starting with "40". Columns in order are number,
                    // measured, limit, margin, the three filtered A14 values, then status.
                    for (int i = 0; i < 40; i++)
                    {
                        CHResultsArray[i + 1] = appendSpaces(Convert.ToString(i + 1), 16) + appendSpaces(nsf.stringForValue(localValueArray[i]), 11) + appendSpaces(nsf.stringForValue(localLimitArray[i]), 14) + appendSpaces(nsf.stringForValue(localMarginArray[i]), 14) + appendSpaces(nsf.stringForValue(localAmdValueArray[i]), 12) + appendSpaces(nsf.stringForValue(localAmdLimitValueArray[i]), 12) + appendSpaces(nsf.stringForValue(localAmdMarginValueArray[i]), 14) + appendSpaces(localStatusArray[i], 3);
                    }

                }
                else
                {
                    // Filter off under AMD14 uses the same five columns as the IEC rows: number,
                    // measured, limit, margin and status.
                    for (int i = 0; i < 40; i++)
                    {
                        CHResultsArray[i + 1] = appendSpaces(Convert.ToString(i + 1), 15) + appendSpaces(nsf.stringForValue(localValueArray[i]), 15) + appendSpaces(nsf.stringForValue(localLimitArray[i]), 20) + appendSpaces(nsf.stringForValue(localMarginArray[i]), 23) + appendSpaces(localStatusArray[i], 3);
                    }
                }

                // Starts at 41 because indexes 1 to 40 were just filled. i < 51 stops after index
                // 50, the last row the 50-harmonic branch writes, so rows 1 to 50 always hold text
                // whatever the standard.
                for (int i = 41; i < 51; i++)
                {
                    CHResultsArray[i] = "               Not Available                ";
                }


            }
            else if (s.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
            {
                // IEC reads 40 harmonics in the five-column layout with the same spacing as
                // unfiltered AMD14.
                for (int i = 0; i < 40; i++)
                {
                    CHResultsArray[i + 1] = appendSpaces(Convert.ToString(i + 1), 15) + appendSpaces(nsf.stringForValue(localValueArray[i]), 15) + appendSpaces(nsf.stringForValue(localLimitArray[i]), 20) + appendSpaces(nsf.stringForValue(localMarginArray[i]), 23) + appendSpaces(localStatusArray[i], 3);
                }

                for (int i = 41; i < 51; i++)
                {
                    CHResultsArray[i] = "               Not Available                ";
                }

            }
            else
            {
                // Any standard other than AMD14 and IEC lands here, for example the MIL standard
                // that initialiseHashTable maps. i runs from 0 to 49, filling indexes 1 to 50, and
                // no Not Available rows are written. The status column gets 15 here instead of the
                // 3 used in the two 40-row branches.
                for (int i = 0; i < 50; i++)
                {
                    CHResultsArray[i + 1] = appendSpaces(Convert.ToString(i + 1), 15) + appendSpaces(nsf.stringForValue(localValueArray[i]), 15) + appendSpaces(nsf.stringForValue(localLimitArray[i]), 20) + appendSpaces(nsf.stringForValue(localMarginArray[i]), 23) + appendSpaces(localStatusArray[i], 15);
                }

            }


        }

        /// <summary>
        /// Fills ht so each configuration option constant looks up its RGConstants_Fields value.
        /// Several keys share one value. The harmonic table and probe table keys both give
        /// CH_TABLE_1 to CH_TABLE_10, and ripple and ripple-line options give the same RIPPLE_
        /// values. Pulse width, duty cycle, clock period and frequency share the CLO_ polarity and
        /// edge values. Of the standards, only IEC and MIL get entries; AMD14 has no key here.
        /// </summary>
        private void initialiseHashTable()
        {
            //Probe setup
            ht[Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE] = RGConstants_Fields.PROBE_TYPE_BELTARA_PROBE;
            ht[Constants_Fields.COMMON_CONFIG_IPROBE_AM503S] = RGConstants_Fields.PROBE_TYPE_AM503S;
            ht[Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT] = RGConstants_Fields.PROBE_TYPE_CURRENT_SHUNT;
            ht[Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT] = RGConstants_Fields.PROBE_TYPE_NON_BELTARA_CONNECT;

            //Power Energy
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_FINDER] = RGConstants_Fields.POWER_ENERGY_HI_POWER_FINDER;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.PowerEnergyConfigInterface_Fields.POWER_ENERGY_POWER_LOSS] = RGConstants_Fields.POWER_ENERGY_SWITCHING_LOSS;

            //CS
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_AVERAGE_PLOT] = RGConstants_Fields.BH_ANALYSIS_MAGNETIC_LOSS;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_CORE_PLOT] = RGConstants_Fields.BH_ANALYSIS_IVS_INREGRAL_PLOT;
            
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_ABSOLUTE] = RGConstants_Fields.ABSOLUTE;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_LEVEL_PERCENTAGE] = RGConstants_Fields.PERCENTAGE;
           

            //SOA
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT] = RGConstants_Fields.SOA_SINGLE_SHOT;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT_GATED] = RGConstants_Fields.SOA_GATED;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.SOAConfigInterface_Fields.SOA_PLOT_SCOPE_FREE_RUN] = RGConstants_Fields.SOA_SCOPE_FREE_RUN;

            //Current Harmocnics config tab

            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_1] = RGConstants_Fields.CH_TABLE_1;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_2] = RGConstants_Fields.CH_TABLE_2;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_3] = RGConstants_Fields.CH_TABLE_3;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_4] = RGConstants_Fields.CH_TABLE_4;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_5] = RGConstants_Fields.CH_TABLE_5;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_6] = RGConstants_Fields.CH_TABLE_6;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_7] = RGConstants_Fields.CH_TABLE_7;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_8] = RGConstants_Fields.CH_TABLE_8;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_9] = RGConstants_Fields.CH_TABLE_9;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_10] = RGConstants_Fields.CH_TABLE_10;

            // Probe table key n maps to the same CH_TABLE_n as harmonic table key n above, so
            // either config key yields the same report value.
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_1] = RGConstants_Fields.CH_TABLE_1;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_2] = RGConstants_Fields.CH_TABLE_2;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_3] = RGConstants_Fields.CH_TABLE_3;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_4] = RGConstants_Fields.CH_TABLE_4;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_5] = RGConstants_Fields.CH_TABLE_5;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_6] = RGConstants_Fields.CH_TABLE_6;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_7] = RGConstants_Fields.CH_TABLE_7;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_8] = RGConstants_Fields.CH_TABLE_8;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_9] = RGConstants_Fields.CH_TABLE_9;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IPROBE_TABLE_10] = RGConstants_Fields.CH_TABLE_10;

            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_50HZ_FREQUENCY] = RGConstants_Fields.CH_SIGNAL_TYPE_50HZ;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_60HZ_FREQUENCY] = RGConstants_Fields.CH_SIGNAL_TYPE_60HZ;

            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A] = RGConstants_Fields.CH_EQUIP_CLASS_A;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_B] = RGConstants_Fields.CH_EQUIP_CLASS_B;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C] = RGConstants_Fields.CH_EQUIP_CLASS_C;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D] = RGConstants_Fields.CH_EQUIP_CLASS_D;

            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC] = RGConstants_Fields.CH_AND_TPQ_IEC;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL] = RGConstants_Fields.CH_AND_TPQ_MIL;

            //Ripple
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_AC_COUPLING] = RGConstants_Fields.RIPPLE_COUPLING_AC;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_DC_COUPLING] = RGConstants_Fields.RIPPLE_COUPLING_DC;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_20MHZ] = RGConstants_Fields.RIPPLE_BANDWIDTH_20MHZ;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_150MHZ] = RGConstants_Fields.RIPPLE_BANDWIDTH_150MHZ;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_250MHZ] = RGConstants_Fields.RIPPLE_BANDWIDTH_250MHZ;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_FULL] = RGConstants_Fields.RIPPLE_BANDWIDTH_FULL;
          
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_ACQUISATION_MODE_HIGH_RESOLUTION] = RGConstants_Fields.RIPPLE_ACQ_MODE_HI_RES;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_ACQUISATION_MODE_PEAK_TO_PEAK] = RGConstants_Fields.RIPPLE_ACQ_MODE_PK_PK;

            //TPQ
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_AC_COUPLING] = RGConstants_Fields.RIPPLE_COUPLING_AC;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_DC_COUPLING] = RGConstants_Fields.RIPPLE_COUPLING_DC;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_20MHZ] = RGConstants_Fields.RIPPLE_BANDWIDTH_20MHZ;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_150MHZ] = RGConstants_Fields.RIPPLE_BANDWIDTH_150MHZ;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_250MHZ] = RGConstants_Fields.RIPPLE_BANDWIDTH_250MHZ;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_BANDWIDTH_FULL] = RGConstants_Fields.RIPPLE_BANDWIDTH_FULL;
            
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_ACQUISATION_MODE_HIGH_RESOLUTION] = RGConstants_Fields.RIPPLE_ACQ_MODE_HI_RES;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_ACQUISATION_MODE_PEAK_TO_PEAK] = RGConstants_Fields.RIPPLE_ACQ_MODE_PK_PK;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_ACQUISATION_MODE_SAMPLE] = RGConstants_Fields.RIPPLE_LINE_ACQUISATION_MODE_SAMPLE;
           
            //Pulse Width Clock signal
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.PulseWidthConfigInterface_Fields.PULSE_WIDTH_POLARITY_NEGATIVE] = RGConstants_Fields.CLO_POLARITY_NEGATIVE;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.PulseWidthConfigInterface_Fields.PULSE_WIDTH_POLARITY_POSITIVE] = RGConstants_Fields.CLO_POLARITY_POSITIVE;

            //Duty Cycle
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.DutyCycleConfigInterface_Fields.DUTY_CYCLE_POLARITY_NEGATIVE] = RGConstants_Fields.CLO_POLARITY_NEGATIVE;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.DutyCycleConfigInterface_Fields.DUTY_CYCLE_POLARITY_POSITIVE] = RGConstants_Fields.CLO_POLARITY_POSITIVE;

            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.DutyCycleConfigInterface_Fields.DUTY_CYCLE_EDGE_FALLING] = RGConstants_Fields.CLO_EDGE_FALL;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.DutyCycleConfigInterface_Fields.DUTY_CYCLE_EDGE_RISING] = RGConstants_Fields.CLO_EDGE_RISE;

            // Clock period and frequency only get edge entries, no polarity entries.
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_EDGE_FALLING] = RGConstants_Fields.CLO_EDGE_FALL;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_EDGE_RISING] = RGConstants_Fields.CLO_EDGE_RISE;

            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.FrequencyConfigInterface_Fields.FREQUENCY_EDGE_FALLING] = RGConstants_Fields.CLO_EDGE_FALL;
            ht[Zalrotor.Scope.Applications.PWR.interfaces.config.FrequencyConfigInterface_Fields.FREQUENCY_EDGE_RISING] = RGConstants_Fields.CLO_EDGE_RISE;
        }

        /// <summary>
        /// Follows the same layout and branching as initialiseCHResultsTable. Here the standard,
        /// filter flag and base arrays come from the total power quality config and results, and
        /// the output goes to TPQCHResultsArray, which also needs at least 51 slots. Spacing
        /// differs slightly: s2 in the eight-part header gets 15 here and 13 there. The status
        /// column in the unfiltered AMD14 and IEC rows gets 15 here instead of 3.
        /// </summary>
        public virtual  void  initialiseTPQCHResultsTable()
        {
            tpqIntrf = PWR2App.Application.ResultController.TotalPowerQualityCurrentHarmonicsResultsInterface;
            nsf.NumberOfDigits = 8;
            string currentStandard = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsStandard;
            bool filterStatus = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14FilterEnabled;
            if (filterStatus == true && currentStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
            {
                TPQCHResultsArray[0] = appendSpaces(s1, 11) + appendSpaces(s2, 15) + appendSpaces(s3, 16) + appendSpaces(s4, 15) + appendSpaces(s2, 15) + appendSpaces(s3, 15) + appendSpaces(s4, 15) + appendSpaces(s5, 1);
            }
            else
            {
                TPQCHResultsArray[0] = appendSpaces(s1, 15) + appendSpaces(s2, 17) + appendSpaces(s3, 22) + appendSpaces(s4, 27) + appendSpaces(s5, 15);
            }
            tpqlocalValueArray = tpqIntrf.CurrentHarmonicsMeasuredValuesAsArray;
            tpqlocalLimitArray = tpqIntrf.CurrentHarmonicsLimitValuesAsArray;
            tpqlocalMarginArray = tpqIntrf.CurrentHarmonicsMarginValuesAsArray;
            tpqlocalStatusArray = tpqIntrf.CurrentHarmonicsPASSFAILStatusArray;

            // The three filtered arrays come from CurrentHarmonicsIECA14ResultsInterface, not from
            // tpqIntrf. The extra columns therefore show the same source the current-harmonics
            // table uses.
            if (filterStatus == true && currentStandard.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
            {
                tpqlocalAmdValueArray = PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsA14FilValuesAsArray;
                tpqlocalAmdLimitValueArray = PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsA14FilLimitValuesAsArray;
                tpqlocalAmdMarginValueArray = PWR2App.Application.ResultController.CurrentHarmonicsIECA14ResultsInterface.CurrentHarmonicsA14FilMarginValuesAsArray;
            }

            // Second read of the same TPQ standard property; the branches below test this copy,
            // and a null value throws at the first Equals.
            string s = PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsStandard;

            if (s.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14))
            {
                if (filterStatus == true)
                {
                    // Writes a trace line to standard output each time the filtered AMD14 branch
                    // runs.
                    Console.Out.WriteLine("FILTER + AMD");
                    // Row layout matches the filtered current-harmonics rows: harmonic i+1 at
                    // index i+1, with seven value columns and then status.
                    for (int i = 0; i < 40; i++)
                    {
                        TPQCHResultsArray[i + 1] = appendSpaces(Convert.ToString(i + 1), 16) + appendSpaces(nsf.stringForValue(tpqlocalValueArray[i]), 11) + appendSpaces(nsf.stringForValue(tpqlocalLimitArray[i]), 14) + appendSpaces(nsf.stringForValue(tpqlocalMarginArray[i]), 14) + appendSpaces(nsf.stringForValue(tpqlocalAmdValueArray[i]), 12) + appendSpaces(nsf.stringForValue(tpqlocalAmdLimitValueArray[i]), 12) + appendSpaces(nsf.stringForValue(tpqlocalAmdMarginValueArray[i]), 14) + appendSpaces(tpqlocalStatusArray[i], 3);
                    }

                }
                else
                {
                    for (int i = 0; i < 40; i++)
                    {
                        TPQCHResultsArray[i + 1] = appendSpaces(Convert.ToString(i + 1), 15) + appendSpaces(nsf.stringForValue(tpqlocalValueArray[i]), 15) + appendSpaces(nsf.stringForValue(tpqlocalLimitArray[i]), 20) + appendSpaces(nsf.stringForValue(tpqlocalMarginArray[i]), 23) + appendSpaces(tpqlocalStatusArray[i], 15);
                    }
                }

                // Fills indexes 41 to 50, the rows past the 40 harmonics AMD14 reports, with the
                // fixed Not Available line.
                for (int i = 41; i < 51; i++)
                {
                    TPQCHResultsArray[i] = "               Not Available                ";
                }


            }
            else if (s.Equals(CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC))
            {
                for (int i = 0; i < 40; i++)
                {
                    TPQCHResultsArray[i + 1] = appendSpaces(Convert.ToString(i + 1), 15) + appendSpaces(nsf.stringForValue(tpqlocalValueArray[i]), 15) + appendSpaces(nsf.stringForValue(tpqlocalLimitArray[i]), 20) + appendSpaces(nsf.stringForValue(tpqlocalMarginArray[i]), 23) + appendSpaces(tpqlocalStatusArray[i], 15);
                }

                for (int i = 41; i < 51; i++)
                {
                    TPQCHResultsArray[i] = "               Not Available                ";
                }

            }
            else
            {
                // Fallback for any other standard: harmonics 1 to 50 at indexes 1 to 50, so the
                // TPQ arrays must hold 50 entries here.
                for (int i = 0; i < 50; i++)
                {
                    TPQCHResultsArray[i + 1] = appendSpaces(Convert.ToString(i + 1), 15) + appendSpaces(nsf.stringForValue(tpqlocalValueArray[i]), 15) + appendSpaces(nsf.stringForValue(tpqlocalLimitArray[i]), 20) + appendSpaces(nsf.stringForValue(tpqlocalMarginArray[i]), 23) + appendSpaces(tpqlocalStatusArray[i], 15);
                }

            }
        }

        /// <summary>
        /// Builds the event arguments from csp and invokes bc synchronously on the caller's thread.
        /// bc is called without a null check, so at least one handler must be attached first or a
        /// NullReferenceException follows.
        /// </summary>
        public void RaisePlotEvent(string csp)
        {
            RGSaveImageEventArgs args = new RGSaveImageEventArgs(csp);
            bc(args);
        }
        #endregion
    }
} 
