/*
 * Connects the instrument's remote variables to the application's measurement settings. The
 * constructor registers HandleRGPIBChangeEvents with the application. It then fills lower-case
 * lookup tables that turn remote text into internal constants, fills name lists that route each
 * variable to one block of handling code, and finally publishes initial values. Each change is
 * filtered (null name, unchanged value), routed by list membership, checked against a table, a
 * fixed set of words or a parse, and written to a config model, algorithm, logger or sequencer. A
 * value that fails a check or throws is sent back through sendRGPIBCommand with old and new
 * swapped, so the instrument's variable reverts.
 */
using System;
using System.Collections;
using Zalrotor.Scope.Applications.PWR.interfaces.constants;
using Zalrotor.Scope.Applications.PWR.meas;
using Zalrotor.Scope.Applications.Util;

namespace Zalrotor.Scope.Applications.PWR.View
{
	/// <summary>
	/// Translates remote (RGPIB) variable changes into application configuration and sends rejected
	/// values back to the instrument.
	/// </summary>
	public class PWRRGPIBHandler
	{
		// AIL Remote Variable Dispatcher.
		private AILRemoteVariableDispatcher remoteDispatcher = AILRemoteVariableDispatcher.RemoteDispatcher;

		/// <summary>
		/// Set from the constructor argument. The constructor uses it only to register the change
		/// delegate.
		/// </summary>
		private PWRBeltaraApplication m_objPWRBeltaraApplication;

		// sequencer state
		public static string RGPIB_GEN_SEQUENCER_STATE = "sequencerState";

		/// <summary>
		/// Names routed to the sequencer and measurement-selection block of
		/// HandleRGPIBChangeEvents. ArrayList.Contains compares with Equals, so a variable name
		/// must match exactly, including case, unlike values, which are lowercased before lookup.
		/// </summary>
		protected ArrayList generalList = new ArrayList();
		
		/// <summary>
		/// Names routed to the common inputs block: voltage and current source, current probe type,
		/// the AM503S probe type and range, and the numeric shunt and custom-probe parameters.
		/// </summary>
		protected ArrayList commonList = new ArrayList();

		/// <summary>
		/// Names routed to the core saturation block, which covers inductance, magnetic loss and
		/// magnetic property settings, plus their plot-name and plot-save actions.
		/// </summary>
		protected ArrayList BHList = new ArrayList();

		/// <summary>
		/// Names routed to the current harmonics block: standard selection, probe table, results
		/// file and export, and the IEC, A14 and MIL settings.
		/// </summary>
		protected ArrayList CHList = new ArrayList();

		/// <summary>
		/// Names routed to the block that handles switching loss, SOA, pulse width, duty cycle,
		/// clock period and frequency settings.
		/// </summary>
		protected ArrayList PDList = new ArrayList();

		/// <summary>
		/// Names routed to the block that handles line and switching ripple, TPQ, power quality and
		/// spectral analysis settings.
		/// </summary>
		protected ArrayList IOList = new ArrayList();

		/// <summary>
		/// Each table maps a lower-case remote value to the internal constant that is stored.
		/// </summary>
		private Hashtable objMeasHash = new Hashtable();

		/// <summary>
		/// Accepts all twelve source names (ch1-ch4, ref1-ref4, math1-math4). It is used wherever a
		/// source may be live, reference or math, and by the voltage and current source branches
		/// before their further ref and math checks.
		/// </summary>
		private Hashtable objChRefMathHash = new Hashtable();

		/// <summary>
		/// Channel and reference names only, with no math entries. The second and third
		/// multi-winding current channels are checked against this table, so "math1" is reverted
		/// there.
		/// </summary>
		private Hashtable objChRefHash = new Hashtable();

		/// <summary>
		/// Channel and math names only. A magnetic property edge source is checked against this
		/// table while the common source type is live.
		/// </summary>
		private Hashtable objChMathHash = new Hashtable();

		/// <summary>
		/// Reference names only. This table is used for pulse width, duty cycle, clock period and
		/// frequency destinations, and for the magnetic property edge source when the source type
		/// is not live.
		/// </summary>
		private Hashtable objRefHash = new Hashtable();

		/// <summary>
		/// Math names only. It is used for core saturation, TPQ and power quality waveform
		/// destinations.
		/// </summary>
		private Hashtable objMathHash = new Hashtable();

		private Hashtable objCommonConfigHash = new Hashtable();

		/// <summary>
		/// Only ContainsKey is called on this table in this handler. The probe type stored is the
		/// caller's own text, not a value from the table.
		/// </summary>
		private Hashtable objAM503sProbeTypeHash = new Hashtable();

		/// <summary>
		/// Keys "table1" to "table10". Both current harmonics and TPQ use them for the probe table
		/// and the IEC and A14 harmonic tables.
		/// </summary>
		private Hashtable objHarmonicsTableHash = new Hashtable();

		/// <summary>
		/// Keys "classa" to "classd". The remote text "ClassB" lowercases to "classb" and stores
		/// the class B constant.
		/// </summary>
		private Hashtable objHarmonicsClassHash = new Hashtable();

		/// <summary>
		/// Bandwidth keys are bare numbers plus "full". The same table serves line ripple and
		/// switching ripple.
		/// </summary>
		private Hashtable objRippleBWHash = new Hashtable();

		/// <summary>
		/// Spectral analysis window names. "Hanning" lowercases to "hanning"; a name outside this
		/// list, such as "blackman", is reverted.
		/// </summary>
		private Hashtable objSpectralWindowHash = new Hashtable();

		/// <summary>
		/// Accepted range strings while the stored AM503S probe type is the A63X2 one.
		/// </summary>
		private Hashtable objA63X2UIValuesHash = new Hashtable();

		/// <summary>
		/// Accepted range strings while the stored probe type is the A6303/XL one.
		/// </summary>
		private Hashtable objA6303UIValuesHash = new Hashtable();

		/// <summary>
		/// Accepted range strings while the stored probe type is the A6304/XL one.
		/// </summary>
		private Hashtable objA6304UIValuesHash = new Hashtable();

		/// <summary>
		/// This registers the change handler with the application, then fills the lookup tables.
		/// All table keys are lower-case, and every lookup lowercases NewValue first.
		/// </summary>
		public PWRRGPIBHandler(PWRBeltaraApplication objAPP)
		{
			m_objPWRBeltaraApplication = objAPP;
			// Incoming remote-variable changes reach HandleRGPIBChangeEvents through this
			// delegate.
			PWRBeltaraApplication.ProcessRGPIBDelegate objEventHandler = new PWRBeltaraApplication.ProcessRGPIBDelegate(HandleRGPIBChangeEvents);
			m_objPWRBeltaraApplication.AddProcessRGPIBDelegate(objEventHandler);

			// Keys are the lower-case measurement names the instrument sends. For example,
			// "Switching Loss" lowercases to "switching loss" and selects
			// Constants.SWITCHING_LOSS. Hashtable.Add throws on a repeated key, so a duplicate
			// line in any of these tables would make construction fail.
			objMeasHash.Add("inductance" , Constants.INDUCTANCE);
			objMeasHash.Add("magnetic loss" , Constants.MAGNETIC_LOSS);
			objMeasHash.Add("magnetic property" , Constants.MAGNETIC_PROP);
			objMeasHash.Add("power quality" , Constants.POWER_QUALITY);
			objMeasHash.Add("spectral analysis" , Constants.SPECTRAL_ANALYSIS);
			objMeasHash.Add("current harmonics" , Constants.CURRENT_HARMONICS);
			objMeasHash.Add("total power quality" , Constants.TOTAL_POWER_QUALITY);
			objMeasHash.Add("switching loss" , Constants.SWITCHING_LOSS);
			objMeasHash.Add("hi-power finder" , Constants.HI_POWER_FINDER);
			objMeasHash.Add("switching ripple" , Constants.SWITCHING_RIPPLE);
			objMeasHash.Add("line ripple" , Constants.LINE_RIPPLE);
			objMeasHash.Add("soa" , Constants.SOA);
			objMeasHash.Add("pulse width" , Constants.PULSE_WIDTH);
			objMeasHash.Add("clock period" , Constants.PERIOD);
			objMeasHash.Add("duty cycle" , Constants.DUTY_CYCLE);
			objMeasHash.Add("frequency" , Constants.FREQUENCY);


			// The full channel, reference and math set. The narrower tables below repeat subsets
			// of these same keys and values.
			objChRefMathHash.Add("ch1" , Constants_Fields.CH1);
			objChRefMathHash.Add("ch2" , Constants_Fields.CH2);
			objChRefMathHash.Add("ch3" , Constants_Fields.CH3);
			objChRefMathHash.Add("ch4" , Constants_Fields.CH4);
			objChRefMathHash.Add("ref1" , Constants_Fields.REF1);
			objChRefMathHash.Add("ref2" , Constants_Fields.REF2);
			objChRefMathHash.Add("ref3" , Constants_Fields.REF3);
			objChRefMathHash.Add("ref4" , Constants_Fields.REF4);
			objChRefMathHash.Add("math1" , Constants_Fields.MATH1);
			objChRefMathHash.Add("math2" , Constants_Fields.MATH2);
			objChRefMathHash.Add("math3" , Constants_Fields.MATH3);
			objChRefMathHash.Add("math4" , Constants_Fields.MATH4);


			objChRefHash.Add("ch1" , Constants_Fields.CH1);
			objChRefHash.Add("ch2" , Constants_Fields.CH2);
			objChRefHash.Add("ch3" , Constants_Fields.CH3);
			objChRefHash.Add("ch4" , Constants_Fields.CH4);
			objChRefHash.Add("ref1" , Constants_Fields.REF1);
			objChRefHash.Add("ref2" , Constants_Fields.REF2);
			objChRefHash.Add("ref3" , Constants_Fields.REF3);
			objChRefHash.Add("ref4" , Constants_Fields.REF4);


			objRefHash.Add("ref1" , Constants_Fields.REF1);
			objRefHash.Add("ref2" , Constants_Fields.REF2);
			objRefHash.Add("ref3" , Constants_Fields.REF3);
			objRefHash.Add("ref4" , Constants_Fields.REF4);


			objMathHash.Add("math1" , Constants_Fields.MATH1);
			objMathHash.Add("math2" , Constants_Fields.MATH2);
			objMathHash.Add("math3" , Constants_Fields.MATH3);
			objMathHash.Add("math4" , Constants_Fields.MATH4);


			objChMathHash.Add("ch1" , Constants_Fields.CH1);
			objChMathHash.Add("ch2" , Constants_Fields.CH2);
			objChMathHash.Add("ch3" , Constants_Fields.CH3);
			objChMathHash.Add("ch4" , Constants_Fields.CH4);
			objChMathHash.Add("math1" , Constants_Fields.MATH1);
			objChMathHash.Add("math2" , Constants_Fields.MATH2);
			objChMathHash.Add("math3" , Constants_Fields.MATH3);
			objChMathHash.Add("math4" , Constants_Fields.MATH4);


			// The keys are lower-case because every lookup lowercases NewValue, so "A303/XL" from
			// the instrument matches the second key.
			objAM503sProbeTypeHash.Add("a3x2" , Constants_Fields.AM503S_PROBE_TYPE_A63X2);
			objAM503sProbeTypeHash.Add("a303/xl" , Constants_Fields.AM503S_PROBE_TYPE_A6303_XL);
			objAM503sProbeTypeHash.Add("a304/xl" , Constants_Fields.AM503S_PROBE_TYPE_A6304_XL);

			// The keys are range strings exactly as the instrument sends them. The values come
			// from the probe's UI value array, by the index given on each line.
			objA63X2UIValuesHash.Add("1e-3" , Constants_Fields.A63X2UIValues[0]);
			objA63X2UIValuesHash.Add("2e-3" , Constants_Fields.A63X2UIValues[1]);
			objA63X2UIValuesHash.Add("5e-3" , Constants_Fields.A63X2UIValues[2]);
			objA63X2UIValuesHash.Add("10e-3" , Constants_Fields.A63X2UIValues[3]);
			objA63X2UIValuesHash.Add("20e-3" , Constants_Fields.A63X2UIValues[4]);
			objA63X2UIValuesHash.Add("50e-3" , Constants_Fields.A63X2UIValues[5]);
			objA63X2UIValuesHash.Add("100e-3" , Constants_Fields.A63X2UIValues[6]);
			objA63X2UIValuesHash.Add("200e-3" , Constants_Fields.A63X2UIValues[7]);
			objA63X2UIValuesHash.Add("500e-3" , Constants_Fields.A63X2UIValues[8]);
			// Whole-number ranges are plain integer text. "1" matches, but "1.0" or "1e0" do not,
			// because lookup compares the text, not the number.
			objA63X2UIValuesHash.Add("1" , Constants_Fields.A63X2UIValues[9]);
			objA63X2UIValuesHash.Add("2" , Constants_Fields.A63X2UIValues[10]);
			objA63X2UIValuesHash.Add("5" , Constants_Fields.A63X2UIValues[11]);


			// This handler checks only whether a key exists, so the order of these lines has no
			// effect on which range strings are accepted.
			objA6303UIValuesHash.Add("10e-3" , Constants_Fields.A6303UIValues[0]);
			objA6303UIValuesHash.Add("20e-3" , Constants_Fields.A6303UIValues[1]);
			objA6303UIValuesHash.Add("50e-3" , Constants_Fields.A6303UIValues[2]);
			objA6303UIValuesHash.Add("1e-3" , Constants_Fields.A6303UIValues[3]);
			objA6303UIValuesHash.Add("100e-3" , Constants_Fields.A6303UIValues[4]);
			objA6303UIValuesHash.Add("200e-3" , Constants_Fields.A6303UIValues[5]);
			objA6303UIValuesHash.Add("500e-3" , Constants_Fields.A6303UIValues[6]);
			objA6303UIValuesHash.Add("1" , Constants_Fields.A6303UIValues[7]);
			objA6303UIValuesHash.Add("2" , Constants_Fields.A6303UIValues[8]);
			objA6303UIValuesHash.Add("5" , Constants_Fields.A6303UIValues[9]);
			objA6303UIValuesHash.Add("10" , Constants_Fields.A6303UIValues[10]);
			objA6303UIValuesHash.Add("20" , Constants_Fields.A6303UIValues[11]);


			// This probe's accepted ranges run from "500e-3" up to "200". A smaller range such as
			// "10e-3" is reverted while this probe type is stored.
			objA6304UIValuesHash.Add("500e-3" , Constants_Fields.A6304UIValues[0]);
			objA6304UIValuesHash.Add("1" , Constants_Fields.A6304UIValues[1]);
			objA6304UIValuesHash.Add("2" , Constants_Fields.A6304UIValues[2]);
			objA6304UIValuesHash.Add("5" , Constants_Fields.A6304UIValues[3]);
			objA6304UIValuesHash.Add("10" , Constants_Fields.A6304UIValues[4]);
			objA6304UIValuesHash.Add("20" , Constants_Fields.A6304UIValues[5]);
			objA6304UIValuesHash.Add("50" , Constants_Fields.A6304UIValues[6]);
			objA6304UIValuesHash.Add("100" , Constants_Fields.A6304UIValues[7]);
			objA6304UIValuesHash.Add("200" , Constants_Fields.A6304UIValues[8]);

			// The table name's text is turned into the config constant. "Table3" becomes
			// CURRENT_HARMONICS_HARMONIC_TABLE_3.
			objHarmonicsTableHash.Add("table1",Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_1);
			objHarmonicsTableHash.Add("table2",Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_2);
			objHarmonicsTableHash.Add("table3",Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_3);
			objHarmonicsTableHash.Add("table4",Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_4);
			objHarmonicsTableHash.Add("table5",Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_5);
			objHarmonicsTableHash.Add("table6",Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_6);
			objHarmonicsTableHash.Add("table7",Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_7);
			objHarmonicsTableHash.Add("table8",Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_8);
			objHarmonicsTableHash.Add("table9",Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_9);
			objHarmonicsTableHash.Add("table10",Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_HARMONIC_TABLE_10);

			// Four class keys, shared by the IEC and A14 class settings of both current harmonics
			// and TPQ.
			objHarmonicsClassHash.Add("classa",Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_A);
			objHarmonicsClassHash.Add("classb",Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_B);
			objHarmonicsClassHash.Add("classc",Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_C);
			objHarmonicsClassHash.Add("classd",Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_IEC_STANDARD_CLASS_TYPE_D);

			// "20MHz" or "20 mhz" would not match these keys and would be reverted. Only the bare
			// number text or "full" is accepted.
			objRippleBWHash.Add("20",Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_20MHZ);
			objRippleBWHash.Add("100",Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_100MHZ);
			objRippleBWHash.Add("150",Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_150MHZ);
			objRippleBWHash.Add("250",Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_250MHZ);
			objRippleBWHash.Add("full",Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_BANDWIDTH_FULL);

			// Hyphenated window names must be sent with the hyphen, as in "kaiser-bessel".
			// "kaiserbessel" is reverted.
			objSpectralWindowHash.Add("rectangular",Zalrotor.Scope.Applications.PWR.interfaces.config.SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_RECTANGULAR);
			objSpectralWindowHash.Add("hamming",Zalrotor.Scope.Applications.PWR.interfaces.config.SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_HAMMING);
			objSpectralWindowHash.Add("hanning",Zalrotor.Scope.Applications.PWR.interfaces.config.SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_HANNING);
			objSpectralWindowHash.Add("black-harris",Zalrotor.Scope.Applications.PWR.interfaces.config.SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_BLACK_HARRIS);
			objSpectralWindowHash.Add("gaussian",Zalrotor.Scope.Applications.PWR.interfaces.config.SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_GAUSSIAN);
			objSpectralWindowHash.Add("flattop2",Zalrotor.Scope.Applications.PWR.interfaces.config.SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_FLATTOP2);
			objSpectralWindowHash.Add("kaiser-bessel",Zalrotor.Scope.Applications.PWR.interfaces.config.SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_KAISERBESSEL);
			objSpectralWindowHash.Add("tekexp",Zalrotor.Scope.Applications.PWR.interfaces.config.SpectralAnalysisConfigInterface_Fields.SPECTRAL_ANALYSIS_WINDOW_TEKEXP);
			
			// These lists decide which handler block sees a variable name. A name missing from
			// every list is silently ignored.
			generalList.Add(RGPIB_GEN_SEQUENCER_STATE);
			// The sequencer state constant is defined in this class. The other two names come from
			// the shared property-name constants.
			generalList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MEAS_SELECT);
			generalList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_ERROR_STATUS);

			// Voltage and current sources share the source-type logic in HandleRGPIBChangeEvents.
			// A change to either one can also rewrite the other.
			commonList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_SOURCE_TYPE);
			commonList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_VOLTAGE_SOURCE);
			commonList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_CURRENT_SOURCE);

			commonList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_IPROBE_TYPE);
			commonList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_AM503S_PROBE_TYPE);
			commonList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_AM503S_PROBE_RANGE);
			commonList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CURRENT_SHUNT_TRANSFER_IMPEDANCE);
			commonList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_NON_BELTARA_CONNECT_MUX_FACTOR);
			commonList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_NON_BELTARA_CONNECT_DELAY);

			// Each name added here needs a matching branch in the core saturation block; the block
			// returns silently for a listed name with no branch.
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_BH_MEAS_TYPE);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_EDGE_SOURCE);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_REF_UNITS);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_PER_REF_LEVEL);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_PER_HYS_LEVEL);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_MATH_DESTINATION);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_ABS_REF_LEVEL);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_ABS_HYS_LEVEL);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_INDUCTANCE_VALUE);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_PLOT_NAME);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_PLOT_SAVE);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_LOSS_CURSOR_GATE);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_LOSS_POWER_LOSS_VALUE);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_WINDING);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_DUTY);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_CURSOR);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_EDGE_SOURCE);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_REF_UNITS);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_ABS_REF_LEVEL);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_ABS_HYST_LEVEL);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_PER_REF_LEVEL);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_PER_HYST_LEVEL);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_MATH_DES);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_UNITS);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_SI_XSECTION_AREA);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_NUMBER_OF_TURNS);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_SI_MAG_LENGTH);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_CGS_XSECTION_AREA);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_CGS_MAG_LENGHTH);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_MUL_WINDING_TYPE);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_CURR2_CHANNEL);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_CURR2_TURNS);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_CURR3_CHANNEL);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_CURR3_TURNS);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_BPEAK);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_BR);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_HC);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_HCMAX);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_BR_PLUS);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_BR_MINUS);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_HC_PLUS);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_HC_MINUS);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_IRIPPLE);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_PLOTNAME);
			BHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_PLOTSAVE);


			// CH names are checked in a single else-if chain, so each name reaches at most one
			// branch in this block.
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_MEAS_TYPE);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_IPROBE_TABLE_ENABLED);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_IPROBE_TABLE);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_FILE_NAME);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_EXPORT);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_IEC_SIGNAL_TYPE);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_IEC_STANDARD_CLASS_TYPE);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_IEC_HARMONIC_TABLE);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_IEC_SET_TO_IEC_STD_EVENT_COMPLETE);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_SIGNAL_TYPE);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_FILTER_ENABLED);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_CLASS_TYPE);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_HARMONIC_TABLE);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_SET_TO_IEC_STD_EVENT_COMPLETE);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_INPUT_POWER);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_POWER_FACTOR);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_FUNDAMENTAL_CURRENT);
			CHList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_MIL_SIGNAL_TYPE);

			// Most names here write into whichever peak-power algorithm
			// PeakPowerFinderAlgoInstance returns; the SOA and timing names write into config
			// models instead.
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PD_MEAS_TYPE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_CURSOR_GATING);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DUTY);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_USER);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DEVICE_TYPE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_RDSON);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VCE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_EDGE_SOURCE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_SIGNAL_CONDITIONING);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_FILTER_CURRENT);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VOLTAGE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_REF_UNITS);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_HYSTERISIS);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_HYSTERISIS);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DEVICE_CHANNEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VI_UNITS);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_VLEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_ILEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_VLEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_ILEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_SWITCHON);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VGLEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MIN_TON_LOSS);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MAX_TON_LOSS);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_AVG_TON_LOSS);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MIN_TON_ENERGY);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MIN_TON_ENERGY);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_AVG_TON_ENERGY);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MIN_TOFF_LOSS);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MAX_TOFF_LOSS);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_AVG_TOFF_LOSS);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MIN_TOFF_ENERGY);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_MAX_TOFF_ENERGY);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_AVG_TOFF_ENERGY);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_TOTAL_LOSS);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_TOTAL_ENERGY);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_TYPE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_FILENAME);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_SETUP);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_ENABLE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_IMAGE_NAME);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_IMAGE_SAVE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SOA_STATUS);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_SOURCE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_EDGE_TYPE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_DESTINATION);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_PERCENTAGE_REF_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_PERCENTAGE_HYSTERISIS_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_ABSOLUTE_REF_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_ABSOLUTE_HYSTERISIS_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_POLARITY);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_GATING);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_SOURCE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_DESTINATION);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_EDGE_TYPE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_PERCENTAGE_REF_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_PERCENTAGE_HYSTERISIS_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_ABSOLUTE_REF_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_ABSOLUTE_HYSTERISIS_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_GATING);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_POLARITY);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_EDGE_SLOPE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_SOURCE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_DESTINATION);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_EDGE_TYPE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_PERCENTAGE_REF_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_PERCENTAGE_HYSTERISIS_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_ABSOLUTE_REF_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_ABSOLUTE_HYSTERISIS_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_GATING);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_EDGE_SLOPE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_SOURCE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_DESTINATION);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_EDGE_TYPE);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_PERCENTAGE_REF_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_PERCENTAGE_HYSTERISIS_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_ABSOLUTE_REF_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_ABSOLUTE_HYSTERISIS_LEVEL);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_GATING);
			PDList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_EDGE_SLOPE);

			// The IO block uses several independent if chains, so where a name lands depends on
			// which chain holds its branch.
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_COUPLING_TYPE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_BANDWIDTH);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_FREQUENCY_TYPE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_ACQUISATION_MODE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_PK_PK);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_COUPLING_TYPE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_BANDWIDTH);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_FREQUENCY_TYPE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_ACQUISATION_MODE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_PK_PK);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_PWR_DESTINATION);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_ENERGY_DESTINATION);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_VRMS);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_TRUE_POWER);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_APP_POWER);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_V_CREST_FACTOR);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_I_CREST_FACTOR);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_FREQUENCY);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_POWER_FACTOR);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_MEAS_TYPE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_IPROBE_TABLE_ENABLED);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_IPROBE_TABLE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_RESULTS_FILE_NAME);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_RESULTS_EXPORT);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_IEC_SIGNAL_TYPE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_IEC_STANDARD_CLASS_TYPE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_IEC_HARMONIC_TABLE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_IEC_SET_TO_IEC_STD_EVENT_COMPLETE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_MIL_SIGNAL_TYPE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_SIGNAL_TYPE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_FILTER_ENABLED);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_CLASS_TYPE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_HARMONIC_TABLE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_SET_TO_IEC_STD_EVENT_COMPLETE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_INPUT_POWER);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_POWER_FACTOR);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_FUNDAMENTAL_CURRENT);

			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PQ_POWER_WAVEFORM_DESTINATION);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PQ_ENERGY_WAVEFORM_DESTINATION);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PQ_IRMS);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PQ_VRMS);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PQ_TRUE_POWER);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PQ_APP_POWER);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PQ_V_CREST_FACTOR);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PQ_I_CREST_FACTOR);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PQ_FREQUENCY);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PQ_POWER_FACTOR);

			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_SOURCE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_START_FREQUENCY);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_STOP_FREQUENCY);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_WINDOW_TYPE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_AUTOSETUP_REQ);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_DC_BLOCK_REQ);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_RBW_UPDATE);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_RESULT_NAME);
			IOList.Add(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_RESULT_SAVE);

			// Publishing happens only after the delegate is registered and every list and table is
			// filled.
			initializeRGPIBVariables();
		}

		/// <summary>
		/// This pushes the initial measurement selection and a "Stop" sequencer state to the
		/// instrument. It then has each config model publish its own remote variables. The
		/// constructor calls it only after all lookup tables are built.
		/// </summary>
		public void initializeRGPIBVariables()
		{
			// The measurement selection is sent with an empty old value and the default
			// measurement as the new value; the sequencer state call that follows passes null as
			// the old value instead.
			sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MEAS_SELECT, "", Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_SELECTED_MEASUREMENT);

			sendRGPIBCommand(RGPIB_GEN_SEQUENCER_STATE, null, "Stop");

			// common inputs
			PWR2App.Application.DataController.CommonInputsConfigInterface.intializeRGPIBCommands();

			// core saturation
			PWR2App.Application.DataController.CoreSaturationConfigInterface.intializeRGPIBCommands();

			// current harmonics
			PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.intializeRGPIBCommands();

			// PD
			HiPowerFinderAlgoInstance().intializeRGPIBCommands();
			// Both peak-power algorithms publish here, whichever measurement is selected. Later
			// changes reach only one of them, through PeakPowerFinderAlgoInstance.
			SwitchingLossAlgoInstance().intializeRGPIBCommands();

			// SOA
			PWR2App.Application.DataController.SOAConfigInterface.intializeRGPIBCommands();
			// The SOA mask model publishes separately from the SOA config because mask settings
			// live on the XY plot controller's model.
			PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.intializeRGPIBCommands();

			// PWRMOD Time
			PWR2App.Application.DataController.PulseWidthConfigInterface.intializeRGPIBCommands();
			// Together with pulse width above, these three publish the timing measurements'
			// settings.
			PWR2App.Application.DataController.DutyCycleConfigInterface.intializeRGPIBCommands();
			PWR2App.Application.DataController.ClockPeriodConfigInterface.intializeRGPIBCommands();
			PWR2App.Application.DataController.FrequencyConfigInterface.intializeRGPIBCommands();
			
			// IO
			PWR2App.Application.DataController.RippleLineConfigInterface.intializeRGPIBCommands();
			// Line ripple and switching ripple have separate config models even though they share
			// the bandwidth table.
			PWR2App.Application.DataController.RippleConfigInterface.intializeRGPIBCommands();
			PWR2App.Application.DataController.TotalPowerQualityConfigInterface.intializeRGPIBCommands();
			PWR2App.Application.DataController.PowerQualityConfigInterface.intializeRGPIBCommands();
			PWR2App.Application.DataController.SpectralAnalysisConfigInterface.intializeRGPIBCommands();
		}

		/// <summary>
		/// This picks the algorithm instance that receives switching-loss settings. Any measurement
		/// other than the hi-power finder falls back to the switching-loss algorithm.
		/// </summary>
		private PeakPowerFinder PeakPowerFinderAlgoInstance()
		{
			// MeasurementName holds a constant taken from objMeasHash when it is set remotely. The
			// exact Equals check therefore compares constants, not the instrument's text.
			if(PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.SWITCHING_LOSS))
			{
				// Choosing switching loss and choosing any measurement other than the two
				// peak-power ones both reach the switching-loss algorithm. Only the hi-power
				// finder selection changes the target.
				return SwitchingLossAlgoInstance();
			}
			else if(PWR2App.Application.PWRMeasurementController.MeasurementName.Equals(Constants.HI_POWER_FINDER))
			{
				return HiPowerFinderAlgoInstance();
			}
			return SwitchingLossAlgoInstance();
		}

		private SwitchingLossAdvancedAlgorithm SwitchingLossAlgoInstance()
		{
			// The explicit cast throws InvalidCastException if the registered algorithm has
			// another type. Inside HandleRGPIBChangeEvents that exception is caught and the value
			// is reverted.
			return (SwitchingLossAdvancedAlgorithm) PWR2App.Application.Measurement.getAlgorithm(Constants.SWITCHING_LOSS);
		}

		private PeakFinderAlgorithm HiPowerFinderAlgoInstance()
		{
			// A null result casts to null. Setting a property on it then throws, which the change
			// handler catches and answers with a revert.
			return (PeakFinderAlgorithm) PWR2App.Application.Measurement.getAlgorithm(Constants.HI_POWER_FINDER);
		}

		/// <summary>
		/// True only for non-null names free of invalid file-name characters. Path separators are
		/// among the rejected characters, so a name cannot leave the target directory.
		/// </summary>
		private static bool IsPlainFileName(string name)
		{
			// IndexOfAny returns -1 when no invalid character is present. "run1" passes, while
			// "a\b" fails on the backslash. An empty string contains no invalid characters and so
			// passes.
			return name != null && name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;
		}

		/// <summary>
		/// This is the single entry point for remote variable changes. Each accepted value is
		/// applied to the matching config model; each rejected value is echoed back so the
		/// instrument reverts.
		/// </summary>
		protected void HandleRGPIBChangeEvents(string VariableName, string OldValue, string NewValue)
		{
			// A null name is ignored. OldValue and NewValue are used without null checks.
			if(VariableName == null)
			{
				// Returning early also skips the catch-all revert, so nothing is sent back for a
				// nameless change.
				return ;
			}

			// Writes that leave the value unchanged are dropped here. Action-style properties
			// (plot save, export, RBW update) therefore fire only when the value sent differs from
			// the last one.
			if(OldValue.Equals(NewValue))
			{
				// String.Equals here is ordinal and case-sensitive, so "CH1" after "ch1" counts as
				// a change and is processed.
				return ;
			}

			// Any exception from parsing, a cast or a setter in the blocks below is caught once,
			// and the value is reverted.
			try
			{
				// The list checks below are separate ifs, not else-ifs. A name found in more than
				// one list is handled by each matching block in turn.
				if(generalList.Contains(VariableName))
				{
					// Sequencer commands are compared after lowercasing, so "RUN", "Run" and "run"
					// all take the same branch.
					if(VariableName.Equals(RGPIB_GEN_SEQUENCER_STATE))
					{
						// Recalc starts a run only when the sequencer is idle. When acquisition is
						// allowed it runs a single acquisition and reports "Single" back, so the
						// instrument shows the mode actually used.
						if(NewValue.ToLower().Equals("recalc"))
						{
							// If a sequence is already running, recalc does nothing and sends
							// nothing back.
							if(!PWR2App.Application.Sequencer.isSequencing())
							{
								// SingleNoAcq false means acquisition is allowed, so recalc
								// becomes an ordinary single run.
								if(!PWR2App.Application.SequencerModeInputInterface.SingleNoAcq)
								{
									PWR2App.Application.Sequencer.setSequencingMode(Sequencer.m_singleRun);
									sendRGPIBCommand(RGPIB_GEN_SEQUENCER_STATE, null, "Single");
								}
								else
								{
									// In no-acquisition mode only a single pass over existing data
									// is sequenced, and the state sent by the instrument is left
									// as it is.
									PWR2App.Application.Sequencer.setSequencingMode(Constants_Fields.SEQ_MODE_STRING_SINGLE_NO_ACQ);
								}
								// The mode is set in each branch just before this call, so the run
								// that starts uses the mode chosen above.
								PWR2App.Application.Sequencer.startSequencing();
							}
						}
						else if(NewValue.ToLower().Equals("single"))
						{
							// While sequencing, "single" is ignored and the instrument keeps the
							// value it sent.
							if(!PWR2App.Application.Sequencer.isSequencing())
							{
								// For single shot acquisition.
								PWR2App.Application.Sequencer.setSequencingMode(Sequencer.m_singleRun);
								// Nothing is echoed here, because the instrument already shows
								// "Single".
								PWR2App.Application.Sequencer.startSequencing();
							}
						}
						else if(NewValue.ToLower().Equals("run"))
						{
							// "Run" while already sequencing is ignored, with no mode change and
							// no echo.
							if(!PWR2App.Application.Sequencer.isSequencing())
							{
							
								// Reference sources cannot be freshly acquired, and free run may
								// be disabled. In either case "Run" is downgraded to a single run
								// and "Single" is echoed back. The non-short-circuit | evaluates
								// both conditions.
								if((PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_REF)) |
									(!PWR2App.Application.SequencerModeInputInterface.FreeRun)
									)
								{
									// For measurements that required acquisiton.
									// Like when Vcc signal is logged.
									PWR2App.Application.Sequencer.setSequencingMode(Sequencer.m_singleRun);
									// The echo corrects the instrument, which asked for "Run" but
									// gets a single run.
									sendRGPIBCommand(RGPIB_GEN_SEQUENCER_STATE, null, "Single");
								}
								else
								{
									// FreeRun sequencer
									PWR2App.Application.Sequencer.setSequencingMode(Sequencer.m_freeRun);
								}
								// In both cases the sequencer starts after its mode is set. Only a
								// free run leaves the instrument's "Run" value as sent.
								PWR2App.Application.Sequencer.startSequencing();
							}
						}
						else if(NewValue.ToLower().Equals("stop"))
						{
							// Stopping when nothing is running does nothing, and no value is sent
							// back.
							if(PWR2App.Application.Sequencer.isSequencing())
							{
								PWR2App.Application.Sequencer.stopSequencing();
							}
						}
						else
						{
							// Any state other than recalc, single, run or stop is answered by
							// forcing the instrument's state back to "Stop".
							sendRGPIBCommand(RGPIB_GEN_SEQUENCER_STATE, null, "Stop");
						}
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MEAS_SELECT))
					{
						// Measurement names are matched case-insensitively, because the table keys
						// are lower-case and the lookup lowercases the input.
						if(objMeasHash.ContainsKey(NewValue.ToLower()))
						{
							// The value stored is the constant, not the remote text. "Frequency"
							// stores Constants.FREQUENCY.
							PWR2App.Application.PWRMeasurementController.MeasurementName = (string)objMeasHash[NewValue.ToLower()];
						}
						else
						{
							// Rejecting a value means echoing it with the arguments swapped:
							// NewValue goes in the "old" slot and OldValue in the "new" slot. This
							// makes the instrument's variable revert to its previous value. The
							// same pattern is used throughout this method.
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}
					}
				}
				if(commonList.Contains(VariableName))
				{
					// Unknown names are reverted first; the ref and math checks, the source-type
					// switch, the write and the partner update then run in that order.
					if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_VOLTAGE_SOURCE))
					{
						if(objChRefMathHash.ContainsKey(NewValue.ToLower()))
						{
							// The active algorithm decides which source kinds are acceptable for
							// the current measurement.
							Zalrotor.Scope.Applications.PWR.meas.PWRAlgorithm	objmeasAlgo	= PWR2App.Application.Measurement.PWRAlgorithm;
							// For example, with CommonConfigRefApplicable false, "REF3" lowercases
							// to "ref3", starts with "ref", and is reverted.
							bool	isRefApplicable = objmeasAlgo.CommonConfigRefApplicable;
							// Ref sources are refused for algorithms that do not accept
							// references, and math sources are refused unless the algorithm
							// requests them for voltage. The method returns early, so no
							// configuration is touched.
							if(!isRefApplicable & NewValue.ToLower().StartsWith("ref"))
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
								return ;
							}
							// A channel name never starts with "ref" or "math", so ch1 to ch4 pass
							// both checks whatever the algorithm flags.
							bool	isMathApplicableForVoltage = objmeasAlgo.CommonConfigMathSourceReqForVoltage;
							if(!isMathApplicableForVoltage & NewValue.ToLower().StartsWith("math"))
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
								return ;
							}
							// The source type is read once, before any change, so the branch below
							// reflects the mode before this request.
							Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface	objCommonInputs	= PWR2App.Application.DataController.CommonInputsConfigInterface;
							string	strSourceType	= objCommonInputs.CommonConfigSourceType;
							bool changedSrcType		= false;
							bool changedLiveVSource = false;
							// The source type follows the chosen voltage source. Picking a ref
							// while live switches to ref mode. Picking ch or math while in ref
							// mode switches to live. The type is changed before the voltage source
							// is written.
							if(strSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
							{
								// Live mode plus a ch or math choice leaves the type alone, and no
								// partner update happens.
								if(NewValue.ToLower().StartsWith("ref"))
								{
									objCommonInputs.CommonConfigSourceType	= Constants_Fields.SOURCE_TYPE_REF;
									changedSrcType							= true;
								}
							}
							else if(NewValue.ToLower().StartsWith("ch") | NewValue.ToLower().StartsWith("math"))
							{
								// Any non-live type counts as reference mode for this check, so
								// choosing "ch3" or "math2" switches to live.
								objCommonInputs.CommonConfigSourceType	= Constants_Fields.SOURCE_TYPE_LIVE;
								changedLiveVSource						= true;
							}
							// The voltage source is written after the type switch and before the
							// partner update, which reads it back.
							PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource = (string)objChRefMathHash[NewValue.ToLower()];
							if(changedSrcType)
							{
								// After a source-type switch, the current source is moved to a
								// partner of the same kind so the two never point at the same
								// waveform. For example, voltage ref2 gives current ref1, and
								// voltage ref3 gives current ref2. The live case below works the
								// same way with ch1 and ch2.
								objCommonInputs.CommonConfigCurrentSource	= objCommonInputs.CommonConfigVoltageSource.Equals(Constants_Fields.REF2)? Constants_Fields.REF1 : Constants_Fields.REF2;
							}
							// For example, in reference mode "math1" switches to live, sets
							// voltage MATH1, and then sets current CH2, because MATH1 is not CH2.
							if(changedLiveVSource)
							{
								// Voltage CH2 gives current CH1; any other voltage gives CH2.
								objCommonInputs.CommonConfigCurrentSource	= objCommonInputs.CommonConfigVoltageSource.Equals(Constants_Fields.CH2)? Constants_Fields.CH1 : Constants_Fields.CH2;
							}

						}
						else
						{
							// A name outside the twelve keys, such as "ch5", is reverted without
							// touching the configuration.
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_CURRENT_SOURCE))
					{
						// Same order as the voltage branch: table check, ref and math checks, type
						// switch, write, then partner update.
						if(objChRefMathHash.ContainsKey(NewValue.ToLower()))
						{
							Zalrotor.Scope.Applications.PWR.meas.PWRAlgorithm	objmeasAlgo	= PWR2App.Application.Measurement.PWRAlgorithm;
							bool	isRefApplicable = objmeasAlgo.CommonConfigRefApplicable;
							if(!isRefApplicable & NewValue.ToLower().StartsWith("ref"))
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
								return ;
							}
							// The current-source branch checks math applicability with the same
							// voltage flag that the voltage branch uses.
							bool	isMathApplicableForVoltage = objmeasAlgo.CommonConfigMathSourceReqForVoltage;
							if(!isMathApplicableForVoltage & NewValue.ToLower().StartsWith("math"))
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
								return ;
							}
							// The source type is read before this request changes it.
							Zalrotor.Scope.Applications.PWR.interfaces.config.CommonInputsConfigInterface	objCommonInputs	= PWR2App.Application.DataController.CommonInputsConfigInterface;
							string	strSourceType	= objCommonInputs.CommonConfigSourceType;
							bool changedSrcType		= false;
							bool changedLiveVSource = false;
							if(strSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
							{
								if(NewValue.ToLower().StartsWith("ref"))
								{
									objCommonInputs.CommonConfigSourceType	= Constants_Fields.SOURCE_TYPE_REF;
									changedSrcType							= true;
								}
							}
							else if(NewValue.ToLower().StartsWith("ch") | NewValue.ToLower().StartsWith("math"))
							{
								objCommonInputs.CommonConfigSourceType	= Constants_Fields.SOURCE_TYPE_LIVE;
								changedLiveVSource						= true;
							}
							// For example, in live mode "Ref2" switches to reference mode, sets
							// current REF2, then voltage REF1.
							PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigCurrentSource = (string)objChRefMathHash[NewValue.ToLower()];
							if(changedSrcType)
							{
								// This mirrors the voltage branch: after a type switch, the
								// voltage source becomes ref1/ch1 when current took ref2/ch2, and
								// ref2/ch2 otherwise.
								objCommonInputs.CommonConfigVoltageSource	= objCommonInputs.CommonConfigCurrentSource.Equals(Constants_Fields.REF2)? Constants_Fields.REF1 : Constants_Fields.REF2;
							}
							if(changedLiveVSource)
							{
								// Current CH2 gives voltage CH1; any other current gives CH2.
								objCommonInputs.CommonConfigVoltageSource	= objCommonInputs.CommonConfigCurrentSource.Equals(Constants_Fields.CH2)? Constants_Fields.CH1 : Constants_Fields.CH2;
							}
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_COMMON_CONFIG_IPROBE_TYPE))
					{
						// The probe type is chosen from five fixed words, each matched after
						// lowercasing.
						if(NewValue.ToLower().Equals("tcp"))
						{
							PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType = Constants_Fields.COMMON_CONFIG_IPROBE_TEKPROBE;
						}
						else if(NewValue.ToLower().Equals("current"))
						{
							PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType = Constants_Fields.COMMON_CONFIG_IPROBE_CURRENT_SHUNT;
						}
						else if(NewValue.ToLower().Equals("am503s"))
						{
							PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType = Constants_Fields.COMMON_CONFIG_IPROBE_AM503S;
						}
						else if(NewValue.ToLower().Equals("custom"))
						{
							// "custom" selects the constant for a probe connected without the
							// instrument's probe interface.
							PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType = Constants_Fields.COMMON_CONFIG_IPROBE_NON_BELTARA_CONNECT;
						}
						else if(NewValue.ToLower().Equals("beltara vpi"))
						{
							PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigIProbeType = Constants_Fields.COMMON_CONFIG_IPROBE_BELTARA_VPI;
						}
						else
						{
							// Any other probe word, such as "shunt", is reverted.
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_AM503S_PROBE_TYPE))
					{
						// The check uses the lower-case key, so "a3x2" and "A3X2" are both
						// accepted.
						if(objAM503sProbeTypeHash.ContainsKey(NewValue.ToLower()))
						{
							// The probe type is validated against its lower-case key, but the raw
							// NewValue, with its original casing, is what gets stored.
							PWR2App.Application.DataController.CommonInputsConfigInterface.setAM503SProbeType(NewValue);
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_AM503S_PROBE_RANGE))
					{
						// Valid ranges depend on the probe type that is already set. Each type
						// accepts only its own list of range strings, matched as lower-case text.
						// "1E-3" matches, but "0.001" does not. If the stored type is none of the
						// three, the request is neither applied nor reverted.
						string am503sprobetype = PWR2App.Application.DataController.CommonInputsConfigInterface.getAM503SProbeType();

						// The range check depends on which probe type is stored when this change
						// arrives. Setting the type first and then the range gives the intended
						// check.
						if(am503sprobetype.Equals(Constants_Fields.AM503S_PROBE_TYPE_A63X2))
						{
							if(objA63X2UIValuesHash.ContainsKey(NewValue.ToLower()))
							{
								// As with the probe type, the raw text is stored once its
								// lower-case form is found in the table.
								PWR2App.Application.DataController.CommonInputsConfigInterface.setAM503SProbeRange(NewValue);
							}
							else
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}

						}
						else if(am503sprobetype.Equals(Constants_Fields.AM503S_PROBE_TYPE_A6303_XL))
						{
							if(objA6303UIValuesHash.ContainsKey(NewValue.ToLower()))
							{
								PWR2App.Application.DataController.CommonInputsConfigInterface.setAM503SProbeRange(NewValue);
							}
							else
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}
						}
						else if(am503sprobetype.Equals(Constants_Fields.AM503S_PROBE_TYPE_A6304_XL))
						{
							if(objA6304UIValuesHash.ContainsKey(NewValue.ToLower()))
							{
								PWR2App.Application.DataController.CommonInputsConfigInterface.setAM503SProbeRange(NewValue);
							}
							else
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}
						}
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CURRENT_SHUNT_TRANSFER_IMPEDANCE))
					{
						// double.Parse uses the current culture, so "0.5" and "0,5" parse
						// differently depending on locale. Text that is not a number throws and is
						// reverted by the catch.
						PWR2App.Application.DataController.CommonInputsConfigInterface.CurrentShuntTransferImpedance = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_NON_BELTARA_CONNECT_MUX_FACTOR))
					{
						// No range check happens here; any parseable number, including negatives,
						// is passed to the setter.
						PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectMuxFactor = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_NON_BELTARA_CONNECT_DELAY))
					{
						// Parsed like the impedance above. A parse failure reverts through the
						// catch.
						PWR2App.Application.DataController.CommonInputsConfigInterface.NonBeltaraConnectPropagationDelay = double.Parse(NewValue);
					}
				}
				// Names are compared in one else-if chain, so each name takes at most one branch
				// here.
				if(BHList.Contains(VariableName))
				{
					// The BH measurement type name is accepted into the list but is deliberately
					// left without any handling.
					if(! VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_BH_MEAS_TYPE))
					{
						// Any channel, reference or math name is allowed as the inductance edge
						// source, regardless of the current source type.
						if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_EDGE_SOURCE))
						{
							if(objChRefMathHash.ContainsKey(NewValue.ToLower()))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationInductanceedgeSource = (string) objChRefMathHash[NewValue.ToLower()];
							}
							else
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}

						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_REF_UNITS))
						{
							// "Absolute" and "Percentage" are the only unit words; "percent" is
							// reverted.
							if(NewValue.ToLower().Equals("absolute"))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationInductanceUnits = Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_INDUCTANCE_LEVEL_ABSOLUTE;
							}
							else if(NewValue.ToLower().Equals("percentage"))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationInductanceUnits = Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_INDUCTANCE_LEVEL_PERCENTAGE;
							}
							else
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}

						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_PER_REF_LEVEL))
						{
							// Percentage levels are parsed as plain numbers with no range check
							// here. "50" is passed through as 50.
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationInductanceRefLevel = double.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_PER_HYS_LEVEL))
						{
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationInductanceHysterisis = double.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_MATH_DESTINATION))
						{
							// Only math1 to math4 are accepted as the inductance math destination.
							if(objMathHash.ContainsKey(NewValue.ToLower()))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationMathDestination = (string) objMathHash[NewValue.ToLower()];
							}
							else
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}

						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_ABS_REF_LEVEL))
						{
							// Absolute levels are parsed the same way as the percentage levels
							// above.
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationInductanceAbsoluteRefLevel = double.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_ABS_HYS_LEVEL))
						{
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationInductanceAbsoluteHysterisis = double.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_PLOT_NAME))
						{
							// IsPlainFileName rejects null and any character invalid in a file
							// name, including path separators. This keeps the name inside the
							// fixed folder. For example, "run1" becomes ...\Images\run1.jpg.
							if(IsPlainFileName(NewValue))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.ImagePathValue = "C:\\BeltaraApplications\\DPOPWR\\Images\\" + NewValue + ".jpg";
							}
							else
							{
								// A name with an invalid character, such as "a/b", is reverted and
								// the stored path is unchanged.
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_INDUCTANCE_PLOT_SAVE))
						{
							// Saving raises the plot event with whatever image path was last
							// accepted. The value sent with this variable is ignored.
							Zalrotor.Scope.Applications.PWR.util.ArziiDataProvider.getArziiDataProvider().RaisePlotEvent(PWR2App.Application.DataController.CoreSaturationConfigInterface.ImagePathValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_LOSS_CURSOR_GATE))
						{
							// bool.Parse accepts "true" or "false" in any case, with surrounding
							// spaces. "1" or "yes" throws and is reverted.
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationMagneticLossCursorGatingEnabled = bool.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_WINDING))
						{
							// The winding word sets a flag: "multiple" turns it on and "single"
							// turns it off.
							if(NewValue.ToLower().Equals("multiple"))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMWEnabled = true;
							}
							else if(NewValue.ToLower().Equals("single"))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMWEnabled = false;
							}
							else
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}

						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_DUTY))
						{
							// "Variable" duty turns on the PFC flag and "fixed" turns it off;
							// other words are reverted.
							if(NewValue.ToLower().Equals("variable"))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyPFCReqd = true;
							}
							else if(NewValue.ToLower().Equals("fixed"))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyPFCReqd = false;
							}
							else
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}

						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_CURSOR))
						{
							// Parsed the same way as the magnetic loss cursor gate above.
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyCursorGatingEnabled = bool.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_EDGE_SOURCE))
						{
							// The allowed edge sources depend on the current source type. In live
							// mode only ch or math are accepted; otherwise only ref1 to ref4 are
							// accepted.
							if(PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigSourceType.Equals(Constants_Fields.SOURCE_TYPE_LIVE))
							{
								// In live mode "ref1" is not in this table and is reverted, even
								// though it would pass in reference mode.
								if(objChMathHash.ContainsKey(NewValue.ToLower()))
								{
									PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyEdgeSource = (string) objChMathHash[NewValue.ToLower()];
								}
								else
								{
									sendRGPIBCommand(VariableName, NewValue, OldValue);
								}
							}
							else
							{
								// Outside live mode, "ch1" is reverted, even though live mode
								// would accept it.
								if(objRefHash.ContainsKey(NewValue.ToLower()))
								{
									PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyEdgeSource = (string) objRefHash[NewValue.ToLower()];
								}
								else
								{
									sendRGPIBCommand(VariableName, NewValue, OldValue);
								}
							}
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_REF_UNITS))
						{
							// Same unit words as the inductance reference units, but written to
							// the magnetic property setting.
							if(NewValue.ToLower().Equals("absolute"))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyRefUnits = Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_ABSOLUTE;
							}
							else if(NewValue.ToLower().Equals("percentage"))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyRefUnits = Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_LEVEL_PERCENTAGE;
							}
							else
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_ABS_REF_LEVEL))
						{
							// These four levels are parsed as numbers with no range check.
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyAbsoluteRefLevel = double.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_ABS_HYST_LEVEL))
						{
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyAbsoluteHysterisis = double.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_PER_REF_LEVEL))
						{
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyRefLevel = double.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_PER_HYST_LEVEL))
						{
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyHysterisis = double.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_MATH_DES))
						{
							// This writes the same CoreSaturationMathDestination property as the
							// inductance math destination, so the last change to either name wins.
							if(objMathHash.ContainsKey(NewValue.ToLower()))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationMathDestination = (string) objMathHash[NewValue.ToLower()];
							}
							else
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}

						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_UNITS))
						{
							// Unit system words: "si" or "cgs", in any case.
							if(NewValue.ToLower().Equals("si"))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMagneticPropertyUnits = Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_SI_UNITS;
							}
							else if(NewValue.ToLower().Equals("cgs"))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMagneticPropertyUnits = Zalrotor.Scope.Applications.PWR.interfaces.config.CoreSaturationConfigInterface_Fields.CORE_SATURATION_MAGNETIC_PROPERTY_PHY_CHARACTERISTICS_CGS_UNITS;
							}
							else
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}

						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_SI_XSECTION_AREA))
						{
							// Cross-section area and magnetic length have separate SI and CGS
							// properties; each name writes only its own.
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertySIXsectionArea = double.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_NUMBER_OF_TURNS))
						{
							// int.Parse rejects fractional text, so "2.5" throws and is reverted.
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyNumberofTurns = int.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_SI_MAG_LENGTH))
						{
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertySIMagneticLength = double.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_CGS_XSECTION_AREA))
						{
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyCGSXsectionArea = double.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_CGS_MAG_LENGHTH))
						{
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyCGSMagneticLength = double.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_MUL_WINDING_TYPE))
						{
							// "more" sets the multi-winding prompt flag and "two" clears it.
							if(NewValue.ToLower().Equals("more"))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMWPrompt = true;
							}
							else if(NewValue.ToLower().Equals("two"))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMWPrompt = false;
							}
							else
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}

						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_CURR2_CHANNEL))
						{
							// The second current channel may be a channel or a reference, not
							// math.
							if(objChRefHash.ContainsKey(NewValue.ToLower()))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMWSimSrc2 = (string) objChRefHash[NewValue.ToLower()];
							}
							else
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}

						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_CURR2_TURNS))
						{
							// The turn count is parsed as an integer, like the main number of
							// turns.
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMWSimTurns2 = int.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_CURR3_CHANNEL))
						{
							if(objChRefHash.ContainsKey(NewValue.ToLower()))
							{
								PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMWSimSrc3 = (string) objChRefHash[NewValue.ToLower()];
							}
							else
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}

						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_CURR3_TURNS))
						{
							PWR2App.Application.DataController.CoreSaturationConfigInterface.CoreSaturationmagneticPropertyMWSimTurns3 = int.Parse(NewValue);
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_PLOTNAME))
						{
							if(IsPlainFileName(NewValue))
							{
								// The magnetic property plot path is stored apart from the
								// inductance plot path, so the two plot saves do not overwrite
								// each other's names.
								PWR2App.Application.DataController.CoreSaturationConfigInterface.ImagePathMagProp = "C:\\BeltaraApplications\\DPOPWR\\Images\\" + NewValue + ".jpg";
							}
							else
							{
								sendRGPIBCommand(VariableName, NewValue, OldValue);
							}
						}
						else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_MAGNETIC_PROPERTY_PLOTSAVE))
						{
							// Like the inductance save, this uses the last accepted path and
							// ignores the value sent.
							Zalrotor.Scope.Applications.PWR.util.ArziiDataProvider.getArziiDataProvider().RaisePlotEvent(PWR2App.Application.DataController.CoreSaturationConfigInterface.ImagePathMagProp);
						}
					}
				}
				if(CHList.Contains(VariableName))
				{
					// The harmonics standard words are "amd14", "iec" and "mil".
					if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_MEAS_TYPE))
					{
						if(NewValue.ToLower().Equals("amd14"))
						{
							PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14;
						}
						else if(NewValue.ToLower().Equals("iec"))
						{
							PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC;
						}
						else if(NewValue.ToLower().Equals("mil"))
						{
							PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsStandard = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_IPROBE_TABLE_ENABLED))
					{
						// Parsed with bool.Parse; invalid text reverts through the catch.
						PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsIProbeTableEnabled = bool.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_IPROBE_TABLE))
					{
						// The probe table uses the same "table1" to "table10" keys as the harmonic
						// table settings.
						if(objHarmonicsTableHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsIProbeTable = (string)objHarmonicsTableHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_FILE_NAME))
					{
						if(IsPlainFileName(NewValue))
						{
							// The results file is placed in the logger's own directory with a .csv
							// extension. For example, "h1" becomes <Directory>\h1.csv.
							PWR2App.Application.CHResultLogger.DestinationName = PWR2App.Application.CHResultLogger.Directory + "\\" + NewValue + ".csv";
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_RESULTS_EXPORT))
					{
						// Export writes to the last accepted destination name, whatever value
						// arrived.
						PWR2App.Application.CHResultLogger.logResults(Constants.CURRENT_HARMONICS, PWR2App.Application.CHResultLogger.DestinationName, null);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_IEC_SIGNAL_TYPE))
					{
						// The signal frequency is sent as bare text; "50Hz" is reverted.
						if(NewValue.ToLower().Equals("50"))
						{
							PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsSignalType = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_50HZ_FREQUENCY;
						}
						else if(NewValue.ToLower().Equals("60"))
						{
							PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsSignalType = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_60HZ_FREQUENCY;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_IEC_STANDARD_CLASS_TYPE))
					{
						if(objHarmonicsClassHash.ContainsKey(NewValue.ToLower()))
						{
							// Class text is looked up case-insensitively and stored as the class
							// constant.
							PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsIECStandardClassType = (string)objHarmonicsClassHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_IEC_HARMONIC_TABLE))
					{
						if(objHarmonicsTableHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsHarmonicTable = (string)objHarmonicsTableHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_IEC_SET_TO_IEC_STD_EVENT_COMPLETE))
					{
						// This applies the IEC table for the class that is currently stored, not a
						// class carried in NewValue.
						PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.setCurrentHarmonicsSelectedHarmonicTabletoIECStandard(PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsIECStandardClassType);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_SIGNAL_TYPE))
					{
						if(NewValue.ToLower().Equals("50"))
						{
							PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14SignalType = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_AMD14_50HZ_FREQUENCY;
						}
						else if(NewValue.ToLower().Equals("60"))
						{
							PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14SignalType = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_AMD14_60HZ_FREQUENCY;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_FILTER_ENABLED))
					{
						PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14FilterEnabled = bool.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_CLASS_TYPE))
					{
						if(objHarmonicsClassHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14ClassType = (string)objHarmonicsClassHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_HARMONIC_TABLE))
					{
						if(objHarmonicsTableHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14HarmonicTable = (string)objHarmonicsTableHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_SET_TO_IEC_STD_EVENT_COMPLETE))
					{
						// Like the IEC version, this uses the stored A14 class, not a class
						// carried in the event.
						PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.setCurrentHarmonicsAmendment14SelectedHarmonicTabletoIECStandard(PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14ClassType);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_INPUT_POWER))
					{
						// The A14 input power, power factor and fundamental current are parsed as
						// numbers with no range check.
						PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14InputPower = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_POWER_FACTOR))
					{
						PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14PowerFactor = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_A14_FUNDAMENTAL_CURRENT))
					{
						PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsAmendment14FundamentalCurrent = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CH_MIL_SIGNAL_TYPE))
					{
						// MIL signal types are "400" and "60"; "50" is reverted.
						if(NewValue.ToLower().Equals("400"))
						{
							PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsMILSignalType = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_400HZ_FREQUENCY;
						}
						else if(NewValue.ToLower().Equals("60"))
						{
							PWR2App.Application.DataController.CurrentHarmonicsConfigInterface.CurrentHarmonicsMILSignalType = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_60HZ_FREQUENCY;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
				}
				if(PDList.Contains(VariableName))
				{
					// Separate else-if chain: each PD name matches at most one branch here.
					if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_CURSOR_GATING))
					{
						// Switching-loss settings go to whichever algorithm is active: the
						// hi-power finder when it is selected, otherwise the switching-loss
						// algorithm.
						PeakPowerFinderAlgoInstance().SwitchingLossCursorGatingEnabled = bool.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DUTY))
					{
						if(NewValue.ToLower().Equals("variable"))
						{
							// PeakPowerFinderAlgoInstance is called again for each change, so a
							// setting lands on whichever algorithm is selected at that moment, not
							// on both.
							PeakPowerFinderAlgoInstance().SwitchingLossPFCEnabled = true;
						}
						else if(NewValue.ToLower().Equals("fixed"))
						{
							PeakPowerFinderAlgoInstance().SwitchingLossPFCEnabled = false;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_USER))
					{
						// A bool flag, parsed with bool.Parse.
						PeakPowerFinderAlgoInstance().SwitchingLossrdsOnValueEnabled = bool.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DEVICE_TYPE))
					{
						// Device types are "mosfet" and "bjt", in any case.
						if(NewValue.ToLower().Equals("mosfet"))
						{
							PeakPowerFinderAlgoInstance().SwitchingLossDeviceType = Zalrotor.Scope.Applications.PWR.interfaces.config.PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_MOSFET;
						}
						else if(NewValue.ToLower().Equals("bjt"))
						{
							PeakPowerFinderAlgoInstance().SwitchingLossDeviceType = Zalrotor.Scope.Applications.PWR.interfaces.config.PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_BJT;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_RDSON))
					{
						// RDS(on) and VCE are parsed as numbers and written to the selected
						// algorithm.
						PeakPowerFinderAlgoInstance().SwitchingLossRdsON = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VCE))
					{
						PeakPowerFinderAlgoInstance().SwitchingLossVCEValue = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_EDGE_SOURCE))
					{
						if(objChRefMathHash.ContainsKey(NewValue.ToLower()))
						{
							// The edge source is written to the common inputs GateSource, not to
							// the algorithm.
							PWR2App.Application.DataController.CommonInputsConfigInterface.GateSource = (string) objChRefMathHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_SIGNAL_CONDITIONING))
					{
						// Signal conditioning and current filtering are separate bool flags on the
						// selected algorithm.
						PeakPowerFinderAlgoInstance().SwitchingLossSignalConditionEnabled = bool.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_FILTER_CURRENT))
					{
						PeakPowerFinderAlgoInstance().SwitchingLossFilterEnabled = bool.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VOLTAGE))
					{
						// "vg" sets SwitchingLossGateVoltage true and "sw" sets it false.
						if(NewValue.ToLower().Equals("vg"))
						{
							PeakPowerFinderAlgoInstance().SwitchingLossGateVoltage = true;
						}
						else if(NewValue.ToLower().Equals("sw"))
						{
							PeakPowerFinderAlgoInstance().SwitchingLossGateVoltage = false;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_REF_UNITS))
					{
						// Edge level type words map to the absolute or percentage constants of the
						// power energy config.
						if(NewValue.ToLower().Equals("absolute"))
						{
							PeakPowerFinderAlgoInstance().SwitchingLossEdgeLevelType = Zalrotor.Scope.Applications.PWR.interfaces.config.PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_ABSOLUTE;
						}
						else if(NewValue.ToLower().Equals("percentage"))
						{
							PeakPowerFinderAlgoInstance().SwitchingLossEdgeLevelType = Zalrotor.Scope.Applications.PWR.interfaces.config.PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_EDGE_LEVEL_PERCENTAGE;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_REF_LEVEL))
					{
						// These four edge levels are parsed as numbers with no range check.
						PeakPowerFinderAlgoInstance().SwitchingLossPercentageRefLevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_HYSTERISIS))
					{
						PeakPowerFinderAlgoInstance().SwitchingLossPercentageHystLevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_REF_LEVEL))
					{
						PeakPowerFinderAlgoInstance().SwitchingLossAbsoluteRefLevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_HYSTERISIS))
					{
						PeakPowerFinderAlgoInstance().SwitchingLossAbsoluteHystLevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_DEVICE_CHANNEL))
					{
						// Channel words must include the hyphen: "p-channel" or "n-channel".
						if(NewValue.ToLower().Equals("p-channel"))
						{
							PeakPowerFinderAlgoInstance().SwitchingLossNPchannel = Zalrotor.Scope.Applications.PWR.interfaces.config.PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_PCHANNEL;
						}
						else if(NewValue.ToLower().Equals("n-channel"))
						{
							PeakPowerFinderAlgoInstance().SwitchingLossNPchannel = Zalrotor.Scope.Applications.PWR.interfaces.config.PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_NCHANNEL;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VI_UNITS))
					{
						if(NewValue.ToLower().Equals("absolute"))
						{
							PeakPowerFinderAlgoInstance().SwitchingLossVnILevelType = Zalrotor.Scope.Applications.PWR.interfaces.config.PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_ABSOLUTE;
						}
						else if(NewValue.ToLower().Equals("percentage"))
						{
							PeakPowerFinderAlgoInstance().SwitchingLossVnILevelType = Zalrotor.Scope.Applications.PWR.interfaces.config.PowerEnergyConfigInterface_Fields.SWITCHING_LOSS_VNI_LEVEL_PERCENTAGE;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_VLEVEL))
					{
						PeakPowerFinderAlgoInstance().SwitchingLossPercentageVLevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_PERCENTAGE_ILEVEL))
					{
						PeakPowerFinderAlgoInstance().SwitchingLossPercentageILevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_VLEVEL))
					{
						PeakPowerFinderAlgoInstance().SwitchingLossAbsoluteVLevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_ABSOLUTE_ILEVEL))
					{
						PeakPowerFinderAlgoInstance().SwitchingLossAbsoluteILevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_SWITCHON))
					{
						// The switch-on flag is parsed with bool.Parse.
						PeakPowerFinderAlgoInstance().SwitchingLossswitchOnEnabled = bool.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SWITCHING_LOSS_VGLEVEL))
					{
						// The gate voltage level is parsed as a number.
						PeakPowerFinderAlgoInstance().SwitchingLossvgLevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_TYPE))
					{
						// Only "gated", in any case, selects the gated plot. Every other value,
						// including unknown text, selects the plain single-shot plot and is never
						// reverted.
						PWR2App.Application.DataController.SOAConfigInterface.CursorGatingEnabled = NewValue.ToLower().Equals("gated");
						// The plot type follows the flag just set: "Gated" gives
						// SOA_PLOT_SINGLE_SHOT_GATED, and "single" gives SOA_PLOT_SINGLE_SHOT.
						if (PWR2App.Application.DataController.SOAConfigInterface.CursorGatingEnabled)
						{
							PWR2App.Application.DataController.SOAConfigInterface.setSOAPlotType(Zalrotor.Scope.Applications.PWR.interfaces.config.SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT_GATED);
						}
						else
						{
							PWR2App.Application.DataController.SOAConfigInterface.setSOAPlotType(Zalrotor.Scope.Applications.PWR.interfaces.config.SOAConfigInterface_Fields.SOA_PLOT_SINGLE_SHOT);
						}
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_FILENAME))
					{
						if(IsPlainFileName(NewValue))
						{
							// Masks are stored under a fixed SOA\Masks folder with a .msk
							// extension.
							PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.MaskFilename = "C:\\BeltaraApplications\\DPOPWR\\SOA\\Masks\\" + NewValue + ".msk";
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_SETUP))
					{
						if(NewValue.ToLower().Equals("soasave"))
						{
							// Save writes the mask to the current MaskFilename. Recall may change
							// that name, which is why the name is pushed back below.
							PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.SaveMask();
						}
						else if(NewValue.ToLower().Equals("soarecall"))
						{
							PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.RecallMask();
						}
						// After a save or recall, the mask file name and the setup value are both
						// pushed to the instrument with an empty old value, so the instrument
						// reflects the name in effect after a recall. Values other than
						// soasave/soarecall only trigger this echo.
						sendRGPIBCommand(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_FILENAME, "", PWR2App.Application.XYPlotController.XYMaskController.XyMaskModel.MaskFilename);
						sendRGPIBCommand(VariableName, "", NewValue);

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SOA_MASK_ENABLE))
					{
						// The mask enable flag is parsed with bool.Parse.
						PWR2App.Application.DataController.SOAConfigInterface.MaskEnabled = bool.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_IMAGE_NAME))
					{
						if(IsPlainFileName(NewValue))
						{
							// The SOA plot image is kept under the fixed Images folder as a .jpg,
							// like the core saturation plots.
							PWR2App.Application.DataController.SOAConfigInterface.ImagePathValue = "C:\\BeltaraApplications\\DPOPWR\\Images\\" + NewValue + ".jpg";
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SOA_PLOT_IMAGE_SAVE))
					{
						// The save uses the last accepted SOA image path; the value sent is
						// ignored.
						Zalrotor.Scope.Applications.PWR.util.ArziiDataProvider.getArziiDataProvider().RaisePlotEvent(PWR2App.Application.DataController.SOAConfigInterface.ImagePathValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_SOURCE))
					{
						if(objChRefMathHash.ContainsKey(NewValue.ToLower()))
						{
							string	strConfigValue = (string)objChRefMathHash[NewValue.ToLower()];
							PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource = strConfigValue;
							// A recognised source is confirmed by echoing it in normal order (old,
							// then new), unlike the swapped order used for rejection. The common
							// voltage source is set directly here, and the source type is not
							// adjusted the way the common voltage branch adjusts it.
							sendRGPIBCommand(VariableName, OldValue, NewValue);
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_EDGE_TYPE))
					{
						if(NewValue.ToLower().Equals("absolute"))
						{
							PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthRefLevelType = Zalrotor.Scope.Applications.PWR.interfaces.config.PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_VOLTAGE;
						}
						else if(NewValue.ToLower().Equals("percentage"))
						{
							PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthRefLevelType = Zalrotor.Scope.Applications.PWR.interfaces.config.PulseWidthConfigInterface_Fields.PULSE_WIDTH_REF_LEVEL_PERCENTAGE;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_DESTINATION))
					{
						// The pulse width destination must be ref1 to ref4.
						if(objRefHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthRefDestination = (string) objRefHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_PERCENTAGE_REF_LEVEL))
					{
						// Percentage and absolute levels are stored as sent, with no range check.
						PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthMidReflevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_PERCENTAGE_HYSTERISIS_LEVEL))
					{
						PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthHysteresisReflevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_ABSOLUTE_REF_LEVEL))
					{
						PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthAbsoluteMidReflevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_ABSOLUTE_HYSTERISIS_LEVEL))
					{
						PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthAbsoluteHysteresisReflevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_GATING))
					{
						// The gating flag is parsed with bool.Parse.
						PWR2App.Application.DataController.PulseWidthConfigInterface.IsPulseWidthModulationGatedEnabled = bool.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PULSE_WIDTH_POLARITY))
					{
						// Polarity words: "positive" or "negative".
						if(NewValue.ToLower().Equals("positive"))
						{
							PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthPolarity = Zalrotor.Scope.Applications.PWR.interfaces.config.PulseWidthConfigInterface_Fields.PULSE_WIDTH_POLARITY_POSITIVE;
						}
						else if(NewValue.ToLower().Equals("negative"))
						{
							PWR2App.Application.DataController.PulseWidthConfigInterface.PulseWidthPolarity = Zalrotor.Scope.Applications.PWR.interfaces.config.PulseWidthConfigInterface_Fields.PULSE_WIDTH_POLARITY_NEGATIVE;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_SOURCE))
					{
						// Same handling as the pulse width source: the common voltage source is
						// set and the new value is confirmed in normal order.
						if(objChRefMathHash.ContainsKey(NewValue.ToLower()))
						{
							string	strConfigValue = (string)objChRefMathHash[NewValue.ToLower()];
							PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource = strConfigValue;
							sendRGPIBCommand(VariableName, OldValue, NewValue);
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_DESTINATION))
					{
						// Only reference names are accepted as the duty cycle destination.
						if(objRefHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleRefDestination = (string) objRefHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_EDGE_TYPE))
					{
						// "Absolute" maps to the voltage reference level type and "percentage" to
						// the percentage type.
						if(NewValue.ToLower().Equals("absolute"))
						{
							PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleRefLevelType = Zalrotor.Scope.Applications.PWR.interfaces.config.DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_VOLTAGE;
						}
						else if(NewValue.ToLower().Equals("percentage"))
						{
							PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleRefLevelType = Zalrotor.Scope.Applications.PWR.interfaces.config.DutyCycleConfigInterface_Fields.DUTY_CYCLE_REF_LEVEL_PERCENTAGE;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_PERCENTAGE_REF_LEVEL))
					{
						// The duty cycle levels are parsed as numbers with no range check.
						PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleMidReflevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_PERCENTAGE_HYSTERISIS_LEVEL))
					{
						PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleHysteresisReflevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_ABSOLUTE_REF_LEVEL))
					{
						PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleAbsoluteMidReflevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_ABSOLUTE_HYSTERISIS_LEVEL))
					{
						PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleAbsoluteHysteresisReflevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_GATING))
					{
						PWR2App.Application.DataController.DutyCycleConfigInterface.IsDutyCycleGatedEnabled = bool.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_POLARITY))
					{
						if(NewValue.ToLower().Equals("positive"))
						{
							PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCyclePolarity = Zalrotor.Scope.Applications.PWR.interfaces.config.DutyCycleConfigInterface_Fields.DUTY_CYCLE_POLARITY_POSITIVE;
						}
						else if(NewValue.ToLower().Equals("negative"))
						{
							PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCyclePolarity = Zalrotor.Scope.Applications.PWR.interfaces.config.DutyCycleConfigInterface_Fields.DUTY_CYCLE_POLARITY_NEGATIVE;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_DUTY_CYCLE_EDGE_SLOPE))
					{
						// Edge slope words: "rise" or "fall".
						if(NewValue.ToLower().Equals("rise"))
						{
							PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleEdge = Zalrotor.Scope.Applications.PWR.interfaces.config.DutyCycleConfigInterface_Fields.DUTY_CYCLE_EDGE_RISING;
						}
						else if(NewValue.ToLower().Equals("fall"))
						{
							PWR2App.Application.DataController.DutyCycleConfigInterface.DutyCycleEdge = Zalrotor.Scope.Applications.PWR.interfaces.config.DutyCycleConfigInterface_Fields.DUTY_CYCLE_EDGE_FALLING;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_SOURCE))
					{
						// Same source pattern as pulse width and duty cycle.
						if(objChRefMathHash.ContainsKey(NewValue.ToLower()))
						{
							string	strConfigValue = (string)objChRefMathHash[NewValue.ToLower()];
							PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource = strConfigValue;
							sendRGPIBCommand(VariableName, OldValue, NewValue);
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_DESTINATION))
					{
						// Only reference names are accepted as the clock period destination.
						if(objRefHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodRefDestination = (string) objRefHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_EDGE_TYPE))
					{
						if(NewValue.ToLower().Equals("absolute"))
						{
							PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodRefLevelType = Zalrotor.Scope.Applications.PWR.interfaces.config.ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_VOLTAGE;
						}
						else if(NewValue.ToLower().Equals("percentage"))
						{
							PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodRefLevelType = Zalrotor.Scope.Applications.PWR.interfaces.config.ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_REF_LEVEL_PERCENTAGE;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_PERCENTAGE_REF_LEVEL))
					{
						// Clock period levels are parsed as numbers with no range check.
						PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodMidReflevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_PERCENTAGE_HYSTERISIS_LEVEL))
					{
						PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodHysteresisReflevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_ABSOLUTE_REF_LEVEL))
					{
						PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodAbsoluteMidReflevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_ABSOLUTE_HYSTERISIS_LEVEL))
					{
						PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodAbsoluteHysteresisReflevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_GATING))
					{
						PWR2App.Application.DataController.ClockPeriodConfigInterface.IsClockPeriodGatedEnabled = bool.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_CLOCK_PERIOD_EDGE_SLOPE))
					{
						if(NewValue.ToLower().Equals("rise"))
						{
							PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodEdge = Zalrotor.Scope.Applications.PWR.interfaces.config.ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_EDGE_RISING;
						}
						else if(NewValue.ToLower().Equals("fall"))
						{
							PWR2App.Application.DataController.ClockPeriodConfigInterface.ClockPeriodEdge = Zalrotor.Scope.Applications.PWR.interfaces.config.ClockPeriodConfigInterface_Fields.CLOCK_PERIOD_EDGE_FALLING;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_SOURCE))
					{
						// Same source pattern as the other timing measurements.
						if(objChRefMathHash.ContainsKey(NewValue.ToLower()))
						{
							string	strConfigValue = (string)objChRefMathHash[NewValue.ToLower()];
							PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource = strConfigValue;
							sendRGPIBCommand(VariableName, OldValue, NewValue);
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_DESTINATION))
					{
						// Only reference names are accepted as the frequency destination.
						if(objRefHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyRefDestination = (string) objRefHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_EDGE_TYPE))
					{
						if(NewValue.ToLower().Equals("absolute"))
						{
							PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyRefLevelType = Zalrotor.Scope.Applications.PWR.interfaces.config.FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_VOLTAGE;
						}
						else if(NewValue.ToLower().Equals("percentage"))
						{
							PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyRefLevelType = Zalrotor.Scope.Applications.PWR.interfaces.config.FrequencyConfigInterface_Fields.FREQUENCY_REF_LEVEL_PERCENTAGE;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_PERCENTAGE_REF_LEVEL))
					{
						// Frequency levels are parsed as numbers with no range check.
						PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyMidReflevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_PERCENTAGE_HYSTERISIS_LEVEL))
					{
						PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyHysteresisReflevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_ABSOLUTE_REF_LEVEL))
					{
						PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyAbsoluteMidReflevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_ABSOLUTE_HYSTERISIS_LEVEL))
					{
						PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyAbsoluteHysteresislevel = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_GATING))
					{
						PWR2App.Application.DataController.FrequencyConfigInterface.IsFrequencyGatedEnabled = bool.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_FREQUENCY_MODULATION_EDGE_SLOPE))
					{
						// Edge slope words: "rise" or "fall".
						if(NewValue.ToLower().Equals("rise"))
						{
							PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyEdge = Zalrotor.Scope.Applications.PWR.interfaces.config.FrequencyConfigInterface_Fields.FREQUENCY_EDGE_RISING;
						}
						else if(NewValue.ToLower().Equals("fall"))
						{
							PWR2App.Application.DataController.FrequencyConfigInterface.FrequencyEdge = Zalrotor.Scope.Applications.PWR.interfaces.config.FrequencyConfigInterface_Fields.FREQUENCY_EDGE_FALLING;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}
					}
				}
				if(IOList.Contains(VariableName))
				{
					// Coupling words: "ac" or "dc".
					if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_COUPLING_TYPE))
					{
						if(NewValue.ToLower().Equals("ac"))
						{
							PWR2App.Application.DataController.RippleLineConfigInterface.RippleLineCoupling = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_AC_COUPLING;
						}
						else if(NewValue.ToLower().Equals("dc"))
						{
							PWR2App.Application.DataController.RippleLineConfigInterface.RippleLineCoupling = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_DC_COUPLING;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_BANDWIDTH))
					{
						// Line ripple bandwidth uses the shared bandwidth table, so "250" or
						// "full" are accepted.
						if(objRippleBWHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.RippleLineConfigInterface.RippleLineBandWidthLimit = (string)objRippleBWHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_FREQUENCY_TYPE))
					{
						// Line frequency accepts only "50", "60" or "400".
						if(NewValue.ToLower().Equals("50"))
						{
							PWR2App.Application.DataController.RippleLineConfigInterface.RippleFreq = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_FREQUENCY_50HZ;
						}
						else if(NewValue.ToLower().Equals("60"))
						{
							PWR2App.Application.DataController.RippleLineConfigInterface.RippleFreq = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_FREQUENCY_60HZ;
						}
						else if(NewValue.ToLower().Equals("400"))
						{
							PWR2App.Application.DataController.RippleLineConfigInterface.RippleFreq = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_FREQUENCY_400HZ;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_LINE_ACQUISATION_MODE))
					{
						// Acquisition mode words: "high", "pk-pk" or "sample".
						if(NewValue.ToLower().Equals("high"))
						{
							PWR2App.Application.DataController.RippleLineConfigInterface.RippleLineAcquisitionMode = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_ACQUISATION_MODE_HIGH_RESOLUTION;
						}
						else if(NewValue.ToLower().Equals("pk-pk"))
						{
							PWR2App.Application.DataController.RippleLineConfigInterface.RippleLineAcquisitionMode = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_ACQUISATION_MODE_PEAK_TO_PEAK;
						}
						else if(NewValue.ToLower().Equals("sample"))
						{
							PWR2App.Application.DataController.RippleLineConfigInterface.RippleLineAcquisitionMode = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleLineConfigInterface_Fields.RIPPLE_LINE_ACQUISATION_MODE_SAMPLE;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_COUPLING_TYPE))
					{
						// Switching ripple coupling uses the same words as line ripple but writes
						// the switching ripple config.
						if(NewValue.ToLower().Equals("ac"))
						{
							PWR2App.Application.DataController.RippleConfigInterface.RippleCoupling = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_AC_COUPLING;
						}
						else if(NewValue.ToLower().Equals("dc"))
						{
							PWR2App.Application.DataController.RippleConfigInterface.RippleCoupling = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_DC_COUPLING;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_BANDWIDTH))
					{
						// The same bandwidth table as line ripple, written to the switching ripple
						// config.
						if(objRippleBWHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.RippleConfigInterface.RippleBandWidthLimit = (string)objRippleBWHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_FREQUENCY_TYPE))
					{
						// The switching ripple frequency is a free numeric value rather than a
						// fixed list; a non-numeric value reverts through the catch.
						PWR2App.Application.DataController.RippleConfigInterface.setRippleCustomFrequencyValue(double.Parse(NewValue));
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_RIPPLE_SWT_ACQUISATION_MODE))
					{
						// Same acquisition words as line ripple.
						if(NewValue.ToLower().Equals("high"))
						{
							PWR2App.Application.DataController.RippleConfigInterface.RippleAcquisitionMode = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_ACQUISATION_MODE_HIGH_RESOLUTION;
						}
						else if(NewValue.ToLower().Equals("pk-pk"))
						{
							PWR2App.Application.DataController.RippleConfigInterface.RippleAcquisitionMode = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_ACQUISATION_MODE_PEAK_TO_PEAK;
						}
						else if(NewValue.ToLower().Equals("sample"))
						{
							PWR2App.Application.DataController.RippleConfigInterface.RippleAcquisitionMode = Zalrotor.Scope.Applications.PWR.interfaces.config.RippleConfigInterface_Fields.RIPPLE_ACQUISATION_MODE_SAMPLE;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_PWR_DESTINATION))
					{
						// The TPQ power and energy destinations must be math1 to math4.
						if(objMathHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.TotalPowerQualityConfigInterface.TotalPowerQuailtyPowerMathDestination = (string) objMathHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_ENERGY_DESTINATION))
					{
						if(objMathHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.TotalPowerQualityConfigInterface.TotalPowerQuailtyEnergyMathDestination = (string) objMathHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_MEAS_TYPE))
					{
						// The TPQ config model takes the same standard constants as the current
						// harmonics config.
						Zalrotor.Scope.Applications.PWR.totalpowerquality.TotalPowerQualityCurrentHarmonicsConfigInputs	objTPQConfigInputs	= PWR2App.Application.DataController.TotalPowerQualityConfigInterface;
						if(NewValue.ToLower().Equals("iec"))
						{
							objTPQConfigInputs.CurrentHarmonicsStandard = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_IEC;
						}
						else if(NewValue.ToLower().Equals("amd14"))
						{
							objTPQConfigInputs.CurrentHarmonicsStandard = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_AMD14;
						}
						else if(NewValue.ToLower().Equals("mil"))
						{
							objTPQConfigInputs.CurrentHarmonicsStandard = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_STANDARD_MIL;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					// This chain starts a new if, so the checks below run even after the TPQ
					// measurement-type branch has matched.
					if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_IPROBE_TABLE_ENABLED))
					{
						// The TPQ probe-table flag is parsed with bool.Parse.
						PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsIProbeTableEnabled = bool.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_IPROBE_TABLE))
					{
						// Uses the same "table1" to "table10" keys as current harmonics.
						if(objHarmonicsTableHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsIProbeTable = (string)objHarmonicsTableHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_RESULTS_FILE_NAME))
					{
						// TPQ results go to the logger's TPQ directory, separate from the current
						// harmonics directory. "t1" becomes <TPQDirectory>\t1.csv.
						if(IsPlainFileName(NewValue))
						{
							PWR2App.Application.CHResultLogger.TPQDestinationName = PWR2App.Application.CHResultLogger.TPQDirectory + "\\" + NewValue + ".csv";
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_RESULTS_EXPORT))
					{
						// Export writes to the last accepted TPQ destination name; the value sent
						// is ignored.
						PWR2App.Application.CHResultLogger.logResults(Constants.TOTAL_POWER_QUALITY, PWR2App.Application.CHResultLogger.TPQDestinationName, null);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_IEC_SIGNAL_TYPE))
					{
						// "50" or "60" selects the IEC signal frequency for TPQ.
						if(NewValue.ToLower().Equals("50"))
						{
							PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsSignalType = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_50HZ_FREQUENCY;
						}
						else if(NewValue.ToLower().Equals("60"))
						{
							PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsSignalType = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_60HZ_FREQUENCY;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_IEC_STANDARD_CLASS_TYPE))
					{
						// The class text is looked up in the shared class table.
						if(objHarmonicsClassHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsIECStandardClassType = (string)objHarmonicsClassHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_IEC_HARMONIC_TABLE))
					{
						// The harmonic table text is looked up in the shared table keys.
						if(objHarmonicsTableHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsHarmonicTable = (string)objHarmonicsTableHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					// Another independent if chain begins here. A name equal to one of its
					// constants is handled whether or not an earlier chain matched.
					if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_IEC_SET_TO_IEC_STD_EVENT_COMPLETE))
					{
						// Applies the IEC table for the TPQ class already stored; the value sent
						// is ignored.
						PWR2App.Application.DataController.TotalPowerQualityConfigInterface.setCurrentHarmonicsSelectedHarmonicTabletoIECStandard(PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsIECStandardClassType);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_MIL_SIGNAL_TYPE))
					{
						// The MIL signal type accepts "60" or "400".
						if(NewValue.ToLower().Equals("60"))
						{
							PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsMILSignalType = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_60HZ_FREQUENCY;
						}
						else if(NewValue.ToLower().Equals("400"))
						{
							PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsMILSignalType = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_MIL_400HZ_FREQUENCY;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_SIGNAL_TYPE))
					{
						// A14 signal frequency: "50" or "60".
						if(NewValue.ToLower().Equals("50"))
						{
							PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14SignalType = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_AMD14_50HZ_FREQUENCY;
						}
						else if(NewValue.ToLower().Equals("60"))
						{
							PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14SignalType = Zalrotor.Scope.Applications.PWR.interfaces.config.CurrentHarmonicsConfigInterface_Fields.CURRENT_HARMONICS_AMD14_60HZ_FREQUENCY;
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_FILTER_ENABLED))
					{
						// The A14 filter flag is parsed with bool.Parse.
						PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14FilterEnabled = bool.Parse(NewValue);
					}
					// A further independent chain; the A14 class, table, set-to-IEC and input
					// power names are tested here.
					if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_CLASS_TYPE))
					{
						if(objHarmonicsClassHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14ClassType = (string)objHarmonicsClassHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_HARMONIC_TABLE))
					{
						if(objHarmonicsTableHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14HarmonicTable = (string)objHarmonicsTableHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_SET_TO_IEC_STD_EVENT_COMPLETE))
					{
						// Uses the stored TPQ A14 class to pick the table.
						PWR2App.Application.DataController.TotalPowerQualityConfigInterface.setCurrentHarmonicsAmendment14SelectedHarmonicTabletoIECStandard(PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14ClassType);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_INPUT_POWER))
					{
						// The A14 input power is parsed as a number.
						PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14InputPower = double.Parse(NewValue);
					}
					// The last independent chain in this block; it covers the remaining TPQ, power
					// quality and spectral analysis names.
					if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_POWER_FACTOR))
					{
						// The power factor and fundamental current are parsed as numbers with no
						// range check.
						PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14PowerFactor = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_TPQ_A14_FUNDAMENTAL_CURRENT))
					{
						PWR2App.Application.DataController.TotalPowerQualityConfigInterface.CurrentHarmonicsAmendment14FundamentalCurrent = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PQ_POWER_WAVEFORM_DESTINATION))
					{
						// Power quality waveform destinations must be math names.
						if(objMathHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.PowerQualityConfigInterface.PowerQualityPowerWaveformDestination = (string) objMathHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_PQ_ENERGY_WAVEFORM_DESTINATION))
					{
						if(objMathHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.PowerQualityConfigInterface.PowerQualityEnergyWaveformDestination = (string) objMathHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_SOURCE))
					{
						// Same source pattern as the timing measurements: the common voltage
						// source is set and the new value is confirmed in normal order.
						if(objChRefMathHash.ContainsKey(NewValue.ToLower()))
						{
							string	strConfigValue = (string)objChRefMathHash[NewValue.ToLower()];
							PWR2App.Application.DataController.CommonInputsConfigInterface.CommonConfigVoltageSource = strConfigValue;
							sendRGPIBCommand(VariableName, OldValue, NewValue);
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_START_FREQUENCY))
					{
						// Start and stop frequencies are parsed independently; nothing here checks
						// that start is below stop.
						PWR2App.Application.DataController.SpectralAnalysisConfigInterface.SpectralAnalysisStartFrequency = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_STOP_FREQUENCY))
					{
						PWR2App.Application.DataController.SpectralAnalysisConfigInterface.SpectralAnalysisStopFrequency = double.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_WINDOW_TYPE))
					{
						// The window type is looked up in the spectral window table.
						if(objSpectralWindowHash.ContainsKey(NewValue.ToLower()))
						{
							PWR2App.Application.DataController.SpectralAnalysisConfigInterface.SpectralAnalysisWindowType = (string)objSpectralWindowHash[NewValue.ToLower()];
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}

					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_AUTOSETUP_REQ))
					{
						// The autosetup and DC-block requests are bool flags parsed with
						// bool.Parse.
						PWR2App.Application.DataController.SpectralAnalysisConfigInterface.SpectralAnalysisAutoSetupReq = bool.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_DC_BLOCK_REQ))
					{
						PWR2App.Application.DataController.SpectralAnalysisConfigInterface.SpectralAnalysisRippleAutoSetupReq = bool.Parse(NewValue);
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_RBW_UPDATE))
					{
						// RBW update ignores the value sent and only asks the config model to
						// recompute.
						PWR2App.Application.DataController.SpectralAnalysisConfigInterface.updateSpectralAnalysisRBW();
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_RESULT_NAME))
					{
						// Names with invalid file-name characters are reverted.
						if(IsPlainFileName(NewValue))
						{
							// Spectral result images go to the default images directory with a
							// .jpg extension.
							Zalrotor.Scope.Applications.PWR.SpectralPlot.PSPlotModel.PSModel.ImagePath = Zalrotor.Scope.Applications.PWR.interfaces.constants.DefaultValues_Fields.DEFAULT_IMAGES_DIRECTORY + "\\" + NewValue + ".jpg";
						}
						else
						{
							sendRGPIBCommand(VariableName, NewValue, OldValue);
						}
					}
					else if(VariableName.Equals(Zalrotor.Scope.Applications.PWR.interfaces.constants.RGPIBPropertyNames_Fields.RGPIB_SA_RESULT_SAVE))
					{
						// This raises the plot event with the image path last stored on the
						// spectral plot model.
						Zalrotor.Scope.Applications.PWR.util.ArziiDataProvider.getArziiDataProvider().RaisePlotEvent(Zalrotor.Scope.Applications.PWR.SpectralPlot.PSPlotModel.PSModel.ImagePath);
					}
				}
			}
			catch(Exception)
			{
				// Every parse in the branches (double.Parse, int.Parse, bool.Parse) and any
				// failure in a setter ends up here. The rejected value is sent back with the old
				// value as the new one, so the instrument shows the last accepted setting again.
				sendRGPIBCommand(VariableName, NewValue, OldValue);
			}

		}

		/// <summary>
		/// Dispatch an async RGP IB command back to the AIL
		/// </summary>
		/// <param name="VariableName">The variable name.</param>
		/// <param name="OldValue">The old value.</param>
		/// <param name="NewValue">The new value.</param>
		protected void sendRGPIBCommand(string VariableName, string OldValue, string NewValue)
		{
			// Every overload ends here. The arguments go out in the order given, which is how
			// callers choose between confirming a value and reverting one.
			remoteDispatcher.DispatchEventToScope(VariableName, OldValue, NewValue);
		}

		/// <summary>
		/// The numbers are formatted with double.ToString, which follows the current culture.
		/// </summary>
		protected void sendRGPIBCommand(string VariableName, double OldValue, double NewValue)
		{
			// For example, 0.5 prints as "0.5" under an invariant-style culture and as "0,5" under
			// a culture that uses a decimal comma.
			remoteDispatcher.DispatchEventToScope(VariableName, OldValue.ToString(), NewValue.ToString());
		}

		/// <summary>
		/// This sends lower-case "true"/"false" rather than bool.ToString's "True"/"False".
		/// bool.Parse on the receiving side accepts either form.
		/// </summary>
		protected void sendRGPIBCommand(string VariableName, bool OldValue, bool NewValue)
		{
			string old = OldValue? "true": "false";
			string newR = NewValue? "true": "false";
			remoteDispatcher.DispatchEventToScope(VariableName, old, newR);
		}
	}
}
